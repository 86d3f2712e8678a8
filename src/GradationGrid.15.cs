using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Applies edits of the highlight design columns. Switch columns copy the edited cell's value to
    /// every selected row; number columns read each selected row's own cell and show the stored
    /// number again when it differs.
    /// </summary>
    private void ApplyHighlightDesignEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == highlightDesignOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                // Every selected row takes the edited cell's value, so one edit switches the
                // whole selection.
                node.Advanced.HighlightDesign.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == highlightDesignInfluenceColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // Each selected row reads its own cell, not the edited one, so several rows can
                // take different entered values in one pass.
                node.Advanced.HighlightDesign.Influence = Convert.ToDouble(value);
                // The node may store something other than what was entered. If the read-back
                // differs from the parsed input, the cell is rewritten with the stored value, so
                // the grid shows what the material really holds.
                if (!AreApproximatelyEqual(node.Advanced.HighlightDesign.Influence, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.HighlightDesign.Influence);
                }
            }
        }
        else if (e.ColumnIndex == highlightDesignRotateColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.HighlightDesign.Rotate = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.HighlightDesign.Rotate, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.HighlightDesign.Rotate);
                }
            }
        }
    }

    /// <summary>
    /// Applies edits of the shadow blend columns: enable switch, blend mode, blend amount, colour,
    /// map visibility, map opacity and map texture.
    /// </summary>
    private void ApplyShadowBlendEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == shadowBlendOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.ShadowBlend.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == shadowBlendModeColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                // The cell holds the blend mode as an integer, which is cast straight to the enum;
                // Convert.ToInt32 throws on a value it cannot convert.
                node.Advanced.ShadowBlend.Blend.BMode = (Pencil4_Spreadsheet_IF.Data.BlendMode)Convert.ToInt32(value);
            }
        }
        else if (e.ColumnIndex == shadowBlendAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.ShadowBlend.Blend.Amount = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.ShadowBlend.Blend.Amount, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.ShadowBlend.Blend.Amount);
                }
            }
        }
        else if (e.ColumnIndex == shadowBlendColorColumn.Index)
        {
            int colorIndex = 0;
            // Colour cells walk every row in gridRows, not just the selection, and skip read-only
            // cells. colorIndex moves only for writable rows, so gradientColors must hold one
            // entry per writable row, in row order; otherwise the indexer throws.
            foreach (DataGridViewRow row in gridRows)
            {
                if (!row.Cells[e.ColumnIndex].ReadOnly)
                {
                    IMtlNode node = GetRowMtlNode(grid, row);
                    IBlendSetting blend = node.Advanced.ShadowBlend.Blend;
                    blend.Color = ToStoredColor(gradientColors[colorIndex++]);
                }
            }
        }
        else if (e.ColumnIndex == shadowBlendMapOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                // Map visibility takes the edited cell's value for all selected rows, like the
                // enable switches.
                node.Advanced.ShadowBlend.Map.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == shadowBlendMapAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.ShadowBlend.Map.Amount = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.ShadowBlend.Map.Amount, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.ShadowBlend.Map.Amount);
                }
            }
        }
        else if (e.ColumnIndex == shadowBlendMapButtonColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                // The texture comes from the edited button cell and is assigned alike to every
                // selected row.
                node.Advanced.ShadowBlend.Map.Text = Convert.ToString(value);
            }
        }
    }

    /// <summary>
    /// Applies edits of the light colour columns, including the replace blend and the block of
    /// flag columns from lightColorZoneColumn1 to lightColorZoneColumn8 inclusive.
    /// </summary>
    private void ApplyLightColorEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == lightColorOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.LightColor.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == lightColorBlendModeColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.LightColor.Blend.BMode = (Pencil4_Spreadsheet_IF.Data.BlendMode)Convert.ToInt32(value);
            }
        }
        else if (e.ColumnIndex == lightColorBlendAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.LightColor.Blend.Amount = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.LightColor.Blend.Amount, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.LightColor.Blend.Amount);
                }
            }
        }
        else if (e.ColumnIndex == lightColorReplaceOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.LightColor.ReplaceOn = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == lightColorReplaceColorColumn.Index)
        {
            // Same as the shadow blend colour column: every writable row in gridRows takes the next
            // entry of gradientColors, so the list must match the writable rows one to one and in
            // order.
            int colorIndex = 0;
            foreach (DataGridViewRow row in gridRows)
            {
                if (!row.Cells[e.ColumnIndex].ReadOnly)
                {
                    IMtlNode node = GetRowMtlNode(grid, row);
                    IBlendSetting blend = node.Advanced.LightColor.ReplaceBlend;
                    blend.Color = ToStoredColor(gradientColors[colorIndex++]);
                }
            }
        }
        else if (e.ColumnIndex == lightColorReplaceAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.LightColor.ReplaceBlend.Amount = Convert.ToDouble(value);
                if (!AreApproximatelyEqual(node.Advanced.LightColor.ReplaceBlend.Amount, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.LightColor.ReplaceBlend.Amount);
                }
            }
        }
        else if (e.ColumnIndex >= lightColorZoneColumn1.Index && e.ColumnIndex <= lightColorZoneColumn8.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                List<bool> flags = node.Advanced.LightColor.ZoneIDList;
                // The flag index is the column's offset from lightColorZoneColumn1: the first range
                // column sets flags[0], the next flags[1], and so on. Flags must have at least
                // lightColorZoneColumn8.Index - lightColorZoneColumn1.Index + 1 entries, or the indexer
                // throws.
                flags[e.ColumnIndex - lightColorZoneColumn1.Index] = Convert.ToBoolean(value);
                // The edited list is assigned back so the change passes through the property
                // setter rather than resting only in the list that was read.
                node.Advanced.LightColor.ZoneIDList = flags;
            }
        }
    }

    /// <summary>
    /// Only the enable switch is handled for the light influence; edits of other columns change
    /// nothing.
    /// </summary>
    private void ApplyLightInfluenceEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == lightInfluenceOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.LightInfluence.On = Convert.ToBoolean(value);
            }
        }
    }

    /// <summary>
    /// Applies edits of the transparency columns: enable switch, map visibility, map opacity and map
    /// texture.
    /// </summary>
    private void ApplyTransparentMtlEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == transparentMtlOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.TransparentMtl.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == transparentMtlMapOnColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.TransparentMtl.Map.On = Convert.ToBoolean(value);
            }
        }
        else if (e.ColumnIndex == transparentMtlMapAmountColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                value = grid[e.ColumnIndex, row.Index].Value;
                node.Advanced.TransparentMtl.Map.Amount = Convert.ToDouble(value);
                // As for the other numbers, a stored opacity that differs from the parsed input is
                // written back into the cell.
                if (!AreApproximatelyEqual(node.Advanced.TransparentMtl.Map.Amount, Convert.ToDouble(value)))
                {
                    grid[e.ColumnIndex, row.Index].Value = FormatDouble(node.Advanced.TransparentMtl.Map.Amount);
                }
            }
        }
        else if (e.ColumnIndex == transparentMtlMapButtonColumn.Index)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                IMtlNode node = GetRowMtlNode(grid, row);
                node.Advanced.TransparentMtl.Map.Text = Convert.ToString(value);
            }
        }
    }
}
