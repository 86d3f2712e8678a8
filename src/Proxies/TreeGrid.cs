using System.Drawing;
using System.Windows.Forms;

// Cells and their styles.
internal static class atg
{
	public static DataGridViewCellStyle ivi(DataGridViewCell cell) => cell.Style;
}

internal static class atn
{
	public static DataGridViewCellStyle ivw(DataGridViewCell cell) => cell.InheritedStyle;
}

internal static class ato
{
	public static int ivy(DataGridViewCell cell) => cell.RowIndex;
}

internal static class bda
{
	public static Rectangle jow(DataGridViewCell cell) => cell.ContentBounds;
}

internal static class bcz
{
	public static bool jou(DataGridViewCell cell) => cell.Selected;
}

internal static class azf
{
	public static bool jhg(DataGridViewRow row) => row.Selected;
}

internal static class ati
{
	public static Padding ivm(DataGridViewCellStyle style) => style.Padding;
}

internal static class PaddingWriter
{
	public static void ivk(DataGridViewCellStyle style, Padding padding) => style.Padding = padding;

	public static void SetPadding(DataGridViewCellStyle style, Padding padding) => style.Padding = padding;
}

internal static class MarginWriter
{
	public static void jom(DataGridViewCellStyle style, Color color) => style.BackColor = color;

	public static void SetColor(DataGridViewCellStyle style, Color color) => style.BackColor = color;
}

internal static class CellStyleFactory
{
	public static Color joo(DataGridViewCellStyle style) => style.BackColor;
}

internal static class TextColorProvider
{
	public static Font jpe(DataGridViewCellStyle style) => style.Font;
}

internal static class bcn
{
	public static DataGridViewAdvancedBorderStyle jnw() => new DataGridViewAdvancedBorderStyle();
}

internal static class bco
{
	public static void jny(DataGridViewAdvancedBorderStyle border, DataGridViewAdvancedCellBorderStyle style) => border.Left = style;
}

internal static class bcp
{
	public static void joa(DataGridViewAdvancedBorderStyle border, DataGridViewAdvancedCellBorderStyle style) => border.Top = style;
}

internal static class bcq
{
	public static void joc(DataGridViewAdvancedBorderStyle border, DataGridViewAdvancedCellBorderStyle style) => border.Right = style;
}

internal static class bcr
{
	public static void joe(DataGridViewAdvancedBorderStyle border, DataGridViewAdvancedCellBorderStyle style) => border.Bottom = style;
}

internal static class bcx
{
	public static DataGridViewAdvancedCellBorderStyle joq(DataGridViewAdvancedBorderStyle border) => border.All;
}

// The mouse position in the tree cell, turned from the cell's coordinates into the grid's.
internal static class awc
{
	public static Point jba(DataGridViewCell cell) => cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false).Location;
}

internal static class aus
{
	public static Size iyg(DataGridViewCellMouseEventArgs e) => (Size)e.Location;
}

internal static class bds
{
	public static Point jqg(Point point, Size offset) => Point.Add(point, offset);
}

// The tree: cell, node and grid.
internal static class atl
{
	public static ItemBase ivs(CellBase cell) => cell.OwningNode;
}

internal static class atk
{
	public static int ivq(CellBase cell) => cell.Level;
}

internal static class atz
{
	public static int iwu(CellBase cell) => cell.GlyphMargin;
}

internal static class atj
{
	public static void ivo(CellBase cell) => cell.UpdateLayout();
}

internal static class atx
{
	public static int iwq(ItemBase node) => node.Level;
}

internal static class atq
{
	public static Image iwc(ItemBase node) => node.Image;
}

internal static class asa
{
	public static bool isw(ItemBase node) => node.HasChildren;
}

internal static class bdk
{
	public static bool jpq(ItemBase node) => node.IsRoot;
}

internal static class bdm
{
	public static bool jpu(PageNode node) => node.IsExpanded();
}

internal static class bdh
{
	public static bool jpk(PageNode node) => node.IsLastVisibleSibling();
}

internal static class bdi
{
	public static bool jpm(PageNode node) => node.IsFirstVisibleSibling();
}

internal static class bdj
{
	public static PageNode jpo(PageNode node) => node.GetParentNode();
}

internal static class bcu
{
	public static GridView jok(PageNode node) => node.GetOwner();
}

internal static class aue
{
	public static bool ixe(GridView grid) => grid.ShowLines;
}

internal static class aup
{
	public static bool iya(GridView grid) => grid.allowRepeatedExpand;
}

internal static class bdv
{
	public static void jqm(GridView grid, bool locked) => grid.SetInputLocked(locked);
}
