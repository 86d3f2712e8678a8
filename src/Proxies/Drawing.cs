using System;
using System.Drawing;
using System.Drawing.Imaging;

// GDI and geometry calls of the gradation bar (stops, range slider), shared with the tree cell.

internal static class GraphicsFactory2
{
	public static Graphics gfs(IntPtr hwnd) => Graphics.FromHwnd(hwnd);
}

internal static class DpiHelper
{
	public static float fzz(Graphics g) => g.DpiX;
}

internal static class GraphicsMeasure
{
	public static float gab(Graphics g) => g.DpiY;
}

internal static class DisposeHelper
{
	public static void gbn(IDisposable d) => d.Dispose();

	public static void Dispose(IDisposable d) => d.Dispose();
}

internal static class PointHelper
{
	public static int gha(ref Point p) => p.X;
}

internal static class DimensionConverter
{
	public static int gbd(ref Size s) => s.Width;
}

internal static class DrawBackground
{
	public static void jjg(Graphics g, Brush b, Rectangle r) => g.FillRectangle(b, r);
}

internal static class RectangleFiller
{
	public static void jjq(Graphics g, Pen p, Rectangle r) => g.DrawRectangle(p, r);
}

/// <summary>The outline pen of stops, slider handles and the graph frame.</summary>
internal static class BrushSource
{
	public static Pen kgk() => Pens.Gray;

	public static Pen GetPen() => Pens.Gray;

	public static Pen Get() => Pens.Gray;
}

/// <summary>The fill of a selected stop's body and of the slider's thumb.</summary>
internal static class ColorSource
{
	public static Brush kns() => Brushes.Silver;

	public static Brush GetBrush() => Brushes.Silver;
}

/// <summary>The fill of the selection marker above a stop and of the slider's handles.</summary>
internal static class PenSource
{
	public static Brush knu() => Brushes.White;

	public static Brush GetBrush() => Brushes.White;
}

/// <summary>The brush handed to GradientStop.Paint, which draws with its own brushes.</summary>
internal static class RenderOptionsProvider
{
	public static Brush kgq() => Brushes.Black;

	public static Brush Get() => Brushes.Black;
}

/// <summary>The text colour of a highlighted cell.</summary>
internal static class car
{
	public static Color lkf() => SystemColors.HighlightText;
}

internal static class cbq
{
	public static float lmd(ref Color color) => color.GetBrightness();
}

internal static class cbr
{
	public static float lmf(ref Color color) => color.GetHue();
}

internal static class ctv
{
	public static float mwp(ref Color color) => color.GetSaturation();
}

internal static class ctu
{
	public static bool mwn(ref Color color) => color.IsEmpty;
}

internal static class sn
{
	public static byte gty(ref Color color) => color.R;
}

internal static class sp
{
	public static byte guc(ref Color color) => color.G;
}

internal static class sq
{
	public static byte gue(ref Color color) => color.B;
}

/// <summary>Guess: folds two channels into one level (the largest).</summary>
internal static class cbs
{
	public static int lmh(int first, int second) => Math.Max(first, second);
}

/// <summary>Guess: the colour sent to the picker on a header click.</summary>
internal static class DefaultColorProvider
{
	public static Color GetColor() => Color.Empty;
}

/// <summary>The alpha factor of the tinted (faded) button icons.</summary>
internal static class cgi
{
	public static void lvn(ColorMatrix matrix, float factor) => matrix.Matrix33 = factor;
}
