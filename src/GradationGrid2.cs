using System.Windows.Forms;

using sd = Pencil4_Spreadsheet_IF.Data;
using System;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Writes an edited hidden-line brush cell back to the hidden line brush setting of the line
    /// sets among the selected rows. Rows of any other node kind are skipped without notice, and an
    /// empty selection changes nothing.
    /// </summary>
    private void ApplyHiddenLineBrushEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView dataGridView = (GridView)sender;
        // This is the edited cell's value. The blend mode, map on, map button, size map on and
        // size map button branches apply this one value to every selected row. The number
        // branches reread each row's own cell instead.
        object value = dataGridView[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == hiddenLineBlendModeColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                // The kind check must come before the ILinesetNode cast below. For a row of
                // another kind the cast would throw an InvalidCastException and abort the
                // remaining rows.
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    // Every row gets the same blend mode, taken from the edited cell.
                    ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.Blend.BMode = (sd.BlendMode)Convert.ToInt32(value);
                }
            }
        }
        else
        {
            if (e.ColumnIndex == hiddenLineBlendAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        IBlendSetting setting = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.Blend;
                        // Each row is read from its own cell in this column, so rows can keep
                        // different values. This also overwrites the edited value held in value.
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The setting is written first and then compared with what was asked
                        // for, so reversing the order would compare the old value.
                        setting.Amount = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(setting.Amount, Convert.ToDouble(value)))
                        {
                            // A value the setting did not take is not thrown. The cell shows the
                            // value the setting now holds, and the loop goes on to the next row.
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(setting.Amount);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineColorColumn.Index)
            {
                // ci only advances for rows that pass the kind check, so colours are handed out in
                // row order to matching rows only. gradientColors must hold at least as many
                // entries as there are matching rows, or the indexer throws.
                int ci = 0;
                // This branch walks every row in gridRows, not just the selection, so one click
                // recolours all matching rows.
                foreach (DataGridViewRow r in gridRows)
                {
                    INode node = GetRowItem(dataGridView, r);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        IBlendSetting setting = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.Blend;
                        setting.Color = ToStoredColor(gradientColors[ci++]);
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapOnColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        // Every selected row gets the boolean from the edited cell, not from its
                        // own cell.
                        ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.Map.On = System.Convert.ToBoolean(value);
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        // The map amount follows the same pattern: read the row's cell, set it,
                        // then check it was taken.
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        binding.Map.Amount = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(binding.Map.Amount, Convert.ToDouble(value)))
                        {
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(binding.Map.Amount);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapButtonColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        // The button value is read once from the edited cell and passed on for
                        // each selected row.
                        ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.Map.Text = Convert.ToString(value);
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // A size the setting did not take puts the size it holds back into that
                        // row's cell.
                        binding.Size = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(binding.Size, Convert.ToDouble(value)))
                        {
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(binding.Size);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapOnColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.SizeMap.On = System.Convert.ToBoolean(value);
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        binding.SizeMap.Amount = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(binding.SizeMap.Amount, Convert.ToDouble(value)))
                        {
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(binding.SizeMap.Amount);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapButtonColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        ((ILinesetNode)node).Lineset.HiddenLineBrushSetting.SizeMap.Text = Convert.ToString(value);
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineStretchColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // Each row's own stretch cell is applied and then checked. A row whose
                        // value was not taken gets the value the setting holds.
                        binding.Stretch = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(binding.Stretch, Convert.ToDouble(value)))
                        {
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(binding.Stretch);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineAngleColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = GetRowItem(dataGridView, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The angle follows the same set, check, write-back order as the other
                        // numbers.
                        binding.Angle = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(binding.Angle, Convert.ToDouble(value)))
                        {
                            dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(binding.Angle);
                        }
                    }
                }
            }
        }
    }
}
