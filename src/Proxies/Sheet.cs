using System.Drawing;
using System.Windows.Forms;

// Calls of the gradation bar on its CellGrid and on the sheet's host context.

internal static class GridPreparer
{
	public static void koa(CellGrid grid) => grid.ResetCells();
}

internal static class SelectionAligner
{
	public static void kpg(CellGrid grid) => grid.ClearMarks();
}

internal static class ValueAdjuster
{
	public static double kpq(CellGrid grid, int origin, bool scaled, int delta, int pivot, int span) => grid.ScaleValue(origin, scaled, delta, pivot, span);
}

internal static class GraphicsProvider
{
	public static IApplicationContext gfo(GradationGrid grid) => grid.GetContext();

	public static IApplicationContext Get(GradationGrid grid) => grid.GetContext();
}

internal static class FontLookup
{
	public static IGammaConverter kom(IApplicationContext context) => context.GammaConverter;

	public static IGammaConverter Get(IApplicationContext context) => context.GammaConverter;

	public static IGammaConverter Lookup(IApplicationContext context) => context.GammaConverter;
}

internal static class PositionCalculator
{
	public static Color kou(IGammaConverter converter, Color color) => converter.Convert(color);

	public static Color GetColor(IGammaConverter converter, Color color) => converter.Convert(color);

	public static Color Calculate(IGammaConverter converter, Color color) => converter.Convert(color);
}

/// <summary>The picture of the cursor over the slider's thumb (a blank placeholder in the resources).</summary>
internal static class CursorImageSource
{
	public static Image Get() => (Image)Pencil4_Spreadsheet.Properties.Resources.ResourceManager().GetObject("cursor-move");
}

/// <summary>The text colour of the gradation editor's caption, hint and buttons on its dark panel.</summary>
internal static class ForeColorSource
{
	public static Color Get() => SystemColors.Control;
}

/// <summary>The height the gradation editor's view takes after its client size is set.</summary>
internal static class LocationReader
{
	public static Size Read(Control control) => control.ClientSize;
}

// Guess, as DataLoader: the two no-argument calls on each drag step of the gradation editor.
internal static class EditSession
{
	public static void Prepare() => Application.DoEvents();

	public static void Refresh() => Application.DoEvents();
}
