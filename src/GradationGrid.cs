/*
 * Picks an integer kind code for a grid column from ConstantProvider, checking the row count, the
 * first column, a column Tag override, then the exact column type.
 */
using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	internal int ResolveColumnKind(object sender, int rowIndex, int columnIndex)
	{
		DataGridView grid = (DataGridView)sender;
		if (grid.Rows.Count <= ConstantProvider.GetInt(5))
		{
			return ConstantProvider.GetInt(19);
		}
		if (columnIndex == 0)
		{
			return ConstantProvider.GetInt(5);
		}
		// A non-null Tag must be a boxed int, or the cast throws.
		if (grid.Columns[columnIndex].Tag != null)
		{
			return (int)grid.Columns[columnIndex].Tag;
		}
		DataGridViewColumn column = grid.Columns[columnIndex];
		// Exact type match, so subclasses fall through to the final default.
		if (column.GetType() == typeof(DataGridViewTextBoxColumn))
		{
			return ConstantProvider.GetInt(19);
		}
		if (column.GetType() == typeof(DataGridViewComboBoxColumn))
		{
			return ConstantProvider.GetInt(0);
		}
		if (column.GetType() == typeof(LookupComboBoxColumn))
		{
			return ConstantProvider.GetInt(0);
		}
		if (column.GetType() == typeof(DataGridViewCheckBoxColumn))
		{
			return ConstantProvider.GetInt(30);
		}
		return ConstantProvider.GetInt(19);
	}
}
