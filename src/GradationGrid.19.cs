using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Fans one clicked cell's value out to every selected lineset row. The value is read once,
    /// before any row is touched, so every row gets the same value even though the lambdas may
    /// write into cells of this same column.
    /// </summary>
    private void ApplyHiddenLineEdgeDetectionEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        // The handler runs on CellValueChanged, so this is the clicked cell's committed value: for
        // a tick box, the state the click set.
        var value = grid[e.ColumnIndex, e.RowIndex].Value;
        var column = e.ColumnIndex;

        if (column == hiddenOutlineOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemNameReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenOutlineIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemNameReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenOutlineOpenEdgeColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                FirstOptionSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenOutlineGroupColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondOptionSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenObjectOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemOwnerReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenObjectIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemOwnerReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenObjectOpenEdgeColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                ThirdOptionSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenIntersectionOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemDateReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenIntersectionIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemDateReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenEdgeSelfIntersectionColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                FourthOptionSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenSmoothingGroupBoundaryOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemCountReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenSmoothingGroupBoundaryIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemCountReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenMtlIdBoundaryOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemStatusReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenMtlIdBoundaryIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemStatusReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenSelectedEdgeOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemPathReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenSelectedEdgeIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemPathReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenNormalAngleOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemSizeReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenNormalAngleIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemSizeReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenWireframeOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                PrimaryFlagSetter.Set(ItemFlagReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenWireframeIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                SecondaryFlagSetter.Set(ItemFlagReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), BoolConverter.ToBool(value)));
        }
        else if (column == hiddenEdgeMaxColumn.Index)
        {
            // Text columns write first and check afterwards, so a value that fails the check has
            // still been stored on that lineset. Only the failing rows get their cell replaced
            // with a message; rows that pass keep the typed text.
            ForEachSelectedLineset(grid, (row, lineset) =>
            {
                TagValueSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), ValueExtractor.Extract(value));
                // The check compares what the block now holds, read back through ItemTagReader,
                // with what was typed. A value that the setter changes on the way in is marked
                // here.
                if (!ValidationCheck.IsValid(this, ItemTagReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value)))
                {
                    // This writes into this same column of the failing row, which may include the
                    // clicked cell. That is safe for the other rows because value was captured
                    // before the loop began.
                    CellValueWriter.Write(grid[column, row.Index], ErrorMessageBuilder.Build(this, ItemTagReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset)))));
                }
            });
        }
        else if (column == hiddenEdgeMinColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
            {
                TitleValueSetter.Set(ParamBlockReader.Read(BindingResolver.Resolve(lineset)), ValueExtractor.Extract(value));
                // This uses the same write-then-check order as the tag column, reading back
                // through ItemTitleReader.
                if (!ValidationCheck.IsValid(this, ItemTitleReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value)))
                {
                    CellValueWriter.Write(grid[column, row.Index], ErrorMessageBuilder.Build(this, ItemTitleReader.Read(ParamBlockReader.Read(BindingResolver.Resolve(lineset)))));
                }
            });
        }
    }

    /// <summary>
    /// Rows are visited in SelectedRows order. If nothing is selected, the action never runs, and
    /// the clicked row is only changed when it is itself selected.
    /// </summary>
    private void ForEachSelectedLineset(GridView grid, Action<DataGridViewRow, ILinesetNode> action)
    {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            var node = CellStyleLookup2.GetRowNode(this, grid, row);
            // Rows whose node kind differs from ConstantProvider.Get(31) are skipped silently.
            // This keeps the cast on the next line from failing on rows of other kinds.
            if (ResultInspector.GetKind(node) != ConstantProvider.GetInt(31))
                continue;
            action(row, (ILinesetNode)node);
        }
    }
}
