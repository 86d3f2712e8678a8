using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// The lookup result is cast directly. If a row does not map to an IMtlNode, this throws
	/// InvalidCastException instead of returning null.
	/// </summary>
	private IMtlNode GetRowMtlNode(GridView grid, DataGridViewRow row)
	{
		return (IMtlNode)CellStyleLookup2.Lookup(this, grid, row);
	}

	private void ApplyZoneAntialiasingEdit(object sender, DataGridViewCellEventArgs e)
	{
		var grid = (GridView)sender;
		// Only the checkbox branch uses this value. The edited cell's state is copied to every
		// selected row, including rows whose own checkbox shows something else.
		object value = grid[e.ColumnIndex, e.RowIndex].Value;
		if (e.ColumnIndex == zoneAntialiasingOnColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				EnabledWriter.Write(GroupSourceReader.Read(RowHandleReader.Read(GetRowMtlNode(grid, row))), BoolConverter.Convert(value));
			}
		}
		else if (e.ColumnIndex == zoneAntialiasingAmountColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = GetRowMtlNode(grid, row);
				// Each selected row's own cell is read here instead of the edited cell's value.
				// This rebinds value, which is used only inside this loop.
				value = grid[e.ColumnIndex, row.Index].Value;
				AmountWriter.Write(GroupSourceReader.Read(RowHandleReader.Read(node)), ValueExtractor.Extract(value));
				// The stored amount is read back after writing. If it differs from what the user
				// typed, the cell is overwritten with text built from the stored amount, so the
				// grid shows what was actually kept.
				if (!ValidationCheck.Matches(this, AmountReader.Read(GroupSourceReader.Read(RowHandleReader.Read(node))), ValueExtractor.Extract(value)))
				{
					grid[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, AmountReader.Read(GroupSourceReader.Read(RowHandleReader.Read(node))));
				}
			}
		}
	}

	private void SetSettingEnabled(GridView grid, object value, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		foreach (DataGridViewRow row in grid.SelectedRows)
		{
			GroupEnabledWriter.Write(selectSetting(GetRowMtlNode(grid, row)), BoolConverter.Convert(value));
		}
	}

	private void ApplyGradientColors(GridView grid, int columnIndex, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		int colorIndex = ConstantProvider.GetInt(5);
		// This walks gridRows instead of the selection. Cells for which CellNullCheck holds are
		// skipped and do not advance colorIndex, so the gradient stays contiguous across the rows
		// that get a colour.
		foreach (DataGridViewRow row in gridRows)
		{
			if (!CellNullCheck.Check(row.Cells[columnIndex]))
			{
				IEdgeColorSetting setting = selectSetting(GetRowMtlNode(grid, row));
				// current keeps the index before the step is added. The row therefore takes the
				// colour at the pre-step position, which starts at ConstantProvider.Get(5).
				int current = colorIndex;
				colorIndex = current + ConstantProvider.GetInt(0);
				// gradientColors must hold enough entries for every row that gets a colour.
				// Otherwise indexing past its end throws.
				ColorAssigner.Assign(setting, ColorCellHandler.Convert(this, gradientColors[current]));
			}
		}
	}

	private void WriteSettingAmounts(GridView grid, int columnIndex, Func<IMtlNode, IEdgeColorSetting> selectSetting)
	{
		foreach (DataGridViewRow row in grid.SelectedRows)
		{
			IMtlNode node = GetRowMtlNode(grid, row);
			object value = grid[columnIndex, row.Index].Value;
			GroupAmountWriter.Write(selectSetting(node), ValueExtractor.Extract(value));
			// The setting is resolved again through selectSetting instead of reusing the instance
			// that was written. The comparison therefore runs against whatever the node yields
			// now.
			if (!ValidationCheck.Matches(this, GroupAmountReader.Read(selectSetting(node)), ValueExtractor.Extract(value)))
			{
				grid[columnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, GroupAmountReader.Read(selectSetting(node)));
			}
		}
	}

	private void ApplyReplaceLineColorEdit(object sender, DataGridViewCellEventArgs e)
	{
		var grid = (GridView)sender;
		object value = grid[e.ColumnIndex, e.RowIndex].Value;

		// Each selector resolves the node's record key on every call. Setting instances are never
		// cached between rows or between the write and the read-back.
		Func<IMtlNode, IEdgeColorSetting> selectOutline = node => EdgeSettingReader1.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectObject = node => EdgeSettingReader2.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectIntersection = node => EdgeSettingReader3.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectSmoothingGroupBoundary = node => EdgeSettingReader4.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectMtlIdBoundary = node => EdgeSettingReader5.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectSelectedEdge = node => EdgeSettingReader6.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectNormalAngle = node => EdgeSettingReader7.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));
		Func<IMtlNode, IEdgeColorSetting> selectWireframe = node => EdgeSettingReader8.Read(RecordKeyResolver.Resolve(RecordKeyReader.Read(node)));

		// Every column index maps to at most one branch across these groups. Splitting them into
		// separate if statements or else-if chains does not change which handler runs.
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
