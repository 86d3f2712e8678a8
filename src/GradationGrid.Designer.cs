using System.Data;
using System.Windows.Forms;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
	private void FillNitrousViewport(INitrousViewportSetting e, PageNode m)
	{
		DataGridViewComboBoxCell lookupCell = (DataGridViewComboBoxCell)RowCellLocator.GetCell(RowItemLookup.GetRow(m),
			ColumnHandleProvider.GetIndex(ColumnCatalog.GetColumn(ColumnCollectionSource.GetColumns(gridView), EncodedStringTable.GetString(4135))));
		int selectedIndex = (int)ViewportModeAccessor.GetMode(e);
		CellValueWriter.SetValue(lookupCell,
			StringBuilderText.ToText(DataRowItemReader.GetItem(
				DataRowViewAccessor.GetRow(ComboItemIndexer.GetAt(ComboItemsAccessor.GetItems(viewportShadingColumn), selectedIndex) as DataRowView),
				ConstantProvider.GetInt(0))));

		CellValueWriter.SetValue((DataGridViewCheckBoxCell)RowCellLocator.GetCell(RowItemLookup.GetRow(m),
			ColumnHandleProvider.GetIndex(ColumnCatalog.GetColumn(ColumnCollectionSource.GetColumns(gridView), EncodedStringTable.GetString(4137)))),
			ViewportFlagAccessor.GetEnabled(e));
	}
}
