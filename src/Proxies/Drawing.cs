using System;
using System.Drawing;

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

internal static class RectLeftResolver
{
	public static int ghs(ref Rectangle r) => r.Left;

	public static int Resolve(ref Rectangle r) => r.Left;
}

// The top edge, despite the name.
internal static class RectSizeReader
{
	public static int ghu(ref Rectangle r) => r.Top;

	public static int Read(ref Rectangle r) => r.Top;
}
