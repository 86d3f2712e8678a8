/*
 * Handles input, layout and paging for the control's two grids, gridView and lineGrid. Most key,
 * mouse, scroll and resize handlers just end an edit, repaint or move a grid, and the page buttons
 * pass through to ScrollLeft and ScrollRight. ShowPage maps a page number to a window of pageSize
 * zone slots. It shows or hides the per-slot column groups, renumbers the label headers and fills
 * each zone-bearing row from that node's zone list. RefreshPageRows repeats only the label-cell
 * part of that fill. OnRemoveRowsClick and OnGridKeyDown raise a grid's IsSelecting flag around
 * programmatic selection changes and lower it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Nothing is deleted here. The current cell is recoloured, then moved to the tree column of
    /// the current row, and the multi-row selection is put back, because moving the current cell
    /// can change the selection.
    /// </summary>
    private void OnRemoveRowsClick(object sender, EventArgs e)
    {
        // One selected index chooses both the page grid and which tree column the current cell
        // moves to.
        int gridIndex = columnIndexSource.SelectedIndex;
        GridView grid = GetPageGrid(gridIndex);
        int columnIndex = gridIndex == ConstantProvider.GetInt(3)
            ? lineTreeColumn.Index
            : materialTreeColumn.Index;
        // The rows are copied into a separate list before CurrentCell changes, because
        // grid.SelectedRows is a live collection that changes along with the selection.
        List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
        // With no current row there is no cell to move, so the handler changes nothing.
        if (grid.CurrentRow != null)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                selectedRows.Add(row);
            }
            // IsSelecting stays raised while the selection is rebuilt, and it is lowered only
            // after every saved row is selected again.
            grid.IsSelecting = true;
            grid.SetInputLocked(true);
            // The outgoing current cell gets its colour before focus leaves it. The four constants
            // are alpha, red, green and blue, in that order.
            grid.CurrentCell.Style.ForeColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
            grid.CurrentCell = grid.CurrentRow.Cells[columnIndex];
            foreach (DataGridViewRow row in selectedRows)
            {
                row.Selected = true;
            }
            grid.IsSelecting = false;
        }
    }

    /// <summary>
    /// The cast to GridView must succeed: if the sender is any other type, EndEdit is called on
    /// null and throws.
    /// </summary>
    private void OnScrolled(object sender, ScrollEventArgs e)
    {
        (sender as GridView).EndEdit();
    }

    private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        // Bottom is Y plus Height, so each call moves lineGrid down by its own height. For
        // example, Y 10 with Height 50 becomes Y 60.
        Rectangle bounds = lineGrid.Bounds;
        bounds.Y = lineGrid.Bottom;
        lineGrid.Bounds = bounds;
    }

    private void OnGridResized(object sender, EventArgs e)
    {
        // This is the same downward shift as on a column width change, and the grid is then
        // repainted at its new place.
        Rectangle bounds = lineGrid.Bounds;
        bounds.Y = lineGrid.Bottom;
        lineGrid.Bounds = bounds;
        lineGrid.Refresh();
    }

    private void OnClearClick(object sender, EventArgs e)
    {
        gridView.Refresh();
    }

    /// <summary>
    /// Every key on the control this handler is attached to is suppressed, so no KeyPress or
    /// character input follows.
    /// </summary>
    private void OnKeyDownPreview(object sender, KeyEventArgs e)
    {
        e.SuppressKeyPress = true;
    }

    public void ClearState()
    {
    }

    public void RefreshState()
    {
    }

    /// <summary>
    /// The next and next-page buttons both forward the same sender and arguments to ScrollRight.
    /// </summary>
    private void OnNextClick(object sender, EventArgs e)
    {
        ScrollRight(sender, e);
    }

    private void OnPreviousClick(object sender, EventArgs e)
    {
        ScrollLeft(sender, e);
    }

    private void OnMouseDownGrids(object sender, MouseEventArgs e)
    {
        // Update paints any area already invalidated on both grids now, before the mouse action
        // goes on.
        gridView.Update();
        lineGrid.Update();
    }

    private void OnMouseUpGrid(object sender, MouseEventArgs e)
    {
        lineGrid.EndEdit();
    }

    private void OnPreviousPageClick(object sender, EventArgs e)
    {
        ScrollLeft(sender, e);
    }

    private void OnNextPageClick(object sender, EventArgs e)
    {
        ScrollRight(sender, e);
    }

    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        GridView grid = (GridView)sender;
        // These two key codes are marked handled and suppressed, so the grid's own handling and
        // any character input are skipped.
        if ((int)e.KeyCode == ConstantProvider.GetInt(10) || (int)e.KeyCode == ConstantProvider.GetInt(57))
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
        if (e.Control)
        {
            Keys key = e.KeyCode;
            // This Ctrl combination selects every row of the grid that raised the event.
            if ((int)key == ConstantProvider.GetInt(174))
            {
                // EndEdit returns true only when the edit was committed, and only then is the grid
                // repainted.
                if (grid.EndEdit())
                {
                    grid.Update();
                }
                // The flag is set on whichever grid has focus, while the rows selected below
                // belong to the sender.
                if (gridView.Focused)
                {
                    gridView.IsSelecting = true;
                }
                else
                {
                    lineGrid.IsSelecting = true;
                }
                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Selected = true;
                }
                // Row 0 is deselected while IsSelecting is raised and selected again after it is
                // lowered. That way the last selection change happens with the flag down.
                if (gridView.Focused && gridView.Rows.Count > 0)
                {
                    gridView.Rows[0].Selected = false;
                }
                if (lineGrid.Focused && lineGrid.Rows.Count > 0)
                {
                    lineGrid.Rows[0].Selected = false;
                }
                if (gridView.Focused)
                {
                    gridView.IsSelecting = false;
                    if (gridView.Rows.Count > 0)
                    {
                        gridView.Rows[0].Selected = true;
                    }
                }
                else
                {
                    lineGrid.IsSelecting = false;
                    if (lineGrid.Rows.Count > 0)
                    {
                        lineGrid.Rows[0].Selected = true;
                    }
                }
            }
            else if ((int)key == ConstantProvider.GetInt(27))
            {
                // This other Ctrl combination commits any edit and then refreshes the colour
                // picker.
                if (grid.EndEdit())
                {
                    grid.Update();
                }
                UpdateColorPicker();
            }
        }
        // This test runs whether or not Control is held. Either the plain key or Shift with the
        // second key opens the sender's cell context menu.
        if ((int)e.KeyCode == ConstantProvider.GetInt(175)
            || (e.Shift && (int)e.KeyCode == ConstantProvider.GetInt(176)))
        {
            ShowCellContextMenu(grid);
        }
    }

    private void OnGridMouseMove(object sender, MouseEventArgs e)
    {
    }

    private void ShowPage(int page)
    {
        // On any other tab, neither the columns nor the cells change.
        if (TabHost.SelectedTab == zoneColorTab || TabHost.SelectedTab == zoneListTab)
        {
            int visibleCount = pageSize;
            // The count is cut only when ZoneMax ends inside this page. For example, with pageSize
            // 8 and ZoneMax 20, page 2 gives 20 minus 16, so 4 columns show. With ZoneMax 24, page
            // 2 ends exactly at the page edge, so all 8 columns show.
            if (GetMtlManager().ZoneMax > page * pageSize
                && GetMtlManager().ZoneMax < (page + 1) * pageSize)
            {
                visibleCount = GetMtlManager().ZoneMax - page * pageSize;
            }
            for (int column = 0; column < pageSize; column++)
            {
                if (column < visibleCount)
                {
                    labelColumns[column].Visible = true;
                    // Label columns are shown on both zone tabs. The other six groups are only
                    // switched on the list tab, and the colour tab leaves them as they were.
                    if (TabHost.SelectedTab != zoneListTab)
                    {
                        continue;
                    }
                    detailColumns[column].Visible = true;
                    amountColumns[column].Visible = true;
                    dropdownColumns[column].Visible = true;
                    noteColumns[column].Visible = true;
                    checkColumns[column].Visible = true;
                    zoneMapAmountColumns[column].Visible = true;
                    buttonColumns[column].Visible = true;
                    continue;
                }
                labelColumns[column].Visible = false;
                if (TabHost.SelectedTab == zoneListTab)
                {
                    detailColumns[column].Visible = false;
                    amountColumns[column].Visible = false;
                    dropdownColumns[column].Visible = false;
                    noteColumns[column].Visible = false;
                    checkColumns[column].Visible = false;
                    zoneMapAmountColumns[column].Visible = false;
                    buttonColumns[column].Visible = false;
                }
            }
            for (int column = 0; column < pageSize; column++)
            {
                string format = ResourceLookup.GetText(EncodedStringTable.GetString(6175));
                // Headers keep counting across pages and start at 1. For example, pageSize 8, page
                // 2 and column 0 give 17.
                int number = pageSize * page + column + 1;
                labelColumns[column].HeaderText = string.Concat(format, number.ToString());
            }
            // The page's values are the sheet's own writes, as while RebuildGrid fills the rows.
            bool loading = gridView.GetIsLoading();
            // The earlier flag value is put back at the end instead of false, so a call made
            // during a wider load keeps that load's flag set.
            gridView.SetIsLoading(true);
            foreach (DataGridViewRow row in gridView.Rows)
            {
                INode node = GetRowItem(gridView, row);
                // Only rows whose node is of this kind carry zones; every other row, and a row
                // without a node, keeps its cells as they were.
                if (node == null || node.NType != ConstantProvider.GetInt(3))
                {
                    continue;
                }
                List<IZone> zones = ((IMtlNode)node).MtlBasic.ZoneList.ZoneList;
                for (int column = 0; column < pageSize; column++)
                {
                    // The slot index points into this node's own zone list, which can be shorter
                    // than ZoneMax. Slots past its end are blanked below.
                    if (pageSize * page + column < zones.Count)
                    {
                        IZone zone = zones[pageSize * page + column];

                        DataGridViewTextBoxCell labelCell = (DataGridViewTextBoxCell)row.Cells[labelColumns[column].Index];
                        // The label cell shows no value. Its Tag carries the blend colour together
                        // with the indexes of this slot's check and button columns.
                        labelCell.Tag = new ColorMarker(zone.Blend.Color, checkColumns[column].Index, buttonColumns[column].Index);
                        labelCell.ReadOnly = false;

                        DataGridViewTextBoxCell amountCell = (DataGridViewTextBoxCell)row.Cells[amountColumns[column].Index];
                        amountCell.Value = zone.ID;
                        amountCell.ReadOnly = false;

                        DataGridViewComboBoxCell dropdownCell = (DataGridViewComboBoxCell)row.Cells[dropdownColumns[column].Index];
                        // The blend mode number is used as a row position in the dropdown's data
                        // source, and column 1 of that row gives the text shown. The source rows
                        // must therefore be in mode order.
                        dropdownCell.Value = (((IListSource)dropdownColumns[column].DataSource).GetList()[(int)zone.Blend.BMode] as DataRowView).Row[1].ToString();
                        dropdownCell.ReadOnly = false;

                        DataGridViewTextBoxCell noteCell = (DataGridViewTextBoxCell)row.Cells[noteColumns[column].Index];
                        noteCell.Value = FormatDouble(zone.Blend.Amount);
                        noteCell.ReadOnly = false;

                        DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)row.Cells[checkColumns[column].Index];
                        checkCell.Value = zone.Map.On;
                        checkCell.ReadOnly = false;

                        DataGridViewTextBoxCell textCell = (DataGridViewTextBoxCell)row.Cells[zoneMapAmountColumns[column].Index];
                        textCell.Value = FormatDouble(zone.Map.Amount);
                        textCell.ReadOnly = false;

                        DataGridViewButtonCell buttonCell = (DataGridViewButtonCell)row.Cells[buttonColumns[column].Index];
                        buttonCell.Value = zone.Map.Text;
                        // The button cell keeps the map object itself in its Tag, next to the
                        // map's text as its value.
                        buttonCell.Tag = zone.Map;
                        buttonCell.ReadOnly = false;
                        continue;
                    }

                    // Empty slots are cleared and made read-only so nothing can be typed for a
                    // zone that does not exist. The check cell becomes false and the map amount 0,
                    // not null.
                    DataGridViewTextBoxCell emptyLabelCell = (DataGridViewTextBoxCell)row.Cells[labelColumns[column].Index];
                    emptyLabelCell.Tag = null;
                    emptyLabelCell.ReadOnly = true;

                    DataGridViewTextBoxCell emptyAmountCell = (DataGridViewTextBoxCell)row.Cells[amountColumns[column].Index];
                    emptyAmountCell.Value = null;
                    emptyAmountCell.ReadOnly = true;

                    DataGridViewComboBoxCell emptyDropdownCell = (DataGridViewComboBoxCell)row.Cells[dropdownColumns[column].Index];
                    emptyDropdownCell.Value = null;
                    emptyDropdownCell.ReadOnly = true;

                    DataGridViewTextBoxCell emptyNoteCell = (DataGridViewTextBoxCell)row.Cells[noteColumns[column].Index];
                    emptyNoteCell.Value = null;
                    emptyNoteCell.ReadOnly = true;

                    DataGridViewCheckBoxCell emptyCheckCell = (DataGridViewCheckBoxCell)row.Cells[checkColumns[column].Index];
                    emptyCheckCell.Value = false;
                    emptyCheckCell.ReadOnly = true;

                    DataGridViewTextBoxCell emptyTextCell = (DataGridViewTextBoxCell)row.Cells[zoneMapAmountColumns[column].Index];
                    emptyTextCell.Value = 0;
                    emptyTextCell.ReadOnly = true;

                    DataGridViewButtonCell emptyButtonCell = (DataGridViewButtonCell)row.Cells[buttonColumns[column].Index];
                    emptyButtonCell.Value = "";
                    emptyButtonCell.Tag = null;
                    emptyButtonCell.ReadOnly = true;
                }
            }
            gridView.SetIsLoading(loading);
        }
    }

    /// <summary>
    /// Lighter version of the per-row pass in ShowPage: only the label cells get their icon and
    /// read-only state, and the other six column groups are left alone. As in ShowPage, a null
    /// node is skipped here before its kind is read.
    /// </summary>
    public void RefreshPageRows(int page)
    {
        foreach (DataGridViewRow row in gridView.Rows)
        {
            INode node = GetRowItem(gridView, row);
            if (node == null || node.NType != ConstantProvider.GetInt(3))
            {
                continue;
            }
            List<IZone> zones = ((IMtlNode)node).MtlBasic.ZoneList.ZoneList;
            for (int column = 0; column < pageSize; column++)
            {
                if (pageSize * page + column < zones.Count)
                {
                    IZone zone = zones[pageSize * page + column];
                    DataGridViewTextBoxCell labelCell = (DataGridViewTextBoxCell)row.Cells[labelColumns[column].Index];
                    labelCell.Tag = new ColorMarker(zone.Blend.Color, checkColumns[column].Index, buttonColumns[column].Index);
                    labelCell.ReadOnly = false;
                    continue;
                }
                DataGridViewTextBoxCell emptyLabelCell = (DataGridViewTextBoxCell)row.Cells[labelColumns[column].Index];
                emptyLabelCell.Tag = null;
                emptyLabelCell.ReadOnly = true;
            }
        }
    }

    private bool IsLabelColumn(int columnIndex)
    {
        // This is a linear scan over the label columns. It returns true as soon as any column's
        // grid Index matches the given index.
        foreach (DataGridViewTextBoxColumn column in labelColumns)
        {
            if (column.Index == columnIndex)
            {
                return true;
            }
        }
        return false;
    }

    private bool HasPendingChanges()
    {
        // The method returns false only when currentPage matches a label column's index and
        // colorStepCount differs from ScrollOffset. Every other case returns true.
        if (IsLabelColumn(currentPage))
        {
            if (colorStepCount != ScrollOffset)
            {
                return false;
            }
            return true;
        }
        return true;
    }
}
