using System.Windows.Forms;

using sd = Pencil4_Spreadsheet_IF.Data;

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
                INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                // The kind check must come before the ILinesetNode cast below. For a row of
                // another kind the cast would throw an InvalidCastException and abort the
                // remaining rows.
                if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                {
                    var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                    // The read value is cast to sd.BlendMode, so every row gets the same blend
                    // mode taken from the clicked cell.
                    BlendModeSetter.Set(BindingWrapper.GetBlendSetting(binding), (sd.BlendMode)BlendModeReader.Read(value));
                }
            }
        }
        else
        {
            if (e.ColumnIndex == hiddenLineBlendAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        IBlendSetting setting = BindingWrapper.GetBlendSetting(binding);
                        // Each row is read from its own cell in this column, so rows can keep
                        // different values. This also overwrites the clicked value held in value.
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The setting is written first and then checked. IsApplied compares what
                        // the parameter now holds with what was requested, so reversing the order
                        // would check the old value.
                        ValueSetter.Set(setting, ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, ValidationWrapper.GetParameter(setting), ValueExtractor.Extract(value)))
                        {
                            // A rejected value is not thrown. The cell text is replaced with the
                            // message built for that parameter, and the loop goes on to the next
                            // row.
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, ValidationWrapper.GetParameter(setting)));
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
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, r);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        IBlendSetting setting = BindingWrapper.GetBlendSetting(binding);
                        ColorSetter.Set(setting, ColorCellHandler.Convert(this, this.gradientColors[ci++]));
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapOnColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        // Every selected row gets the boolean from the clicked cell, not from its
                        // own cell.
                        VisibilitySetter.Set(ValueWrapper2.Get(binding), BoolConverter.ToBoolean(value));
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        // Opacity follows the same pattern: read the row's cell, set it, then
                        // check it was applied.
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        OpacitySetter.Set(ValueWrapper2.Get(binding), ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, TextWrapper.Get(ValueWrapper2.Get(binding)), ValueExtractor.Extract(value)))
                        {
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, TextWrapper.Get(ValueWrapper2.Get(binding))));
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineMapButtonColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        // The button value is read once from the clicked cell and passed on for
                        // each selected row.
                        ButtonHandler.Apply(ValueWrapper2.Get(binding), ButtonValueReader.Read(value));
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The name is checked against NameWrapper.Get of the same binding. A
                        // rejected name puts the error text into that row's cell.
                        TextSetter.Set(binding, ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, NameWrapper.Get(binding), ValueExtractor.Extract(value)))
                        {
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, NameWrapper.Get(binding)));
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapOnColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        // LockWrapper.Get is used here, so this column writes its boolean through
                        // the lock accessor rather than ValueWrapper2.
                        VisibilitySetter.Set(LockWrapper.Get(binding), BoolConverter.ToBoolean(value));
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapAmountColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // The env column writes through LockWrapper.Get, while the opacity column
                        // writes through ValueWrapper2.Get.
                        OpacitySetter.Set(LockWrapper.Get(binding), ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, TextWrapper.Get(LockWrapper.Get(binding)), ValueExtractor.Extract(value)))
                        {
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, TextWrapper.Get(LockWrapper.Get(binding))));
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineSizeMapButtonColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        ButtonHandler.Apply(LockWrapper.Get(binding), ButtonValueReader.Read(value));
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineStretchColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // Each row's own caption cell is applied and then validated. Rejected rows
                        // have their cell overwritten with the message.
                        CaptionSetter.Set(binding, ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, CaptionWrapper.Get(binding), ValueExtractor.Extract(value)))
                        {
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, CaptionWrapper.Get(binding)));
                        }
                    }
                }
            }
            else if (e.ColumnIndex == hiddenLineAngleColumn.Index)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    INode node = CellStyleLookup2.GetNode(this, dataGridView, row);
                    if (ResultInspector.GetKind(node) == ConstantProvider.GetInt(31))
                    {
                        var binding = BindingUnwrapper.Unwrap(BindingResolver.Resolve((ILinesetNode)node));
                        value = dataGridView[e.ColumnIndex, row.Index].Value;
                        // Tooltips follow the same set, check, write-back order as captions and
                        // names.
                        TooltipSetter.Set(binding, ValueExtractor.Extract(value));
                        if (!ValidationCheck.IsApplied(this, TooltipWrapper.Get(binding), ValueExtractor.Extract(value)))
                        {
                            CellValueWriter.Write(dataGridView[e.ColumnIndex, row.Index], ErrorMessageBuilder.Build(this, TooltipWrapper.Get(binding)));
                        }
                    }
                }
            }
        }
    }
}
