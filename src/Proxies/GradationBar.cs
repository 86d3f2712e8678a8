using System;
using System.Drawing;
using System.Windows.Forms;

// Calls of the gradation bar on its stops, their zones and the range slider.

internal static class CellKeyProvider
{
	public static int key(GradientStop stop) => stop.GetRoundedValue();

	public static int Get(GradientStop stop) => stop.GetRoundedValue();
}

internal static class CellPositionWriter
{
	public static void kjg(GradientStop stop, double value) => stop.SetValue(value);

	public static void Set(GradientStop stop, double value) => stop.SetValue(value);
}

internal static class CellValueGetter
{
	public static float kku(GradientStop stop) => stop.GetValueFloat();

	public static float Get(GradientStop stop) => stop.GetValueFloat();
}

internal static class CellValueSelector
{
	public static int kpo(GradientStop stop) => stop.GetRoundedSnap();
}

internal static class CellValueWriter2
{
	public static void kps(GradientStop stop, double delta) => stop.Nudge(delta);
}

internal static class CellInvalidator
{
	public static void koi(GradientStop stop) => stop.ResetSnap();
}

internal static class CellShifter
{
	public static void knw(GradientStop stop, int scale) => stop.SetScale(scale);
}

internal static class CellBoundsTester
{
	public static bool kpi(GradientStop stop, Rectangle area) => stop.HitTest(area);
}

internal static class CellRangeMatcher
{
	public static bool kpk(GradientStop stop, int x, int y, bool select) => stop.HandleMouse(x, y, select);
}

internal static class CellRenderer
{
	public static void kgs(GradientStop stop, Graphics g, Brush brush) => stop.Paint(g, brush);

	public static void Draw(GradientStop stop, Graphics g, Brush brush) => stop.Paint(g, brush);
}

internal static class CellFactory
{
	public static GradientStop kpa(Color color, double position, int top, int width, int height, int scale, int offset, IZone zone, bool isStart) => new GradientStop(color, position, top, width, height, scale, offset, zone, isStart);
}

internal static class CellResetter
{
	public static void kny(GradientStop stop) => stop.ApplyToTarget();
}

internal static class CellActivator
{
	public static void koc(GradientStop stop) => stop.ValidateTarget();
}

internal static class DataPointConverter
{
	public static IBlendSetting koo(IZone zone) => zone.Blend;

	public static IBlendSetting Convert(IZone zone) => zone.Blend;
}

internal static class ValueConverter
{
	public static Color koq(IBlendSetting blend) => blend.Color;

	public static Color Convert(IBlendSetting blend) => blend.Color;
}

internal static class ValueTransform
{
	public static double kow(IZone zone) => zone.Start;

	public static double GetStart(IZone zone) => zone.Start;
}

internal static class EndValueConverter
{
	public static double kpe(IZone zone) => zone.End;

	public static double GetEnd(IZone zone) => zone.End;
}

internal static class StartValueWriter
{
	public static void SetStart(IZone zone, double value) => zone.Start = value;
}

internal static class EndValueWriter
{
	public static void SetEnd(IZone zone, double value) => zone.End = value;
}

internal static class BoundsUpdater
{
	public static void knq(RangeSlider slider, int left, int right) => slider.SetBounds(left, right);
}

internal static class ModifierState
{
	public static Keys jue() => Control.ModifierKeys;
}

internal static class MaxLimiter
{
	public static int guu(int a, int b) => Math.Min(a, b);
}

internal static class MinLimiter
{
	public static int gus(int a, int b) => Math.Max(a, b);
}

internal static class NumericHelper
{
	public static double kpm(double value) => Math.Abs(value);
}

internal static class DistanceCalculator
{
	public static int kge(int value) => Math.Abs(value);
}
