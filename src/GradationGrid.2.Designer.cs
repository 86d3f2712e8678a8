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
          INode node = GetRowItem(grid, row);
          if (node.NType != ConstantProvider.GetInt(31))
            continue;
          ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Outline.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType != ConstantProvider.GetInt(31))
            continue;
          ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Outline.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineOpenEdgeColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.OutlineOpenEdge = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleOutlineGroupColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.OutlineGroup = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleObjectOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Object.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleObjectIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Object.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleObjectOpenEdgeColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.ObjectOpenEdge = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleIntersectionOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Intersection.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleIntersectionIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Intersection.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeSelfIntersectionColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.EdgeSelfIsect = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleSmoothingGroupBoundaryOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.SmoothingGroupBoundary.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleSmoothingGroupBoundaryIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.SmoothingGroupBoundary.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleMtlIdBoundaryOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.MtlIDBoundary.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleMtlIdBoundaryIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.MtlIDBoundary.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleSelectedEdgeOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.SelectedEdge.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleSelectedEdgeIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.SelectedEdge.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleNormalAngleOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.NormalAngle.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleNormalAngleIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.NormalAngle.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleWireframeOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Wireframe.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleWireframeIndividualColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.Wireframe.Individual = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeMaxColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType != ConstantProvider.GetInt(31))
            continue;
          ILinesetNode lineset = (ILinesetNode) node;
          lineset.Lineset.VisibleLineEdgeDetection.Max = Convert.ToDouble(value);
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineEdgeDetection.Max, Convert.ToDouble(value)))
            grid[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineEdgeDetection.Max);
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeMinColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType != ConstantProvider.GetInt(31))
            continue;
          ILinesetNode lineset = (ILinesetNode) node;
          lineset.Lineset.VisibleLineEdgeDetection.Min = Convert.ToDouble(value);
          if (!AreApproximatelyEqual(lineset.Lineset.VisibleLineEdgeDetection.Min, Convert.ToDouble(value)))
            grid[e.ColumnIndex, row.Index].Value = FormatDouble(lineset.Lineset.VisibleLineEdgeDetection.Min);
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeDetectionOnColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.On = Convert.ToBoolean(value);
        }
      }
      else if (e.ColumnIndex == this.visibleEdgeDetectionOnSecondaryColumn.Index)
      {
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
          INode node = GetRowItem(grid, row);
          if (node.NType == ConstantProvider.GetInt(31))
            ((ILinesetNode) node).Lineset.VisibleLineEdgeDetection.OnSecondary = Convert.ToBoolean(value);
        }
      }
    }
  }
