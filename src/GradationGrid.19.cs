using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Fans one edited cell's value out to every selected line set row. The value is read once,
    /// before any row is touched, so every row gets the same value even though the lambdas may
    /// write into cells of this same column.
    /// </summary>
    private void ApplyHiddenLineEdgeDetectionEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        // The handler runs on CellValueChanged, so this is the edited cell's committed value: for
        // a tick box, the state the click set.
        var value = grid[e.ColumnIndex, e.RowIndex].Value;
        var column = e.ColumnIndex;

        if (column == hiddenOutlineOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Outline.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenOutlineIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Outline.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenOutlineOpenEdgeColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.OutlineOpenEdge = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenOutlineGroupColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.OutlineGroup = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenObjectOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Object.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenObjectIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Object.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenObjectOpenEdgeColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.ObjectOpenEdge = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenIntersectionOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Intersection.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenIntersectionIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Intersection.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenEdgeSelfIntersectionColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.EdgeSelfIsect = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenSmoothingGroupBoundaryOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.SmoothingGroupBoundary.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenSmoothingGroupBoundaryIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.SmoothingGroupBoundary.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenMtlIdBoundaryOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.MtlIDBoundary.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenMtlIdBoundaryIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.MtlIDBoundary.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenSelectedEdgeOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.SelectedEdge.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenSelectedEdgeIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.SelectedEdge.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenNormalAngleOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.NormalAngle.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenNormalAngleIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.NormalAngle.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenWireframeOnColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Wireframe.On = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenWireframeIndividualColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
                lineset.Lineset.HiddenLineEdgeDetection.Wireframe.Individual = System.Convert.ToBoolean(value));
        }
        else if (column == hiddenEdgeMaxColumn.Index)
        {
            // Number columns write first and check afterwards, so a value the setter changes has
            // still been stored on that line set. Only rows whose stored value differs get their
            // cell replaced with it, formatted; rows that match keep the typed text.
            ForEachSelectedLineset(grid, (row, lineset) =>
            {
                lineset.Lineset.HiddenLineEdgeDetection.Max = Convert.ToDouble(value);
                // The check compares the maximum now stored, read back from the setting, with what
                // was typed. A value that the setter changes on the way in is caught here.
                if (!AreApproximatelyEqual(lineset.Lineset.HiddenLineEdgeDetection.Max, Convert.ToDouble(value)))
                {
                    // This writes into this same column of the failing row, which may include the
                    // edited cell. That is safe for the other rows because value was captured
                    // before the loop began.
                    grid[column, row.Index].Value = FormatDouble(lineset.Lineset.HiddenLineEdgeDetection.Max);
                }
            });
        }
        else if (column == hiddenEdgeMinColumn.Index)
        {
            ForEachSelectedLineset(grid, (row, lineset) =>
            {
                lineset.Lineset.HiddenLineEdgeDetection.Min = Convert.ToDouble(value);
                // This uses the same write-then-check order as the maximum column, reading the
                // minimum back from the setting.
                if (!AreApproximatelyEqual(lineset.Lineset.HiddenLineEdgeDetection.Min, Convert.ToDouble(value)))
                {
                    grid[column, row.Index].Value = FormatDouble(lineset.Lineset.HiddenLineEdgeDetection.Min);
                }
            });
        }
    }

    /// <summary>
    /// Rows are visited in SelectedRows order. If nothing is selected, the action never runs, and
    /// the edited row is only changed when it is itself selected.
    /// </summary>
    private void ForEachSelectedLineset(GridView grid, Action<DataGridViewRow, ILinesetNode> action)
    {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            var node = GetRowItem(grid, row);
            // Rows whose node type differs from ConstantProvider.GetInt(31) are skipped silently.
            // This keeps the cast on the next line from failing on rows of other kinds.
            if (node.NType != ConstantProvider.GetInt(31))
                continue;
            action(row, (ILinesetNode)node);
        }
    }
}
