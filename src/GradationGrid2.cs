using System.Windows.Forms;

using sd = Pencil4_Spreadsheet_IF.Data;
using System;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Handles a click in any editable column by writing the value to every matching row's lineset
    /// binding. Rows whose node kind is not ConstantProvider.Get(31) are skipped without notice,
    /// and an empty selection changes nothing.
    /// </summary>
    private void ApplyHiddenLineBrushEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView dataGridView = (GridView)sender;
        // This is the clicked cell's value. The action, visibility, button and locked branches
        // apply this one value to every selected row. The other branches reread each row's own
        // cell instead.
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
                    var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                    // The read value is cast to sd.BlendMode, so every row gets the same blend
                    // mode taken from the clicked cell.
                    binding.Blend.BMode = (sd.BlendMode)Convert.ToInt32(value);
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
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        IBlendSetting setting = binding.Blend;
                        // Each row is read from its own cell in this column, so rows can keep
                        // different values. This also overwrites the clicked value held in value.
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The setting is written first and then checked. IsApplied compares what
                        // the parameter now holds with what was requested, so reversing the order
                        // would check the old value.
                        setting.Amount = Convert.ToDouble(value);
                        if (!AreApproximatelyEqual(setting.Amount, Convert.ToDouble(value)))
                        {
                            // A rejected value is not thrown. The cell text is replaced with the
                            // message built for that parameter, and the loop goes on to the next
                            // row.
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
                foreach (DataGridViewRow r in this.gridRows)
                {
                    INode node = GetRowItem(dataGridView, r);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        IBlendSetting setting = binding.Blend;
                        setting.Color = ToStoredColor(this.gradientColors[ci++]);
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
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        // Every selected row gets the boolean from the clicked cell, not from its
                        // own cell.
                        binding.Map.On = System.Convert.ToBoolean(value);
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
                        // Opacity follows the same pattern: read the row's cell, set it, then
                        // check it was applied.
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
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        // The button value is read once from the clicked cell and passed on for
                        // each selected row.
                        binding.Map.Text = Convert.ToString(value);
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
                        // The name is checked against NameWrapper.Get of the same binding. A
                        // rejected name puts the error text into that row's cell.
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
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        // LockWrapper.Get is used here, so this column writes its boolean through
                        // the lock accessor rather than ValueWrapper2.
                        binding.SizeMap.On = System.Convert.ToBoolean(value);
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
                        // The env column writes through LockWrapper.Get, while the opacity column
                        // writes through ValueWrapper2.Get.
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
                        var binding = ((ILinesetNode)node).Lineset.HiddenLineBrushSetting;
                        binding.SizeMap.Text = Convert.ToString(value);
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
                        // Each row's own caption cell is applied and then validated. Rejected rows
                        // have their cell overwritten with the message.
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
                        // Tooltips follow the same set, check, write-back order as captions and
                        // names.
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
