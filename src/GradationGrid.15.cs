using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Click handler for the first-zone columns. Switch columns copy the clicked cell's value to
    /// every selected row; number columns read each selected row's own cell and show the stored
    /// number again when it differs.
    /// </summary>
    private void HandleFirstCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == enabledColumn2.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                // Every selected row takes the clicked cell's value, so one click switches the
                // whole selection.
                node.Gradation.FirstZone.Enabled = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == textColumnD.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // Each selected row reads its own cell, not the clicked one, so several rows can
                // take different entered values in one pass.
                node.Gradation.FirstZone.PrimaryValue = ValueExtractor.Extract(value);
                // The node may store something other than what was entered. If the read-back
                // differs from the parsed input, the cell is rewritten with the stored value, so
                // the grid shows what the material really holds.
                if (!AreApproximatelyEqual(node.Gradation.FirstZone.PrimaryValue, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.FirstZone.PrimaryValue);
                }
            }
        }
        else if (e.ColumnIndex == ColumnSecondText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.FirstZone.SecondaryValue = ValueExtractor.Extract(value);
                if (!AreApproximatelyEqual(node.Gradation.FirstZone.SecondaryValue, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.FirstZone.SecondaryValue);
                }
            }
        }
    }

    /// <summary>
    /// Click handler for the second-zone columns: enable switch, blend mode, blend amount, colour,
    /// map visibility, map opacity and map texture.
    /// </summary>
    private void HandleSecondCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == hiddenColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.SecondZone.Enabled = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == blendModeColumn3.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // The cell holds the blend mode as an integer, which is cast straight to the enum;
                // Convert.ToInt32 throws on a value it cannot convert.
                node.Gradation.SecondZone.Blend.BlendMode = (Pencil4_Spreadsheet_IF.Data.BlendMode)Convert.ToInt32(value);
            }
        }
        else if (e.ColumnIndex == ColumnThirdText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.SecondZone.Blend.Value = ValueExtractor.Extract(value);
                if (!AreApproximatelyEqual(node.Gradation.SecondZone.Blend.Value, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.SecondZone.Blend.Value);
                }
            }
        }
        else if (e.ColumnIndex == ColumnFourthText.Index)
        {
            int colorIndex = 0;
            // Colour cells walk every row in gridRows, not just the selection, and skip read-only
            // cells. colorIndex moves only for writable rows, so gradientColors must hold one
            // entry per writable row, in row order; otherwise the indexer throws.
            foreach (DataGridViewRow row in gridRows)
            {
                if (!row.Cells[e.ColumnIndex].ReadOnly)
                {
                    IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                    IBlendSetting blend = node.Gradation.SecondZone.Blend;
                    blend.Color = GetForeColor(gradientColors[colorIndex++]);
                }
            }
        }
        else if (e.ColumnIndex == ColumnFlagCheck.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                // Map visibility takes the clicked cell's value for all selected rows, like the
                // enable switches.
                node.Gradation.SecondZone.Map.Visible = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == ColumnFifthText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.SecondZone.Map.Opacity = ValueExtractor.Extract(value);
                if (!AreApproximatelyEqual(node.Gradation.SecondZone.Map.Opacity, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.SecondZone.Map.Opacity);
                }
            }
        }
        else if (e.ColumnIndex == ColumnActionButton.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                // The texture comes from the clicked button cell and is assigned alike to every
                // selected row.
                node.Gradation.SecondZone.Map.Texture = ButtonValueReader.Read(value);
            }
        }
    }

    /// <summary>
    /// Click handler for the third-zone columns, including the secondary blend and the block of
    /// flag columns from firstRangeColumn to lastRangeColumn inclusive.
    /// </summary>
    private void HandleThirdCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == boldColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.ThirdZone.Enabled = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == secondBlendModeColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.ThirdZone.Blend.BlendMode = (Pencil4_Spreadsheet_IF.Data.BlendMode)Convert.ToInt32(value);
            }
        }
        else if (e.ColumnIndex == ColumnSixthText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.ThirdZone.Blend.Value = ValueExtractor.Extract(value);
                if (!AreApproximatelyEqual(node.Gradation.ThirdZone.Blend.Value, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.ThirdZone.Blend.Value);
                }
            }
        }
        else if (e.ColumnIndex == italicColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.ThirdZone.SecondaryEnabled = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == ColumnSeventhText.Index)
        {
            // Same as the second-zone colour column: every writable row in gridRows takes the next
            // entry of gradientColors, so the list must match the writable rows one to one and in
            // order.
            int colorIndex = 0;
            foreach (DataGridViewRow row in gridRows)
            {
                if (!row.Cells[e.ColumnIndex].ReadOnly)
                {
                    IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                    IBlendSetting blend = node.Gradation.ThirdZone.SecondaryBlend;
                    blend.Color = GetForeColor(gradientColors[colorIndex++]);
                }
            }
        }
        else if (e.ColumnIndex == ColumnEighthText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.ThirdZone.SecondaryBlend.Value = ValueExtractor.Extract(value);
                if (!AreApproximatelyEqual(node.Gradation.ThirdZone.SecondaryBlend.Value, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.ThirdZone.SecondaryBlend.Value);
                }
            }
        }
        else if (e.ColumnIndex >= firstRangeColumn.Index && e.ColumnIndex <= lastRangeColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                List<bool> flags = node.Gradation.ThirdZone.Flags;
                // The flag index is the column's offset from firstRangeColumn: the first range
                // column sets flags[0], the next flags[1], and so on. Flags must have at least
                // lastRangeColumn.Index - firstRangeColumn.Index + 1 entries, or the indexer
                // throws.
                flags[e.ColumnIndex - firstRangeColumn.Index] = Convert.ToBoolean(value);
                // The edited list is assigned back so the change passes through the property
                // setter rather than resting only in the list that was read.
                node.Gradation.ThirdZone.Flags = flags;
            }
        }
    }

    /// <summary>
    /// Only the enable switch is handled for the fourth zone; clicks on other columns change
    /// nothing.
    /// </summary>
    private void HandleFourthCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == wrapColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.FourthZone.Enabled = Convert.ToBoolean(value);
            }
        }
    }

    /// <summary>
    /// Click handler for the fifth-zone columns: enable switch, map visibility, map opacity and map
    /// texture.
    /// </summary>
    private void HandleFifthCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == indentColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.FifthZone.Enabled = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == marginColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.FifthZone.Map.Visible = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == ColumnNinthText.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Gradation.FifthZone.Map.Opacity = ValueExtractor.Extract(value);
                // As for the other numbers, a stored opacity that differs from the parsed input is
                // written back into the cell.
                if (!AreApproximatelyEqual(node.Gradation.FifthZone.Map.Opacity, ValueExtractor.Extract(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Gradation.FifthZone.Map.Opacity);
                }
            }
        }
        else if (e.ColumnIndex == ColumnOptionButton.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = (IMtlNode)GetRowNode(grid, row);
                node.Gradation.FifthZone.Map.Texture = ButtonValueReader.Read(value);
            }
        }
    }
}
