using System.Windows.Forms;
using System;

public sealed partial class GradationGrid : UserControl
{
    private void ApplyVisibleLineAttenuationEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView dataGridView = (GridView)sender;
        object value = dataGridView[e.ColumnIndex, e.RowIndex].Value;
        if (e.ColumnIndex == SelectColumn2.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.SizeReduction.On = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == NameColumn2.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.VisibleAttenuationSetting.SizeReduction.Start = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.VisibleAttenuationSetting.SizeReduction.Start, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleAttenuationSetting.SizeReduction.Start);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == FormulaColumn2.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.VisibleAttenuationSetting.SizeReduction.End = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.VisibleAttenuationSetting.SizeReduction.End, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleAttenuationSetting.SizeReduction.End);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleSizeReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.SizeReduction.RenderObject = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == AmountColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.SizeReduction.Object = Convert.ToString(value);
                }
            }
        }
        if (e.ColumnIndex == visibleAlphaReductionOnColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.AlphaReduction.On = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.Start = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.Start, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.Start);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.End = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.End, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleAttenuationSetting.AlphaReduction.End);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.AlphaReduction.RenderObject = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.VisibleAttenuationSetting.AlphaReduction.Object = Convert.ToString(value);
                }
            }
        }
    }

    private void ApplyHiddenLineAttenuationEdit(object sender, DataGridViewCellEventArgs e)
    {
        GridView dataGridView = (GridView)sender;
        object value = dataGridView[e.ColumnIndex, e.RowIndex].Value;
        if (e.ColumnIndex == hiddenSizeReductionOnColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.SizeReduction.On = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.HiddenAttenuationSetting.SizeReduction.Start = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.HiddenAttenuationSetting.SizeReduction.Start, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.HiddenAttenuationSetting.SizeReduction.Start);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.HiddenAttenuationSetting.SizeReduction.End = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.HiddenAttenuationSetting.SizeReduction.End, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.HiddenAttenuationSetting.SizeReduction.End);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.SizeReduction.RenderObject = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.SizeReduction.Object = Convert.ToString(value);
                }
            }
        }
        if (e.ColumnIndex == hiddenAlphaReductionOnColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.AlphaReduction.On = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.Start = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.Start, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.Start);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = sheet.UnitConverter.ParseValue(Convert.ToString(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.End = Convert.ToDouble(value);
                    if (!AreApproximatelyEqual(lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.End, Convert.ToDouble(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.HiddenAttenuationSetting.AlphaReduction.End);
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.AlphaReduction.RenderObject = System.Convert.ToBoolean(value);
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = GetRowItem(dataGridView, row);
                if (node.NType == ConstantProvider.GetInt(31))
                {
                    ((ILinesetNode)node).Lineset.HiddenAttenuationSetting.AlphaReduction.Object = Convert.ToString(value);
                }
            }
        }
    }

    private void ReadCellValue(object sender, DataGridViewCellEventArgs e)
    {
        GridView dataGridView = (GridView)sender;
        _ = dataGridView[e.ColumnIndex, e.RowIndex].Value;
    }
}
