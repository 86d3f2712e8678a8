using System.Windows.Forms;
using Pencil4_Spreadsheet_IF.Data;
using System;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Applies the value of the edited cell to the material of every selected row, including the
    /// edited one. A selection of one row touches only that row; an empty selection changes
    /// nothing.
    /// </summary>
    private void ApplyBumpEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        // The edited cell's value is read once and reused for every row in the on/off and button
        // branches, so those rows all receive the same value whatever their own cells hold.
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == bumpMapOnColumn.Index)
        {
            // All selected rows take the on/off state of the edited cell, not the state their own
            // checkboxes show.
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Bump.Map.On = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == bumpMapAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                // Number columns reread each row's own cell, so every row keeps the number it
                // holds rather than the edited row's number.
                value = grid[e.ColumnIndex, row.Index].Value;
                node.MtlBasic.Bump.Map.Amount = ConvertToInt(value);
                // The stored value is written back because the parser and the material may change
                // what was typed; the cell then shows what the material really holds.
                grid[e.ColumnIndex, row.Index].Value = node.MtlBasic.Bump.Map.Amount;
            }
        }
        else if (e.ColumnIndex == bumpMapColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Bump.Map.Text = Convert.ToString(value);
            }
        }
        else if (e.ColumnIndex == disableForHighlightColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                // Unlike the other branches, this one sets a flag of the Bump setting itself
                // rather than of its Map.
                node.MtlBasic.Bump.DisableForHighlight = System.Convert.ToBoolean(value);
            }
        }
    }

    /// <summary>
    /// Same pattern as the handler above, for the material's Reflection setting.
    /// </summary>
    private void ApplyReflectionEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == reflectionMapOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Reflection.Map.On = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == reflectionMapAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                // Each row's own cell is read again here, for the same reason as in the bump map
                // amount column.
                value = grid[e.ColumnIndex, row.Index].Value;
                node.MtlBasic.Reflection.Map.Amount = ConvertToInt(value);
                grid[e.ColumnIndex, row.Index].Value = node.MtlBasic.Reflection.Map.Amount;
            }
        }
        else if (e.ColumnIndex == reflectionMapColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Reflection.Map.Text = Convert.ToString(value);
            }
        }
    }

    private void ApplyStrokeAnimationEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        // This handler writes the StrokeAnm setting itself, which has no Map.
        if (e.ColumnIndex == strokeAnimationOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.StrokeAnm.On = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == strokeAnimationIntervalsColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // The parsed text is stored first and then read back, so the cell matches the
                // stored value even when parsing changed it.
                node.MtlBasic.StrokeAnm.Intervals = ConvertToInt(value);
                grid[e.ColumnIndex, row.Index].Value = node.MtlBasic.StrokeAnm.Intervals;
            }
        }
        else if (e.ColumnIndex == strokeAnimationInMotionOnlyColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.StrokeAnm.ApplyInMotionOnly = System.Convert.ToBoolean(value);
            }
        }
    }

    private void ApplyOtherSettingEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        // These columns write the material's Other settings.
        if (e.ColumnIndex == renderStrokesOnlyColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Other.RenderStrokesOnly = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == removeHiddenSurfaceColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.Other.RemoveHiddenSurface = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == strokeScaleColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // The number is stored before it is checked. When the check against the stored
                // value fails, the cell is rewritten with the stored value, formatted, so the
                // user sees that the material kept a different value.
                node.MtlBasic.Other.StrokeScale = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.MtlBasic.Other.StrokeScale, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.MtlBasic.Other.StrokeScale);
                }
            }
        }
    }

    private void ApplyViewportEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;
        // Pending window messages are processed before either branch, once per edit rather
        // than once per row.
        Application.DoEvents();

        if (e.ColumnIndex == viewportShadingColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // Writes the chosen shading type, then refreshes the texture switch column (not
                // the edited column) from the material, since the switch shown there follows from
                // the choice.
                node.MtlBasic.NitrousViewport.Shading = (ShadingType)Convert.ToInt32(value);
                grid[viewportTextureOnColumn.Index, row.Index].Value = node.MtlBasic.NitrousViewport.TexOn;
            }
        }
        else if (e.ColumnIndex == viewportTextureOnColumn.Index)
        {
            // Layout is suspended while many rows change their flag, so the grid does not lay
            // itself out again after each row. Passing false to ResumeLayout skips a forced layout
            // pass at the end.
            SuspendLayout();
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.MtlBasic.NitrousViewport.TexOn = System.Convert.ToBoolean(value);
            }
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// The gradation offset columns write the material's Advanced settings rather than the
    /// MtlBasic ones the handlers above write.
    /// </summary>
    private void ApplyGradationOffsetEdit(object sender, DataGridViewCellEventArgs e)
    {
        var grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == gradationOffsetMapOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.Advanced.GradationOffset.Map.On = System.Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == gradationOffsetMapAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.GradationOffset.Map.Amount = ConvertToInt(value);
                grid[e.ColumnIndex, row.Index].Value = node.Advanced.GradationOffset.Map.Amount;
            }
        }
        else if (e.ColumnIndex == gradationOffsetMapColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                node.Advanced.GradationOffset.Map.Text = Convert.ToString(value);
            }
        }
        else if (e.ColumnIndex == outputOffsetColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var node = (IMtlNode)GetRowItem(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // Same store-then-check order as the stroke scale column. A failed check puts
                // the stored value, formatted, into the cell.
                node.Advanced.GradationOffset.OutputOffset = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.GradationOffset.OutputOffset, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.GradationOffset.OutputOffset);
                }
            }
        }
    }
}
