/*
 * Sorts the two tree grids, lineGrid and gridView, by a clicked column, expands and collapses
 * their page-node trees, opens the current item in an editor, and re-syncs lineGrid after its
 * selection or sort changes. Sorting shares state across calls: sortColumn and its header glyph
 * decide the next direction, and the zone fields selectedIndex, savedOffset and sortDirection are
 * updated after each sort. After a user sort, the rows collection is reselected and then emptied.
 * Bulk selection changes are wrapped in IsSelecting set to true and then back to false. After
 * sorting or collapsing, the current row is put back on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    private void SortByColumn(GridView grid, int columnIndex, bool reapply)
    {
        // Pending edits are committed before any rows are reordered.
        grid.EndEdit();
        if (columnIndex < 0 || columnIndex >= grid.Columns.Count)
        {
            return;
        }

        // Columns that resolve to kind 12 or 11 are not sortable, so the click is ignored and no
        // sort state changes.
        int columnKind = ResolveColumnKind(grid, 0, columnIndex);
        if (columnKind == 12 || columnKind == 11)
        {
            return;
        }

        clickedColumn = columnIndex;
        DataGridViewColumn column = grid.Columns[columnIndex];
        // Clicks cycle in three steps. An ascending-first column goes ascending, then descending,
        // and on the third click its glyph is cleared and the grid sorts ascending by the order
        // column. That column is lineOrderColumn when SelectedIndex is 3 and materialOrderColumn
        // otherwise. Other columns go descending, then ascending, then back to the order column.
        bool ascendingFirst = IsAscendingFirstColumn(columnIndex);
        ListSortDirection direction;
        if (sortColumn != null)
        {
            if (ascendingFirst)
            {
                if (sortColumn == column && sortColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else if (sortColumn == column && sortColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending)
                {
                    direction = ListSortDirection.Ascending;
                    sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    column = columnIndexSource.SelectedIndex == 3 ? lineOrderColumn : materialOrderColumn;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else if (sortColumn == column && sortColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending)
            {
                direction = ListSortDirection.Ascending;
            }
            else if (sortColumn == column && sortColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                direction = ListSortDirection.Ascending;
                sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                column = columnIndexSource.SelectedIndex == 3 ? lineOrderColumn : materialOrderColumn;
            }
            else
            {
                direction = ListSortDirection.Descending;
                sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
        }
        else
        {
            // With no earlier sort, the column takes its starting direction and no old glyph needs
            // clearing.
            direction = ascendingFirst ? ListSortDirection.Ascending : ListSortDirection.Descending;
        }

        // Programmatic mode lets Sort take this column while header clicks don't sort on their
        // own.
        column.SortMode = DataGridViewColumnSortMode.Programmatic;

        // Reapplying keeps the grid's current order instead of toggling it. For an ascending-first
        // column, any SortOrder other than Ascending, None included, gives Descending. For other
        // columns, anything but Descending gives Ascending.
        if (reapply)
        {
            if (ascendingFirst)
            {
                direction = grid.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            }
            else
            {
                direction = grid.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            // When reapplying, the column is the grid's own sorted column, which the callers pass:
            // sortColumn may be the other grid's.
            column = grid.Columns[columnIndex];
        }

        grid.Sort(column, direction);

        // After a user sort, the rows in the rows collection are reselected with both grids
        // flagged IsSelecting. The collection is then cleared, so the next sort starts empty. The
        // selection count is refreshed for whichever grid is visible.
        if (!reapply)
        {
            lineGrid.IsSelecting = true;
            gridView.IsSelecting = true;
            grid.ClearSelection();
            foreach (DataGridViewRow row in rows)
            {
                row.Selected = true;
            }
            lineGrid.IsSelecting = false;
            gridView.IsSelecting = false;
            rows.Clear();
            if (gridView.Visible)
            {
                UpdateMaterialSelectionCount();
            }
            else
            {
                UpdateLineSelectionCounts();
            }
        }

        // The glyph shows the final direction on the column actually sorted, which may be the
        // order column on a reset click.
        column.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;

        // sortColumn is remembered so the next click can compare against it. For zone columns, the
        // scroll offset and glyph direction are saved as well.
        sortColumn = column;
        selectedIndex = sortColumn.Index;
        if (IsZoneColumn(sortColumn.Index))
        {
            selectedIndex = sortColumn.Index;
            savedOffset = ScrollOffset;
            sortDirection = sortColumn.HeaderCell.SortGlyphDirection;
        }

        // Only after a user sort is this lineGrid column resized to fit its new contents.
        if (!reapply)
        {
            lineGrid.AutoResizeColumn(lineGrid.Columns[EncodedStringTable.GetString(6149)].Index);
        }
    }

    private void OnSortRequested(GridView grid, int columnIndex, bool reapply)
    {
        SortByColumn(grid, columnIndex, reapply);
    }

    private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Only clicks whose button matches the configured value move the current index. Layout is
        // suspended during the move, and the grid is repainted afterwards.
        if ((int)e.Button == ConstantProvider.GetInt(104))
        {
            GridView grid = (GridView)sender;
            grid.Parent.SuspendLayout();
            grid.SetCurrentIndex(e.RowIndex);
            grid.Parent.ResumeLayout();
            grid.Invalidate();
            // An open gradation editor is refreshed so it follows the new current row.
            if (activeEditor != null && activeEditor.IsShown)
            {
                UpdateGradationEditor();
            }
        }
    }

    /// <summary>
    /// Depth-first: each collapsed node that has children is expanded before its children are
    /// visited, so the whole subtree ends up open.
    /// </summary>
    private void ExpandAll(PageNode node)
    {
        if (!node.IsExpanded() && node.HasChildren)
        {
            node.Expand();
        }

        foreach (ItemBase child in node.GetNodes())
        {
            ExpandAll((PageNode)child);
        }
    }

    private void CollapseAll(PageNode node)
    {
        // A collapsed node is opened first, its descendants are then collapsed bottom-up, and the
        // node itself is collapsed last, so every level of the subtree ends up collapsed.
        if (!node.IsExpanded() && node.HasChildren)
        {
            node.Expand();
        }

        foreach (ItemBase child in node.GetNodes())
        {
            CollapseAll((PageNode)child);
        }

        if (node.IsExpanded() && node.HasChildren)
        {
            node.Collapse();
        }
    }

    private void OpenCurrentItem_Click(object sender, EventArgs e)
    {
        GridView grid = GetPageGrid(columnIndexSource.SelectedIndex);
        if (grid.CurrentRow != null)
        {
            INode item = GetRowItem(grid, grid.CurrentRow);
            if (item != null)
            {
                // Kind 3 opens the material editor and kinds 4 and 5 open the effect window. Every
                // other kind does nothing.
                int kind = item.NType;
                if (kind == 3)
                {
                    sheet.MaterialEditor.ShowMaterial((IMtlNode)item);
                }
                else if (kind == 4 || kind == 5)
                {
                    sheet.EffectWindow.ShowEffectFor(item);
                }
            }
        }
    }

    private void CollapseSelectionToParents()
    {
        ItemMatcher matcher = new ItemMatcher();
        matcher.Owner = GetPageGrid(columnIndexSource.SelectedIndex);
        List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
        matcher.Owner.IsSelecting = true;
        List<PageNode> nodes = new List<PageNode>();

        foreach (DataGridViewRow row in matcher.Owner.SelectedRows)
        {
            selectedRows.Add(row);
        }

        // Selected rows are handled in display order, top to bottom.
        selectedRows = selectedRows.OrderBy(row => row.Index).ToList();
        foreach (DataGridViewRow row in selectedRows)
        {
            // Rows whose Index is negative at this point are skipped.
            if (row.Index >= 0)
            {
                PageNode node = matcher.Owner.AsGridRow(row);
                INode item = GetRowItem(matcher.Owner, row);
                if (item != null)
                {
                    // Items of kind 3 or 2 stand for their parent, so siblings can add the same
                    // parent to nodes more than once.
                    if (item.NType == 3 || item.NType == 2)
                    {
                        node = node.GetParentNode();
                    }
                    if (node.HasChildren && node.IsExpanded())
                    {
                        CollapseAll(node);
                    }
                    nodes.Add(node);
                }
            }
        }

        // The current row moves to the first collected node that is the current row or that row's
        // parent. The check runs only when a current row exists, because the matcher reads it.
        matcher.Filter = matcher.IsCurrentRowOrParent;
        if (matcher.Owner.CurrentRow != null)
        {
            foreach (PageNode node in nodes)
            {
                if (matcher.Filter(node))
                {
                    matcher.Owner.SetCurrentRow(node);
                    break;
                }
            }
        }

        // The current row is captured after that move so it can be restored, since rebuilding the
        // selection below may change it.
        DataGridViewRow currentRow = matcher.Owner.CurrentRow;
        matcher.Owner.ClearSelection();
        for (int i = 0; i < nodes.Count; i++)
        {
            // Nodes with a negative Index are not reselected.
            if (nodes[i].Index >= 0)
            {
                nodes[i].Selected = true;
            }
        }
        matcher.Owner.SetCurrentRow(currentRow);
        matcher.Owner.IsSelecting = false;
    }

    /// <summary>
    /// The closure of CollapseSelectionToParents' match: a node matches when it is the current row or
    /// its parent.
    /// </summary>
    private sealed class ItemMatcher
    {
        public GridView Owner;
        public Func<PageNode, bool> Filter;

        /// <summary>
        /// Owner.CurrentRow must be non-null here, because its parent is looked up.
        /// </summary>
        public bool IsCurrentRowOrParent(PageNode node) => node == Owner.CurrentRow || node == Owner.AsGridRow(Owner.CurrentRow).GetParentNode();
    }

    private void SecondaryGrid_SelectionChanged(object sender, EventArgs e)
    {
        // The handler always works on lineGrid, whatever the sender is. DoEvents lets pending
        // messages finish before the current row is read.
        GridView grid = lineGrid;
        grid.EndEdit();
        grid.Parent.SuspendLayout();
        Application.DoEvents();
        // When the masked modifier keys are up, the tree state is saved and a click is simulated 2
        // pixels inside the current row's first cell. For a cell at (0, 40), the click lands at
        // (2, 42).
        if (((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) == 0)
        {
            SaveLineTreeStateForReload();
            if (grid.CurrentRow != null)
            {
                Rectangle cellRect = grid.GetCellDisplayRectangle(0, grid.CurrentRow.Index, false);
                Point location = new Point(cellRect.X + 2, cellRect.Y + 2);
                grid.SimulateMouseClick(location);
            }
        }
        grid.Parent.ResumeLayout();
        grid.Invalidate();
        Invalidate();
    }

    private void ExpandSelection()
    {
        GridView grid = GetPageGrid(columnIndexSource.SelectedIndex);
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            PageNode node = grid.AsGridRow(row);
            // For a leaf under an expanded parent, the parent's children at or below this row's
            // index are expanded, that is, the row and the siblings after it. The continue skips
            // the plain ExpandAll on the leaf.
            if (!node.HasChildren && node.GetParentNode().IsExpanded())
            {
                node = node.GetParentNode();
                foreach (ItemBase child in node.GetNodes())
                {
                    PageNode childNode = (PageNode)child;
                    if (childNode.Index >= row.Index)
                    {
                        ExpandAll(childNode);
                    }
                }
                continue;
            }
            ExpandAll(node);
        }
    }

    private void SecondaryGrid_Sorted(object sender, EventArgs e)
    {
        GridView grid = lineGrid;
        grid.EndEdit();
        grid.Parent.SuspendLayout();
        Application.DoEvents();
        // The selection and current row are snapshotted before the simulated clicks, which can
        // change both. A click on the current row's first cell is simulated once for each selected
        // row.
        List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
        DataGridViewRow currentRow = grid.CurrentRow;
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            selectedRows.Add(row);
            if (grid.CurrentRow != null)
            {
                Rectangle cellRect = grid.GetCellDisplayRectangle(0, grid.CurrentRow.Index, false);
                Point location = new Point(cellRect.X + 2, cellRect.Y + 2);
                grid.SimulateMouseClick(location);
            }
        }

        if (((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) == 0)
        {
            SaveLineTreeStateForReload();
        }

        // The snapshot is restored under IsSelecting: the saved rows are reselected and the saved
        // current row is set back.
        grid.IsSelecting = true;
        grid.ClearSelection();
        foreach (DataGridViewRow row in selectedRows)
        {
            row.Selected = true;
        }
        grid.SetCurrentRow(currentRow);
        grid.IsSelecting = false;
        grid.Parent.ResumeLayout();
        grid.Invalidate();
        Invalidate();
    }
}
