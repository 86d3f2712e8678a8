using System;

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
    var value = grid[args.ColumnIndex, args.RowIndex].Value;
    // Each branch compares the clicked column with one column handle. Only the first match runs,
    // so at most one setting is changed per click.
    if (args.ColumnIndex == visibleLineBlendModeColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        // Rows whose node does not give this result are skipped. Only those that pass are cast to
        // ILinesetNode, so the casts below depend on this guard.
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // Every selected lineset gets the same blend mode, converted from the clicked cell's
          // value.
          ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.Blend.BMode = (Pencil4_Spreadsheet_IF.Data.BlendMode)Convert.ToInt32(value);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineBlendAmountColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // This re-reads the value from the same column in this row, so each selected row keeps
          // its own entry rather than taking the clicked cell's value.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is written first and checked after, so an entry that fails the check is
          // still applied. The only sign of the failure is the message written into the cell.
          lineset.Lineset.VisibleLineBrushSetting.Blend.Amount = Convert.ToDouble(value);
          // The check runs against the same binding the value was just written to, so the
          // message describes that setting's rule.
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Blend.Amount, Convert.ToDouble(value)))
          {
            // This replaces the cell's contents with the error text, so the user's typed entry
            // is no longer shown in that cell.
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Blend.Amount);
          }
        }
      }
    }
    else if (args.ColumnIndex == visibleLineColorColumn.Index)
    {
      var colorIndex = ConstantProvider.GetInt(5);
      // This loop walks every row in gridRows, not just the selected ones, so the gradient is
      // applied to all qualifying rows in grid order whatever the selection is.
      foreach (var row in gridRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var blendSetting = ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.Blend;
          // The current index is captured before colorIndex is advanced, so this row gets the
          // color at the index it was reached with. The next row starts from the advanced
          // value.
          var index = colorIndex;
          colorIndex = index + ConstantProvider.GetInt(0);
          // The color comes from gradientColors at the captured index, so the rows take colors
          // in the order they appear in gridRows.
          blendSetting.Color = ToStoredColor(gradientColors[index]);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineMapOnColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // The flag is converted from the clicked cell, so all selected rows take the same
          // visibility.
          ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.Map.On = System.Convert.ToBoolean(value);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineMapAmountColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // This re-reads the value per row, as in the name column, so a multi-row
          // selection keeps each row's entry.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is applied before it is checked, and an invalid entry is reported
          // only through the cell text.
          lineset.Lineset.VisibleLineBrushSetting.Map.Amount = Convert.ToDouble(value);
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Map.Amount, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Map.Amount);
          }
        }
      }
    }
    else if (args.ColumnIndex == visibleLineMapButtonColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // The button value comes from the clicked cell and is passed to every selected
          // row.
          ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.Map.Text = Convert.ToString(value);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineSizeColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // Each row's own cell is the source, so rows with different entries get
          // different values.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The text is set on the binding itself rather than through a wrapper, and
          // the check below uses the name wrapper of that same binding.
          lineset.Lineset.VisibleLineBrushSetting.Size = Convert.ToDouble(value);
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Size, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Size);
          }
        }
      }
    }
    else if (args.ColumnIndex == enabledColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // This uses the same setter as the visible column but on the lock wrapper,
          // with one flag for all selected rows.
          ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.SizeMap.On = System.Convert.ToBoolean(value);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineSizeMapAmountColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // This re-reads the value per row before writing it through the lock
          // wrapper.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is written before the check, as in the other text columns,
          // so a failing value stays applied.
          lineset.Lineset.VisibleLineBrushSetting.SizeMap.Amount = Convert.ToDouble(value);
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.SizeMap.Amount, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.SizeMap.Amount);
          }
        }
      }
    }
    else if (args.ColumnIndex == pickColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // The clicked cell's button value goes to the lock wrapper of each
          // selected row.
          ((ILinesetNode)node).Lineset.VisibleLineBrushSetting.SizeMap.Text = Convert.ToString(value);
        }
      }
    }
    else if (args.ColumnIndex == visibleLineStretchColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // Each row supplies its own value for the caption.
          value = grid[args.ColumnIndex, row.Index].Value;
          lineset.Lineset.VisibleLineBrushSetting.Stretch = Convert.ToDouble(value);
          // The caption is validated after it is set, and a failure only
          // rewrites the cell with the message.
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Stretch, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Stretch);
          }
        }
      }
    }
    else if (args.ColumnIndex == visibleLineAngleColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        if (node.NType == ConstantProvider.GetInt(31))
        {
          var lineset = (ILinesetNode)node;
          // Each row supplies its own value for the tooltip.
          value = grid[args.ColumnIndex, row.Index].Value;
          lineset.Lineset.VisibleLineBrushSetting.Angle = Convert.ToDouble(value);
          // The tooltip is validated after it is set, and a failure rewrites
          // only this row's cell.
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Angle, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Angle);
          }
        }
      }
    }
  }
}
