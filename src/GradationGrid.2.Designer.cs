using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
  {
    private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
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
      else if (e.ColumnIndex == this.ApproveColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) != ConstantProvider.GetInt(31))
            continue;
          ItemEnableWriter.Set(ItemNameReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.RejectColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            RejectFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.HoldColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            HoldFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.ArchiveColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemOwnerReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.FlagColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemOwnerReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.PinColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            PinFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.MuteColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemDateReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.StarColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemDateReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.ShareColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ShareFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.ExportColumn2.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemCountReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.PrintColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemCountReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.NotifyColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemStatusReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.LockColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemStatusReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.TagColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemPathReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.CommentColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemPathReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.checkColumnA.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemSizeReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.ResolveColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemSizeReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.OwnerColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemOnWriter.Set(ItemFlagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.DueDateColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            ItemEnableWriter.Set(ItemFlagReader.Read(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node))), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.TitleColumn2.Index)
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
      else if (e.ColumnIndex == this.NameColumn.Index)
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
      else if (e.ColumnIndex == this.NoteColumn2.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = CellStyleLookup2.GetRowNode(this, grid, row);
          if (ResultInspector.Inspect(node) == ConstantProvider.GetInt(31))
            NoteFlagWriter.Set(SettingsResolver.Resolve(BindingResolver.Resolve((ILinesetNode) node)), Convert.ToBoolean(value));
        }
      }
      else if (e.ColumnIndex == this.DetailsColumn.Index)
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
