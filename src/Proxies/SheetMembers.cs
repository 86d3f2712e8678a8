using System.Windows.Forms;

// Calls of the sheet (GradationGrid) on its own members and controls that compile now; the rest
// are in SheetMembers.Pending.cs.

internal static class ErrorMessageBuilder
{
	// Formats the stored number for its cell; it builds no error text.
	public static string Build(GradationGrid grid, double value) => grid.FormatDouble(value);

	public static string llv(GradationGrid grid, double value) => grid.FormatDouble(value);
}

internal static class GridInvalidator
{
	public static void jxa(Control control) => control.Invalidate();

	public static void Invalidate(Control control) => control.Invalidate();
}
