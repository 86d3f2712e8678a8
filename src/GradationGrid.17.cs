using System.Windows.Forms;
using Pencil4_Spreadsheet_IF.Data;
using System;

/// <summary>
/// グラデーション設定の一覧
/// </summary>
public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// マテリアル　チェックボックス変更
    /// </summary>
    private void ApplyMtlEdgeDetectionEdit(object sender, DataGridViewCellEventArgs e)
    {
        // The cell value is read once up front; for bool columns every selected row takes this
        // same value, and a null value makes the bool cast throw.
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == disableIntersectionColumn.Index)
        {
            // The value from the edited cell goes to every selected row; the cast to IMtlNode
            // assumes each selected row in this grid is a material node and throws otherwise.
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                ((IMtlNode)GetRowItem(grid, row)).LineFunc.MtlEdgeDetection.DisableIntersection = (bool)value;
            }
        }
        else if (e.ColumnIndex == drawHiddenLinesAsVisibleColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                ((IMtlNode)GetRowItem(grid, row)).LineFunc.MtlEdgeDetection.DrawHiddenLinesAsVisibleLines = (bool)value;
            }
        }
        else if (e.ColumnIndex == drawHiddenLinesOfTargetsAsVisibleColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                ((IMtlNode)GetRowItem(grid, row)).LineFunc.MtlEdgeDetection.DrawHiddenLinesOfTargetsAsVisibleLines = (bool)value;
            }
        }
        else if (e.ColumnIndex == maskHiddenLinesOfTargetsColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                ((IMtlNode)GetRowItem(grid, row)).LineFunc.MtlEdgeDetection.MaskHiddenLinesOfTargets = (bool)value;
            }
        }
    }

    /// <summary>
    /// ライン　セル変更
    /// </summary>
    private void ApplyLineBasicSettingEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == lineSizeColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                // Rows that are not lines are skipped, so a mixed selection changes only its line
                // rows.
                if (node.NType == (int)NodeType.Line)
                {
                    ((ILineNode)node).Line.BasicSetting.LineSize = (LineSizeType)ConvertToInt(value);
                }
            }
        }
        else if (e.ColumnIndex == animationOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ((ILineNode)node).Line.BasicSetting.AnimationOn = (bool)value;
                }
            }
        }
        else if (e.ColumnIndex == intervalColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    // Read this row's own cell rather than the edited cell's value, since each
                    // selected row may hold a different entry; value is overwritten here, so
                    // later branches must not rely on its first value.
                    value = grid[e.ColumnIndex, row.Index].Value;
                    line.Line.BasicSetting.Interval = ConvertToInt(value);
                    // Write the stored interval back so the cell shows the parsed form, not what
                    // was typed; any change the setter makes to the value becomes visible here.
                    grid[e.ColumnIndex, row.Index].Value = line.Line.BasicSetting.Interval;
                }
            }
        }
        else if (e.ColumnIndex == applyInMotionOnlyColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ((ILineNode)node).Line.BasicSetting.ApplyInMotionOnly = (bool)value;
                }
            }
        }
        else if (e.ColumnIndex == outputRenderElementsColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ((ILineNode)node).Line.BasicSetting.OutputRenderElements = (bool)value;
                }
            }
        }
        else if (e.ColumnIndex == overSamplingColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    value = grid[e.ColumnIndex, row.Index].Value;
                    // Over-sampling goes through ConvertToInt like the interval and the random
                    // seed, and the cell is rewritten with the stored value.
                    line.Line.BasicSetting.OverSampling = ConvertToInt(value);
                    grid[e.ColumnIndex, row.Index].Value = line.Line.BasicSetting.OverSampling;
                }
            }
        }
        else if (e.ColumnIndex == antialiasingColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    value = grid[e.ColumnIndex, row.Index].Value;
                    line.Line.BasicSetting.Antialiasing = Convert.ToDouble(value);
                    // The cell is rewritten only when the stored antialiasing differs from the
                    // number typed, so an accepted entry stays exactly as entered.
                    if (!AreApproximatelyEqual(line.Line.BasicSetting.Antialiasing, Convert.ToDouble(value)))
                    {
                        // Show the stored antialiasing in display form so the cell matches what the
                        // line now holds.
                        grid[e.ColumnIndex, row.Index].Value = FormatDouble(line.Line.BasicSetting.Antialiasing);
                    }
                }
            }
        }
        else if (e.ColumnIndex == offscreenDistanceColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    value = grid[e.ColumnIndex, row.Index].Value;
                    line.Line.BasicSetting.OffscreenDistance = Convert.ToDouble(value);
                    // Same rule as the antialiasing column: the cell is replaced only when the stored
                    // distance differs from the number typed.
                    if (!AreApproximatelyEqual(line.Line.BasicSetting.OffscreenDistance, Convert.ToDouble(value)))
                    {
                        grid[e.ColumnIndex, row.Index].Value = FormatDouble(line.Line.BasicSetting.OffscreenDistance);
                    }
                }
            }
        }
        else if (e.ColumnIndex == randomSeedColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    value = grid[e.ColumnIndex, row.Index].Value;
                    // The random seed is stored through ConvertToInt and then written back, so the
                    // cell shows the number as it was stored.
                    line.Line.BasicSetting.RandomSeed = ConvertToInt(value);
                    grid[e.ColumnIndex, row.Index].Value = line.Line.BasicSetting.RandomSeed;
                }
            }
        }
        else if (e.ColumnIndex == multithreadColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType == (int)NodeType.Line)
                {
                    ((ILineNode)node).Line.BasicSetting.Multithread = (bool)value;
                }
            }
        }
    }

    /// <summary>
    /// ラインセット　セル変更
    /// </summary>
    private void ApplyLinesetIdEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == linesetIdOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                // Rows that are not line sets are left as they are, so selecting line and line set
                // rows together changes only the line sets.
                if (node.NType != (int)NodeType.Lineset)
                {
                    continue;
                }
                ((ILinesetNode)node).Lineset.LinesetID.On = (bool)value;
            }
        }
        else if (e.ColumnIndex == linesetIdColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                INode node = GetRowItem(grid, row);
                if (node.NType != (int)NodeType.Lineset)
                {
                    continue;
                }
                ILinesetNode lineset = (ILinesetNode)node;
                // Each selected row's own line set ID cell is parsed, not the edited one; the stored
                // result is written back so the cell shows it in normalized form.
                value = grid[e.ColumnIndex, row.Index].Value;
                lineset.Lineset.LinesetID.ID = ConvertToInt(value);
                grid[e.ColumnIndex, row.Index].Value = lineset.Lineset.LinesetID.ID;
            }
        }
    }
}
