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
    // This reads the edited cell's value once. The blend mode, map switch, map button, size map
    // switch and size map button branches push this one value to every selected row. The other
    // branches overwrite it with each row's own cell.
    var value = grid[args.ColumnIndex, args.RowIndex].Value;
    // Each branch compares the edited column with one column's index. Only the first match runs,
    // so at most one setting is changed per edit.
    if (args.ColumnIndex == visibleLineBlendModeColumn.Index)
    {
      foreach (System.Windows.Forms.DataGridViewRow row in grid.SelectedRows)
      {
        var node = GetRowItem(grid, row);
        // Rows whose node is not of the line set type are skipped. Only those that pass are cast to
        // ILinesetNode, so the casts below depend on this guard.
        if (node.NType == ConstantProvider.GetInt(31))
        {
          // Every selected line set gets the same blend mode, converted from the edited cell's value.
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
          // its own entry rather than taking the edited cell's value.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is written first and checked after, so an entry the setter changes is still
          // stored. The only sign of the change is the stored value written into the cell.
          lineset.Lineset.VisibleLineBrushSetting.Blend.Amount = Convert.ToDouble(value);
          // The check reads back the same setting the value was just written to.
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Blend.Amount, Convert.ToDouble(value)))
          {
            // This replaces the cell's contents with the stored value, formatted, so the user's typed
            // entry is no longer shown in that cell.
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
          // The flag is converted from the edited cell, so all selected rows take the same
          // map switch state.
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
          // This re-reads the value per row, as in the blend amount column, so a multi-row
          // selection keeps each row's entry.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is applied before it is checked, and a changed entry shows only in the
          // cell text.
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
          // The map button value comes from the edited cell and is passed to every selected row.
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
          // The size is set on the brush setting itself, not on its Blend or Map, and the check
          // below reads it back from the same setting.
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
          // Like the map switch column, but on the size map, with one flag for all selected rows.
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
          // This re-reads the value per row before writing it to the size map.
          value = grid[args.ColumnIndex, row.Index].Value;
          // The value is written before the check, as in the other number columns, so a value the
          // setter changes stays stored.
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
          // The edited cell's button value goes to the size map of each selected row.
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
          // Each row supplies its own value for the stretch.
          value = grid[args.ColumnIndex, row.Index].Value;
          lineset.Lineset.VisibleLineBrushSetting.Stretch = Convert.ToDouble(value);
          // The stretch is checked after it is set, and a mismatch only rewrites the cell with the
          // stored value.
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
          // Each row supplies its own value for the angle.
          value = grid[args.ColumnIndex, row.Index].Value;
          lineset.Lineset.VisibleLineBrushSetting.Angle = Convert.ToDouble(value);
          // The angle is checked after it is set, and a mismatch rewrites only this row's cell.
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineBrushSetting.Angle, Convert.ToDouble(value)))
          {
            grid[args.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineBrushSetting.Angle);
          }
        }
      }
    }
  }
}
