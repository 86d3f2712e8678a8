/*
 * Pushes cell edits from a grid of material rows back onto the material nodes behind those rows.
 * Two cell-edit handlers pick an action from the edited column's index. An On column sets a
 * boolean flag on every selected row. An Amount column copies each selected row's own cell into
 * the node and rewrites the cell when the node keeps a different number. A Color column in the
 * replace handler assigns stepped gradient colours, and that handler routes eight edge settings
 * through three shared helpers, each given a selector that reaches the setting from a node.
 */
using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// This is a direct cast, so a row item that isn't an IMtlNode throws InvalidCastException,
	/// while a null item comes back as null.
	/// </summary>
	private IMtlNode GetRowMtlNode(GridView grid, DataGridViewRow row)
	{
		return (IMtlNode)GetRowItem(grid, row);
	}

	private void ApplyZoneAntialiasingEdit(object sender, DataGridViewCellEventArgs e)
	{
		var grid = (GridView)sender;
		// This is the edited cell's value. The On branch applies it to every selected row, and the
		// Amount branch replaces it with each row's own cell.
		object value = grid[e.ColumnIndex, e.RowIndex].Value;
		if (e.ColumnIndex == zoneAntialiasingOnColumn.Index)
		{
			// Every selected row gets the same flag, including rows other than the edited one.
			// Convert.ToBoolean turns a null value into false.
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				GetRowMtlNode(grid, row).Advanced.ZoneAntialiasing.On = System.Convert.ToBoolean(value);
			}
		}
		else if (e.ColumnIndex == zoneAntialiasingAmountColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = GetRowMtlNode(grid, row);
				// Each row's own cell is read here rather than the edited cell, so different
				// selected rows can keep different amounts.
				value = grid[e.ColumnIndex, row.Index].Value;
				node.Advanced.ZoneAntialiasing.Amount = Convert.ToDouble(value);
				// The stored amount is read back after the write. If the node keeps a value other
				// than the one written, for example a typed 1.5 held as 1, the cell is rewritten
				// with FormatDouble(1) so the grid shows what was stored. Values that
				// AreApproximatelyEqual accepts leave the cell untouched.
				if (!AreApproximatelyEqual(node.Advanced.ZoneAntialiasing.Amount, Convert.ToDouble(value)))
				{
					grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.ZoneAntialiasing.Amount);
				}
			}
		}
	}

	/// <summary>
	/// Each selected row gets the same On flag from the single edited value, through the given
	/// selector.
	/// </summary>
	private void SetSettingEnabled(GridView grid, object value, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		foreach (DataGridViewRow row in grid.SelectedRows)
		{
			selectSetting(GetRowMtlNode(grid, row)).On = System.Convert.ToBoolean(value);
		}
	}

	/// <summary>
	/// The edited cell's value is never read. Colours come from gradientColors in row order through
	/// ToStoredColor, and columnIndex only decides which rows are read-only and skipped.
	/// </summary>
	private void ApplyGradientColors(GridView grid, int columnIndex, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		int colorIndex = ConstantProvider.GetInt(5);
		// This walks gridRows instead of the selection. Read-only cells are skipped and do
		// not advance colorIndex, so the gradient stays contiguous across the rows
		// that get a colour.
		foreach (DataGridViewRow row in gridRows)
		{
			if (!row.Cells[columnIndex].ReadOnly)
			{
				IEdgeColorSetting setting = selectSetting(GetRowMtlNode(grid, row));
				// current keeps the index before the step is added. The row therefore takes the
				// colour at the pre-step position, which starts at ConstantProvider.GetInt(5).
				int current = colorIndex;
				colorIndex = current + ConstantProvider.GetInt(0);
				// The index is the pre-step one, so with a start s and a step k, successive
				// writable rows take gradientColors[s], [s+k], [s+2k] and so on.
				setting.Color = ToStoredColor(gradientColors[current]);
			}
		}
	}

	/// <summary>
	/// This follows the zone Amount branch for any edge setting: it copies each selected row's own
	/// cell, writes it, and corrects the cell from the stored value.
	/// </summary>
	private void WriteSettingAmounts(GridView grid, int columnIndex, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		foreach (DataGridViewRow row in grid.SelectedRows)
		{
			IMtlNode node = GetRowMtlNode(grid, row);
			object value = grid[columnIndex, row.Index].Value;
			selectSetting(node).Amount = Convert.ToDouble(value);
			// The selector is called again after the write, so the read-back comes from the node's
			// current setting.
			if (!AreApproximatelyEqual(selectSetting(node).Amount, Convert.ToDouble(value)))
			{
				grid[columnIndex, row.Index].Value = FormatDouble(selectSetting(node).Amount);
			}
		}
	}

	private void ApplyReplaceLineColorEdit(object sender, DataGridViewCellEventArgs e)
	{
		var grid = (GridView)sender;
		// Only the On branches use this value. The Color and Amount helpers read the grid
		// themselves.
		object value = grid[e.ColumnIndex, e.RowIndex].Value;

		// Each selector reads the setting from the node's LineFunc.ReplaceLineColor on every call.
		// Setting instances are never cached between rows or between the write and the read-back.
		Func<IMtlNode, IEdgeColorSetting> selectOutline = node => node.LineFunc.ReplaceLineColor.Outline;
		Func<IMtlNode, IEdgeColorSetting> selectObject = node => node.LineFunc.ReplaceLineColor.Object;
		Func<IMtlNode, IEdgeColorSetting> selectIntersection = node => node.LineFunc.ReplaceLineColor.Intersection;
		Func<IMtlNode, IEdgeColorSetting> selectSmoothingGroupBoundary = node => node.LineFunc.ReplaceLineColor.SmoothingGroupBoundary;
		Func<IMtlNode, IEdgeColorSetting> selectMtlIdBoundary = node => node.LineFunc.ReplaceLineColor.MtlIDBoundary;
		Func<IMtlNode, IEdgeColorSetting> selectSelectedEdge = node => node.LineFunc.ReplaceLineColor.SelectedEdge;
		Func<IMtlNode, IEdgeColorSetting> selectNormalAngle = node => node.LineFunc.ReplaceLineColor.NormalAngle;
		Func<IMtlNode, IEdgeColorSetting> selectWireframe = node => node.LineFunc.ReplaceLineColor.Wireframe;

		// Each group tests the column against its own On, Color and Amount columns. A column that
		// matches none of them leaves every node unchanged.
		if (e.ColumnIndex == replaceOutlineOnColumn.Index)
			SetSettingEnabled(grid, value, selectOutline);
		else if (e.ColumnIndex == replaceOutlineColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectOutline);
		else if (e.ColumnIndex == replaceOutlineAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectOutline);

		if (e.ColumnIndex == replaceObjectOnColumn.Index)
			SetSettingEnabled(grid, value, selectObject);
		else if (e.ColumnIndex == replaceObjectColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectObject);
		else if (e.ColumnIndex == replaceObjectAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectObject);

		if (e.ColumnIndex == replaceIntersectionOnColumn.Index)
			SetSettingEnabled(grid, value, selectIntersection);
		else if (e.ColumnIndex == replaceIntersectionColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectIntersection);
		else if (e.ColumnIndex == replaceIntersectionAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectIntersection);

		if (e.ColumnIndex == replaceSmoothingGroupBoundaryOnColumn.Index)
			SetSettingEnabled(grid, value, selectSmoothingGroupBoundary);
		else if (e.ColumnIndex == replaceSmoothingGroupBoundaryColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectSmoothingGroupBoundary);
		else if (e.ColumnIndex == replaceSmoothingGroupBoundaryAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectSmoothingGroupBoundary);

		if (e.ColumnIndex == replaceMtlIdBoundaryOnColumn.Index)
			SetSettingEnabled(grid, value, selectMtlIdBoundary);
		else if (e.ColumnIndex == replaceMtlIdBoundaryColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectMtlIdBoundary);
		else if (e.ColumnIndex == replaceMtlIdBoundaryAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectMtlIdBoundary);

		// This last chain joins the SelectedEdge, NormalAngle and Wireframe groups with else-if,
		// so once a SelectedEdge column matches, the later two groups are not tested.
		if (e.ColumnIndex == replaceSelectedEdgeOnColumn.Index)
			SetSettingEnabled(grid, value, selectSelectedEdge);
		else if (e.ColumnIndex == replaceSelectedEdgeColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectSelectedEdge);
		else if (e.ColumnIndex == replaceSelectedEdgeAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectSelectedEdge);
		else if (e.ColumnIndex == replaceNormalAngleOnColumn.Index)
			SetSettingEnabled(grid, value, selectNormalAngle);
		else if (e.ColumnIndex == replaceNormalAngleColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectNormalAngle);
		else if (e.ColumnIndex == replaceNormalAngleAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectNormalAngle);
		else if (e.ColumnIndex == replaceWireframeOnColumn.Index)
			SetSettingEnabled(grid, value, selectWireframe);
		else if (e.ColumnIndex == replaceWireframeColorColumn.Index)
			ApplyGradientColors(grid, e.ColumnIndex, selectWireframe);
		else if (e.ColumnIndex == replaceWireframeAmountColumn.Index)
			WriteSettingAmounts(grid, e.ColumnIndex, selectWireframe);
	}
}
