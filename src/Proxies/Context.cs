using System.Windows.Forms;

// Calls of the sheet on the values and tags of its cells, rows and columns.

internal static class CellValueWriter
{
	public static void jqw(DataGridViewCell cell, object value) => cell.Value = value;

	public static void Write(DataGridViewCell cell, object value) => cell.Value = value;

	public static void SetValue(DataGridViewCell cell, object value) => cell.Value = value;
}

internal static class CellStyleApplier
{
	public static void kze(DataGridViewCell cell, object tag) => cell.Tag = tag;

	public static void Apply(DataGridViewCell cell, object tag) => cell.Tag = tag;
}

internal static class StyleResolver
{
	public static object kyy(DataGridViewCell cell) => cell.Tag;

	public static object GetTag(DataGridViewCell cell) => cell.Tag;
}

internal static class ColumnValueSetter
{
	public static void kss(DataGridViewBand band, object tag) => band.Tag = tag;

	public static void Apply(DataGridViewBand band, object tag) => band.Tag = tag;

	public static void Set(DataGridViewBand band, object tag) => band.Tag = tag;
}

internal static class RowTagReader
{
	public static object GetTag(DataGridViewRow row) => row.Tag;
}
