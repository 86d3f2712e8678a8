using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
  {
    private void ApplyVisibleLineEdgeDetectionEdit(object sender, DataGridViewCellEventArgs e)
    {
      var grid = (GridView) sender;
      object value = grid[e.ColumnIndex, e.RowIndex].Value;
      if (e.ColumnIndex == this.SelectColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) != ConstantProvider.GetInt(31))
            continue;
          ItemOnWriter.Set(ItemNameReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) != ConstantProvider.GetInt(31))
            continue;
          ItemEnableWriter.Set(ItemNameReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineOpenEdgeColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            RejectFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineGroupColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            HoldFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleObjectOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemOwnerReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleObjectIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemOwnerReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleObjectOpenEdgeColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            PinFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleIntersectionOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemDateReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleIntersectionIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemDateReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeSelfIntersectionColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ShareFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleSmoothingGroupBoundaryOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemCountReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleSmoothingGroupBoundaryIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemCountReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleMtlIdBoundaryOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemStatusReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleMtlIdBoundaryIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemStatusReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleSelectedEdgeOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemPathReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleSelectedEdgeIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemPathReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleNormalAngleOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemSizeReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleNormalAngleIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemSizeReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleWireframeOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemFlagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleWireframeIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemFlagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeMaxColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) != ConstantProvider.GetInt(31))
            continue;
          ILinesetNode lineset = (ILinesetNode) node;
          TitleTextWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve(lineset)), ValueExtractor.Extract(value));
          if (!ValidationCheck.IsValid(this, ItemTagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value)))
            grid[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ItemTagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve(lineset))));
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeMinColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) != ConstantProvider.GetInt(31))
            continue;
          ILinesetNode lineset = (ILinesetNode) node;
          NameTextWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve(lineset)), ValueExtractor.Extract(value));
          if (!ValidationCheck.IsValid(this, ItemTitleReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve(lineset))), ValueExtractor.Extract(value)))
            grid[e.ColumnIndex, row.Index].Value = ErrorMessageBuilder.Build(this, ItemTitleReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve(lineset))));
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeDetectionOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            NoteFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeDetectionOnSecondaryColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            DetailsFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
    }
  }
