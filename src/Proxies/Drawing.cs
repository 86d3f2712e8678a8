using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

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

// Rectangle, Point, Size and Padding parts.
internal static class RectLeftResolver
{
	public static int ghs(ref Rectangle r) => r.X;

	public static int Resolve(ref Rectangle r) => r.X;
}

internal static class RectSizeReader
{
	public static int ghu(ref Rectangle r) => r.Y;

	public static int Read(ref Rectangle r) => r.Y;
}

internal static class RectLeft
{
	public static int jju(ref Rectangle r) => r.Left;
}

internal static class RectTop
{
	public static int ixq(ref Rectangle r) => r.Top;
}

internal static class RectRight
{
	public static int ixs(ref Rectangle r) => r.Right;
}

internal static class aun
{
	public static int ixw(ref Rectangle r) => r.Bottom;
}

internal static class CellBoundsReader
{
	public static int gap(ref Rectangle r) => r.Width;
}

internal static class RectHeight
{
	public static int gar(ref Rectangle r) => r.Height;
}

internal static class RectLocation
{
	public static Point jjc(ref Rectangle r) => r.Location;
}

internal static class bdt
{
	public static Size jqi(ref Rectangle r) => r.Size;
}
// These two names are swapped: HeaderCellLayout, their only caller, sets the width through
// RectSetX and X through RectSetWidth (as its twin, the combo box layout, did).
internal static class RectSetX
{
	public static void kbc(ref Rectangle r, int value) => r.Width = value;
}

internal static class RectSetWidth
{
	public static void kbe(ref Rectangle r, int value) => r.X = value;
}

internal static class PointY
{
	public static int ghc(ref Point p) => p.Y;
}

internal static class PointSetX
{
	public static void kck(ref Point p, int value) => p.X = value;
}

internal static class HeightReader
{
	public static int ggm(ref Size s) => s.Height;
}

internal static class att
{
	public static int iwi(ref Padding p) => p.Left;
}

internal static class atu
{
	public static int iwk(ref Padding p) => p.Top;
}

internal static class atv
{
	public static int iwm(ref Padding p) => p.Right;
}

internal static class atw
{
	public static int iwo(ref Padding p) => p.Bottom;
}

// Drawing.
internal static class bdd
{
	public static void jpc(Graphics g, Brush brush, int x, int y, int width, int height) => g.FillRectangle(brush, x, y, width, height);
}

internal static class bdp
{
	public static void jqa(Graphics g, Pen pen, int x, int y, int width, int height) => g.DrawRectangle(pen, x, y, width, height);
}

internal static class aum
{
	public static void ixu(Graphics g, Pen pen, int x1, int y1, int x2, int y2) => g.DrawLine(pen, x1, y1, x2, y2);
}

internal static class FillTriangle
{
	public static void jla(Graphics g, Brush brush, Point[] points) => g.FillPolygon(brush, points);
}

internal static class bdg
{
	public static void jpi(Graphics g, string s, Font font, Brush brush, float x, float y, StringFormat format) => g.DrawString(s, font, brush, x, y, format);
}

internal static class bdf
{
	public static StringFormat jpg() => StringFormat.GenericDefault;
}

internal static class bdr
{
	public static void jqe(Graphics g, Image image, Rectangle destination, Rectangle source, GraphicsUnit unit) => g.DrawImage(image, destination, source, unit);
}

internal static class aua
{
	public static GraphicsContainer iww(Graphics g) => g.BeginContainer();
}

internal static class aub
{
	public static void iwy(Graphics g, Rectangle r) => g.SetClip(r);
}

internal static class aud
{
	public static void ixc(Graphics g, GraphicsContainer container) => g.EndContainer(container);
}

internal static class ImageWidthReader
{
	public static int iwe(Image image) => image.Width;
}

internal static class ImageHeightReader
{
	public static int iwg(Image image) => image.Height;
}

// Pens, brushes, colours and disposal.
internal static class GraphicsBrushFactory
{
	public static SolidBrush jje(Color color) => new SolidBrush(color);
}

internal static class ColorFactory2
{
	public static Color guq(int alpha, int red, int green, int blue) => Color.FromArgb(alpha, red, green, blue);

	public static Color FromArgb(int alpha, int red, int green, int blue) => Color.FromArgb(alpha, red, green, blue);
}

internal static class bdc
{
	public static Pen jpa(Color color, float width) => new Pen(color, width);
}

internal static class baj
{
	public static Pen jjo(Color color) => new Pen(color);
}

internal static class aug
{
	public static Pen ixi(Brush brush, float width) => new Pen(brush, width);
}

internal static class bdo
{
	public static Pen jpy(Brush brush) => new Pen(brush);
}

internal static class auh
{
	public static void ixk(Pen pen, DashStyle style) => pen.DashStyle = style;
}

internal static class FallbackBrush
{
	public static Brush ixg() => SystemBrushes.GrayText;
}

internal static class BrushProvider
{
	public static Brush kci() => SystemBrushes.ControlText;
}

internal static class PenProvider
{
	public static Brush kcg() => SystemBrushes.Control;
}

internal static class ColorNormal
{
	public static Color kcm() => SystemColors.GrayText;
}

internal static class ColorAlternate
{
	public static Color kco() => SystemColors.ControlText;
}

internal static class FallbackColor
{
	public static Color jia() => SystemColors.Control;
}
// Inferred: the tree cell's default background, its hover outline, its triangle glyph, and the
// box glyph's fill and mark.
internal static class bcm
{
	public static Color jnu() => SystemColors.Window;
}

internal static class bdb
{
	public static Pen joy() => SystemPens.Highlight;
}

internal static class bdn
{
	public static Pen jpw() => SystemPens.ControlText;
}

internal static class bdq
{
	public static Color jqc() => Color.White;
}

internal static class EmptyTableFactory
{
	public static Color jjm() => Color.Black;
}

// Controls.
internal static class ColorProvider
{
	public static Color jky(Control control) => control.BackColor;
}

internal static class IsEnabledChecker
{
	public static bool kbu(Control control) => control.Enabled;
}

internal static class RightToLeftProvider
{
	public static RightToLeft kbg(Control control) => control.RightToLeft;
}

internal static class CellBoundsProvider
{
	public static Rectangle kay(Control control) => control.ClientRectangle;

	public static Rectangle Get(Control control) => control.ClientRectangle;
}

internal static class DefaultMargin
{
	public static int kba() => SystemInformation.VerticalScrollBarWidth;
}

internal static class atm
{
	public static Graphics ivu(Control control) => control.CreateGraphics();
}

internal static class bdl
{
	public static bool jps() => Application.RenderWithVisualStyles;
}
