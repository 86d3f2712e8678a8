using System.Windows.Forms;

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
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListSetter.Set(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == NameColumn2.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueSetter.Set(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, ValidatorResolver.Resolve(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ValidatorResolver.Resolve(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == FormulaColumn2.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueApplier.Apply(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, HeightRounder.Round(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, HeightRounder.Round(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleSizeReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListAppender.Append(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == AmountColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    IntegerSetter.Set(CellValueTarget.Resolve(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), ButtonValueReader.Read(value));
                }
            }
        }
        if (e.ColumnIndex == visibleAlphaReductionOnColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListSetter.Set(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueSetter.Set(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, ValidatorResolver.Resolve(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ValidatorResolver.Resolve(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueApplier.Apply(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, HeightRounder.Round(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, HeightRounder.Round(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListAppender.Append(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == visibleAlphaReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    IntegerSetter.Set(CellOwnerLookup.Lookup(CellOwnerResolver.Resolve(BindingResolver.Resolve((ILinesetNode)node))), ButtonValueReader.Read(value));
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
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListSetter.Set(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueSetter.Set(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, ValidatorResolver.Resolve(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ValidatorResolver.Resolve(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueApplier.Apply(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, HeightRounder.Round(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, HeightRounder.Round(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListAppender.Append(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenSizeReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    IntegerSetter.Set(CellValueTarget.Resolve(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), ButtonValueReader.Read(value));
                }
            }
        }
        if (e.ColumnIndex == hiddenAlphaReductionOnColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListSetter.Set(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionStartColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueSetter.Set(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, ValidatorResolver.Resolve(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ValidatorResolver.Resolve(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionEndColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ILinesetNode lineset = (ILinesetNode)node;
                    value = ValueComputer.Compute(FontMetricsReader.Read(sheet), ButtonValueReader.Read(dataGridView[e.ColumnIndex, row.Index].Value));
                    dataGridView[e.ColumnIndex, row.Index].Value = value;
                    CellValueApplier.Apply(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value));
                    if (!ValidationCheck.IsValid(this, HeightRounder.Round(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset)))), ValueExtractor.Extract(value)))
                    {
                        dataGridView[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, HeightRounder.Round(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve(lineset)))));
                    }
                    dataGridView[e.ColumnIndex, row.Index].Value = FloatConverter.Format(FontMetricsReader.Read(sheet), (float)ValueExtractor.Extract(dataGridView[e.ColumnIndex, row.Index].Value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionRenderObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    ListAppender.Append(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), BoolConverter.ToBoolean(value));
                }
            }
        }
        else if (e.ColumnIndex == hiddenAlphaReductionObjectColumn.Index)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                INode node = CellStyleLookup2.GetRowNode(this, dataGridView, row);
                if (ResultInspector.GetNodeKind(node) == ConstantProvider.GetInt(31))
                {
                    IntegerSetter.Set(CellOwnerLookup.Lookup(CellLookup.Lookup(BindingResolver.Resolve((ILinesetNode)node))), ButtonValueReader.Read(value));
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
