using System.Drawing;
using System.Windows.Forms;

// Calls of the sheet (GradationGrid) on its own members and controls.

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

internal static class CellStyleLookup2
{
	public static INode kys(GradationGrid grid, GridView view, DataGridViewRow row) => grid.GetRowItem(view, row);

	public static INode GetNode(GradationGrid grid, GridView view, DataGridViewRow row) => grid.GetRowItem(view, row);

	public static INode GetRowNode(GradationGrid grid, GridView view, DataGridViewRow row) => grid.GetRowItem(view, row);

	public static INode Lookup(GradationGrid grid, GridView view, DataGridViewRow row) => grid.GetRowItem(view, row);

	public static INode Find(GradationGrid grid, GridView view, DataGridViewRow row) => grid.GetRowItem(view, row);
}

internal static class ValidationCheck
{
	public static bool mcq(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);

	public static bool AreEqual(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);

	public static bool Check(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);

	public static bool Matches(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);

	public static bool IsValid(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);

	public static bool IsApplied(GradationGrid grid, double first, double second) => grid.AreApproximatelyEqual(first, second);
}

internal static class IntValueConverter
{
	public static int ToInt(GradationGrid grid, object value) => grid.ConvertToInt(value);
}

internal static class NameTextParser
{
	public static int Parse(GradationGrid grid, object value) => grid.ConvertToInt(value);
}

internal static class CellStyleApplier2
{
	public static int maf(GradationGrid grid, object sender, int rowIndex, int columnIndex) => grid.ResolveColumnKind(sender, rowIndex, columnIndex);
}

// True for the unit (length) columns of the line page, whose text goes through the unit converter.
internal static class cpa
{
	public static bool mmy(GradationGrid grid, int column) => grid.IsUnitColumn(column);
}

internal static class coq
{
	public static int mme(GradationGrid grid, string text, bool isInner) => grid.CheckBrackets(text, isInner);
}

internal static class cow
{
	public static void mmq(GradationGrid grid, int state) => grid.UpdateStatusText(state);
}

internal static class ControlHost
{
	public static IMtlManager kwu(GradationGrid grid) => grid.GetMtlManager();

	public static IMtlManager GetHost(GradationGrid grid) => grid.GetMtlManager();

	public static IMtlManager Get(GradationGrid grid) => grid.GetMtlManager();
}

internal static class GridOwnerProvider
{
	public static ILineManager kxm(GradationGrid grid) => grid.GetLineManager();

	public static ILineManager GetOwner(GradationGrid grid) => grid.GetLineManager();
}

// Stored colour to the colour shown (GetBackColor is the identity), as for a swatch's BackColor.
internal static class ColorLookupService
{
	public static Color leq(GradationGrid grid, Color color) => grid.ToDisplayColor(color);

	public static Color Lookup(GradationGrid grid, Color color) => grid.ToDisplayColor(color);
}

// Picked colour to the colour stored (guess: the other identity, GetForeColor).
internal static class ColorCellHandler
{
	public static Color kzc(GradationGrid grid, Color color) => grid.ToStoredColor(color);

	public static Color Convert(GradationGrid grid, Color color) => grid.ToStoredColor(color);
}

internal static class ControlStateSetter
{
	public static void lcg(GradationGrid grid, bool busy) => grid.SetPagingEnabled(busy);
}

// Writes the selected-row count of gridView into selectedMaterialCountLabel.
internal static class ColumnSizeWriter
{
	public static void lcm(GradationGrid grid) => grid.UpdateMaterialSelectionCount();

	public static void Write(GradationGrid grid) => grid.UpdateMaterialSelectionCount();
}

// Writes the line and lineset counts of lineGrid's selection into selectedLinesetCountLabel and selectedMaterialCountLabel.
internal static class FooterWriter
{
	public static void lck(GradationGrid grid) => grid.UpdateLineSelectionCounts();

	public static void Write(GradationGrid grid) => grid.UpdateLineSelectionCounts();
}
