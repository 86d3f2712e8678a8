public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
  private void ApplyVisibleLineBrushEdit
  (
    object sender,
    System.Windows.Forms.DataGridViewCellEventArgs args
  )
  {
    var grid = (GridView)sender;
    // This reads the clicked cell's value once. The blend mode, visible, action, enabled and pick
    // branches push this one value to every selected row. The other branches overwrite it with
    // each row's own cell.
    var value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), CellIndexResolver.jhe(args)));
    // Each branch compares the clicked column with one column handle. Only the first match runs,
    // so at most one setting is changed per click.
    if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineBlendModeColumn))
    {
      foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
      {
        var node = CellStyleLookup2.kys(this, grid, row);
        // Rows whose node does not give this result are skipped. Only those that pass are cast to
        // ILinesetNode, so the casts below depend on this guard.
        if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
        {
          // Every selected lineset gets the same blend mode, converted from the clicked cell's
          // value.
          BlendModeSetter.mcm(BindingWrapper.lmn(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node))), (Pencil4_Spreadsheet_IF.Data.BlendMode)BlendModeReader.mck(value));
        }
      }
    }
    else
    {
      if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineBlendAmountColumn))
      {
        foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
        {
          var node = CellStyleLookup2.kys(this, grid, row);
          if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
          {
            var lineset = (ILinesetNode)(object)node;
            // This re-reads the value from the same column in this row, so each selected row keeps
            // its own entry rather than taking the clicked cell's value.
            value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
            // The value is written first and checked after, so an entry that fails the check is
            // still applied. The only sign of the failure is the message written into the cell.
            ValueSetter.mco(BindingWrapper.lmn(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value));
            // The check runs against the same binding the value was just written to, so the
            // message describes that setting's rule.
            if (!ValidationCheck.mcq(this, ValidationWrapper.lmr(BindingWrapper.lmn(cac.ljb(BindingResolver.liv(lineset)))), ValueExtractor.mci(value)))
            {
              // This replaces the cell's contents with the error text, so the user's typed entry
              // is no longer shown in that cell.
              CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, ValidationWrapper.lmr(BindingWrapper.lmn(cac.ljb(BindingResolver.liv(lineset))))));
            }
          }
        }
      }
      else
      {
        if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineColorColumn))
        {
          var colorIndex = ConstantProvider.GetInt(5);
          // This loop walks every row in gridRows, not just the selected ones, so the gradient is
          // applied to all qualifying rows in grid order whatever the selection is.
          foreach (var row in gridRows)
          {
            var node = CellStyleLookup2.kys(this, grid, row);
            if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
            {
              var blendSetting = BindingWrapper.lmn(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node)));
              var colors = gradientColors;
              // The current index is captured before colorIndex is advanced, so this row gets the
              // color at the index it was reached with. The next row starts from the advanced
              // value.
              var index = colorIndex;
              colorIndex = index + ConstantProvider.GetInt(0);
              // The color comes from gradientColors at the captured index, so the rows take colors
              // in the order they appear in gridRows.
              ColorSetter.mcs(blendSetting, ColorCellHandler.kzc(this, ColorAtIndex.leo(colors, index)));
            }
          }
        }
        else
        {
          if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineMapOnColumn))
          {
            foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
            {
              var node = CellStyleLookup2.kys(this, grid, row);
              if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
              {
                // The flag is converted from the clicked cell, so all selected rows take the same
                // visibility.
                VisibilitySetter.mcu(ValueWrapper2.lmt(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node))), BoolConverter.lyl(value));
              }
            }
          }
          else
          {
            if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineMapAmountColumn))
            {
              foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
              {
                var node = CellStyleLookup2.kys(this, grid, row);
                if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                {
                  var lineset = (ILinesetNode)(object)node;
                  // This re-reads the value per row, as in the name column, so a multi-row
                  // selection keeps each row's entry.
                  value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
                  // The value is applied before it is checked, and an invalid entry is reported
                  // only through the cell text.
                  OpacitySetter.mcw(ValueWrapper2.lmt(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value));
                  if (!ValidationCheck.mcq(this, TextWrapper.lmx(ValueWrapper2.lmt(cac.ljb(BindingResolver.liv(lineset)))), ValueExtractor.mci(value)))
                  {
                    CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, TextWrapper.lmx(ValueWrapper2.lmt(cac.ljb(BindingResolver.liv(lineset))))));
                  }
                }
              }
            }
            else
            {
              if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineMapButtonColumn))
              {
                foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                {
                  var node = CellStyleLookup2.kys(this, grid, row);
                  if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                  {
                    // The button value comes from the clicked cell and is passed to every selected
                    // row.
                    ButtonHandler.mda(ValueWrapper2.lmt(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node))), ButtonValueReader.mcy(value));
                  }
                }
              }
              else
              {
                if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineSizeColumn))
                {
                  foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                  {
                    var node = CellStyleLookup2.kys(this, grid, row);
                    if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                    {
                      var lineset = (ILinesetNode)(object)node;
                      // Each row's own cell is the source, so rows with different entries get
                      // different values.
                      value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
                      // The text is set on the binding itself rather than through a wrapper, and
                      // the check below uses the name wrapper of that same binding.
                      TextSetter.mhk(cac.ljb(BindingResolver.liv(lineset)), ValueExtractor.mci(value));
                      if (!ValidationCheck.mcq(this, NameWrapper.lnb(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value)))
                      {
                        CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, NameWrapper.lnb(cac.ljb(BindingResolver.liv(lineset)))));
                      }
                    }
                  }
                }
                else
                {
                  if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(enabledColumn))
                  {
                    foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                    {
                      var node = CellStyleLookup2.kys(this, grid, row);
                      if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                      {
                        // This uses the same setter as the visible column but on the lock wrapper,
                        // with one flag for all selected rows.
                        VisibilitySetter.mcu(LockWrapper.lnd(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node))), BoolConverter.lyl(value));
                      }
                    }
                  }
                  else
                  {
                    if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineSizeMapAmountColumn))
                    {
                      foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                      {
                        var node = CellStyleLookup2.kys(this, grid, row);
                        if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                        {
                          var lineset = (ILinesetNode)(object)node;
                          // This re-reads the value per row before writing it through the lock
                          // wrapper.
                          value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
                          // The value is written before the check, as in the other text columns,
                          // so a failing value stays applied.
                          OpacitySetter.mcw(LockWrapper.lnd(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value));
                          if (!ValidationCheck.mcq(this, TextWrapper.lmx(LockWrapper.lnd(cac.ljb(BindingResolver.liv(lineset)))), ValueExtractor.mci(value)))
                          {
                            CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, TextWrapper.lmx(LockWrapper.lnd(cac.ljb(BindingResolver.liv(lineset))))));
                          }
                        }
                      }
                    }
                    else
                    {
                      if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(pickColumn))
                      {
                        foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                        {
                          var node = CellStyleLookup2.kys(this, grid, row);
                          if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                          {
                            // The clicked cell's button value goes to the lock wrapper of each
                            // selected row.
                            ButtonHandler.mda(LockWrapper.lnd(cac.ljb(BindingResolver.liv((ILinesetNode)(object)node))), ButtonValueReader.mcy(value));
                          }
                        }
                      }
                      else
                      {
                        if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineStretchColumn))
                        {
                          foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                          {
                            var node = CellStyleLookup2.kys(this, grid, row);
                            if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                            {
                              var lineset = (ILinesetNode)(object)node;
                              // Each row supplies its own value for the caption.
                              value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
                              CaptionSetter.mhm(cac.ljb(BindingResolver.liv(lineset)), ValueExtractor.mci(value));
                              // The caption is validated after it is set, and a failure only
                              // rewrites the cell with the message.
                              if (!ValidationCheck.mcq(this, CaptionWrapper.lnf(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value)))
                              {
                                CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, CaptionWrapper.lnf(cac.ljb(BindingResolver.liv(lineset)))));
                              }
                            }
                          }
                        }
                        else
                        {
                          if (CellColumnResolver.lyb(args) == ColumnHandleProvider.jsy(visibleLineAngleColumn))
                          {
                            foreach (System.Windows.Forms.DataGridViewRow row in GridSelectionSource.kyq(grid))
                            {
                              var node = CellStyleLookup2.kys(this, grid, row);
                              if (ResultInspector.gxs(node) == ConstantProvider.GetInt(31))
                              {
                                var lineset = (ILinesetNode)(object)node;
                                // Each row supplies its own value for the tooltip.
                                value = CellValueReader.lyd(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)));
                                TooltipSetter.mho(cac.ljb(BindingResolver.liv(lineset)), ValueExtractor.mci(value));
                                // The tooltip is validated after it is set, and a failure rewrites
                                // only this row's cell.
                                if (!ValidationCheck.mcq(this, TooltipWrapper.lnh(cac.ljb(BindingResolver.liv(lineset))), ValueExtractor.mci(value)))
                                {
                                  CellValueWriter.jqw(CellAccessor.lxn(grid, CellColumnResolver.lyb(args), ColumnHandleProvider.jsy(row)), ErrorMessageBuilder.llv(this, TooltipWrapper.lnh(cac.ljb(BindingResolver.liv(lineset)))));
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
}
