/*
 * Handles clicks on the cells of the material grid and the line grid, choosing what to do by the
 * kind of cell that was clicked. Text cells enter editing with their text fully selected, and
 * combo cells open their list. Checkbox clicks are tested against the drawn glyph and then set
 * every selected row the same way. Color and map-button cells hand the values of the selected rows
 * to the sheet's color picker or map dialog. The file also records the line tree's selection and
 * expanded rows as native handles, and it pushes the current color or the zone lists to the
 * sheet's color picker and the gradation editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Records the line grid's state as native handles in four lists and two fields, which are
    /// cleared first so no handles from an earlier save are left in them. It visits each top-level
    /// row and, for rows that are not expanded, their direct children; levels deeper than that are
    /// not visited.
    /// </summary>
    private void SaveLineTreeState()
    {
        pendingHandles.Clear();
        cellHandles.Clear();
        formulaHandles.Clear();
        cachedHandles.Clear();

        foreach (PageNode row in lineGrid.Rows)
        {
            if (row.Selected)
            {
                INode node = GetRowItem(lineGrid, row);
                if (node != null)
                {
                    pendingHandles.Add(node.NativePtr);
                    // With no activeHandle set, the selected node's parent handle is used;
                    // otherwise activeHandle is stored for every selected row in its place.
                    if (activeHandle == IntPtr.Zero)
                    {
                        cellHandles.Add(node.Parent.NativePtr);
                    }
                    else
                    {
                        cellHandles.Add(activeHandle);
                    }
                }
            }

            // Expanded rows only add their line set's handle to formulaHandles and then skip the
            // cachedHandles check and their children, so an expanded row's nodes never land in
            // cachedHandles.
            if (lineGrid.AsGridRow(row).HasChildren && lineGrid.AsGridRow(row).IsExpanded())
            {
                INode expandedNode = GetRowItem(lineGrid, row);
                if (expandedNode != null && expandedNode.NType == ConstantProvider.GetInt(31))
                {
                    formulaHandles.Add(expandedNode.NativePtr);
                }
                continue;
            }

            INode rowNode = GetRowItem(lineGrid, row);
            if (rowNode != null && rowNode.NType == ConstantProvider.GetInt(30))
            {
                cachedHandles.Add(rowNode.NativePtr);
            }

            // Only the children of collapsed rows are checked; an expanded child adds its handle
            // to formulaHandles when it has the type from GetInt(31), and it never adds to
            // cachedHandles.
            foreach (PageNode child in row.GetNodes())
            {
                INode childNode = (INode)child.Tag;
                if (lineGrid.AsGridRow(child).HasChildren && lineGrid.AsGridRow(child).IsExpanded())
                {
                    if (childNode != null && childNode.NType == ConstantProvider.GetInt(31))
                    {
                        formulaHandles.Add(childNode.NativePtr);
                    }
                    continue;
                }

                if (childNode != null && childNode.NType == ConstantProvider.GetInt(30))
                {
                    cachedHandles.Add(childNode.NativePtr);
                }
            }
        }

        // The current row is saved apart from the selection: rootHandle gets its node and
        // cellHandle gets that node's parent, and both become IntPtr.Zero when no item is found.
        INode current = GetRowItem(lineGrid, lineGrid.CurrentRow);
        rootHandle = current != null ? current.NativePtr : IntPtr.Zero;
        cellHandle = current != null ? current.Parent.NativePtr : IntPtr.Zero;
    }

    /// <summary>
    /// Saves the state only while the line grid is shown, and marks it pending with hasPendingRows;
    /// UpdateColorPicker clears that flag again.
    /// </summary>
    public void SaveLineTreeStateForReload()
    {
        if (lineGrid.Visible)
        {
            SaveLineTreeState();
            hasPendingRows = true;
        }
    }

    /// <summary>
    /// isBusy is false while this runs and is set to true only at the end. When isLoaded is set, it
    /// returns early, leaving isBusy false and hasPendingRows unchanged.
    /// </summary>
    public void UpdateColorPicker()
    {
        isBusy = false;
        if (isLoaded)
        {
            return;
        }
        hasPendingRows = false;
        if (sheet.ColorPicker.IsDisplaying)
        {
            // Reads the color from whichever grid is shown: the material grid, else the line grid.
            GridView grid = gridView.Visible ? gridView : lineGrid;
            // The color is pushed only when isReadOnly matches the material grid's visibility.
            if (grid.CurrentRow != null && isReadOnly == gridView.Visible)
            {
                try
                {
                    // Reads the ColorMarker in the picker's column of the current row; a cell with
                    // no marker sends Color.Empty to the picker, and any exception is shown in a
                    // message box and not rethrown.
                    ColorMarker marker = (ColorMarker)grid.CurrentRow.Cells[sheet.ColorPicker.ModifingColumnIndex].Tag;
                    Color color = marker == null ? Color.Empty : marker.Color;
                    sheet.ColorPicker.SetCurrentColor(color);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, EncodedStringTable.GetString(7853));
                }
            }
        }
        isBusy = true;
    }

    /// <summary>
    /// Does nothing while the column index source has the index from GetInt(3) selected; otherwise
    /// it refreshes the color selection, but only when UseAccent is set.
    /// </summary>
    public void RefreshView2()
    {
        if (columnIndexSource.SelectedIndex == ConstantProvider.GetInt(3))
        {
            return;
        }
        if (UseAccent)
        {
            RefreshColorSelection();
        }
    }

    private void OnCellClickForText(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = sender as GridView;
        // The recolored cell is always the one in column 0 of the clicked row, whichever column
        // was clicked; the handler stops when that cell is not an ImageCell.
        ImageCell cell = grid[0, e.RowIndex] as ImageCell;
        if (cell == null)
        {
            return;
        }
        cell.Style.ForeColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
        grid.BeginEdit(true);
        if (grid.IsCurrentCellInEditMode)
        {
            TextBox textBox = grid.EditingControl as TextBox;
            if (textBox != null)
            {
                // The selection is reset and then widened to the whole text, so typing replaces
                // the full value.
                textBox.Select(0, 0);
                textBox.Select(0, textBox.Text.Length);
            }
        }
    }

    /// <summary>
    /// Starting the edit and opening the list in one step lets a single click show the choices.
    /// When the editing control is not a ComboBox, the edit is ended at once.
    /// </summary>
    private void OnComboCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        if (grid.CurrentCell is DataGridViewComboBoxCell)
        {
            grid.BeginEdit(true);
            ComboBox comboBox = grid.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.DroppedDown = true;
                return;
            }
            grid.EndEdit();
        }
    }

    /// <summary>
    /// Keeps the cell's text as it was before editing in editText, or an empty string for a null
    /// value; clicks on the header row are ignored.
    /// </summary>
    private void OnCellEnterCaptureText(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }
        GridView grid = (GridView)sender;
        if (grid[e.ColumnIndex, e.RowIndex].Value != null)
        {
            editText = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        else
        {
            editText = "";
        }
        grid.BeginEdit(true);
    }

    private void OnCheckBoxCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        DataGridViewCheckBoxCell cell = grid[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
        if (cell == null)
        {
            return;
        }
        // The cursor is turned into cell-relative coordinates so it can be tested against the
        // glyph's rectangle. Example: for a 100-pixel column with 60 pixels visible at X 0, bounds
        // becomes X -40 and width 100, so a click at grid X 10 falls at cell X 50.
        Point mouse = grid.PointToClient(Cursor.Position);

        // The display rectangle is clipped when the column is partly scrolled out of view on the
        // left; when it is narrower than the column, X is moved left by the hidden part and the
        // width is the column's, so the checkbox offset is computed against the whole cell, where
        // the glyph is drawn, rather than the visible part.
        Rectangle bounds = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
        if (bounds.Width < grid.Columns[e.ColumnIndex].Width)
        {
            bounds.X = bounds.X - (grid.Columns[e.ColumnIndex].Width - bounds.Width);
            bounds.Width = grid.Columns[e.ColumnIndex].Width;
        }

        mouse.X = mouse.X - bounds.Location.X;
        mouse.Y = mouse.Y - bounds.Location.Y;

        Rectangle checkBounds;
        // The glyph rectangle is scaled by the desktop's DPI divided by GetFloat(0), so the hit
        // area tracks the glyph's drawn size on high-DPI screens. A click outside it changes
        // nothing here.
        using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
        {
            float scaleX = graphics.DpiX / ConstantProvider.GetFloat(0);
            float scaleY = graphics.DpiY / ConstantProvider.GetFloat(0);
            checkBounds = new Rectangle(
                bounds.Width / ConstantProvider.GetInt(7) - (int)(ConstantProvider.GetFloat(11) * scaleX),
                (bounds.Height - (int)(ConstantProvider.GetFloat(21) * scaleY)) / ConstantProvider.GetInt(7) - (int)scaleY,
                (int)(ConstantProvider.GetFloat(21) * scaleY),
                (int)(ConstantProvider.GetFloat(21) * scaleY));
        }

        if (checkBounds.Contains(mouse))
        {
            // The clicked cell's current value decides the new state for all selected rows, so a
            // mixed selection ends up uniform rather than each row being inverted. The clicked cell
            // is left to the grid's own toggle, whose commit stores the value for every selected
            // row: the other rows' cells are written as no edits, only to show it.
            grid.SetIsLoading(true);
            // Each other selected row gets the opposite of the clicked cell's current value, which
            // is the value the clicked cell toggles to. Example: the clicked cell is true and the
            // other rows hold true and false, so both are set to false.
            if (Convert.ToBoolean(cell.Value))
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    DataGridViewCheckBoxCell target = row.Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    if (target != null && target != cell)
                    {
                        target.Value = false;
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    DataGridViewCheckBoxCell target = row.Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    if (target != null && target != cell)
                    {
                        target.Value = true;
                    }
                }
            }
            grid.SetIsLoading(false);
            grid.Refresh();
        }
    }

    /// <summary>
    /// The colors list is cleared on each call and refilled with the display colors of the selected
    /// rows.
    /// </summary>
    private void OpenColorPicker(object sender, DataGridViewCellEventArgs e)
    {
        colors.Clear();
        Dictionary<IntPtr, Color> colorMap = new Dictionary<IntPtr, Color>();
        GridView grid = (GridView)sender;
        // A header click opens the picker for the whole column with an empty map and no current
        // color; CurrentIndex is left as it was.
        if (e.RowIndex < 0)
        {
            Dictionary<IntPtr, Color> headerMap = new Dictionary<IntPtr, Color>();
            activeColumnIndex = e.ColumnIndex;
            sheet.ColorPicker.DisplayColorPicker(Cursor.Position.X, Cursor.Position.Y, new ColorMapEventArgs(grid, e.ColumnIndex, headerMap), Color.Empty);
            return;
        }
        activeColumnIndex = e.ColumnIndex;
        CurrentIndex = e.RowIndex;

        foreach (PageNode row in grid.SelectedRows)
        {
            INode node = GetRowItem(grid, row);
            if (!row.Cells[e.ColumnIndex].ReadOnly)
            {
                // The map is keyed by node handle, so rows that share a node add their color once.
                // Read-only cells and cells with no ColorMarker are left out.
                if (!colorMap.ContainsKey(node.NativePtr))
                {
                    ColorMarker marker = grid[e.ColumnIndex, row.Index].Tag as ColorMarker;
                    if (marker != null)
                    {
                        Color color = ToDisplayColor(marker.Color);
                        colorMap[node.NativePtr] = color;
                        colors.Add(color);
                    }
                }
            }
        }

        ColorMarker current = grid[e.ColumnIndex, e.RowIndex].Tag as ColorMarker;
        // When the clicked cell has no marker, colors stays filled but the picker is not shown.
        if (current == null)
        {
            return;
        }
        Color currentColor = ToDisplayColor(current.Color);
        sheet.ColorPicker.DisplayColorPicker(Cursor.Position.X, Cursor.Position.Y, new ColorMapEventArgs(grid, e.ColumnIndex, colorMap), currentColor);
    }

    private void OnButtonCellClick(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        // Pending window messages are processed before the clicked cell's type is checked.
        Application.DoEvents();
        if (grid[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell)
        {
            Cursor.Current = Cursors.WaitCursor;

            IMapSetting setting = (IMapSetting)grid[e.ColumnIndex, e.RowIndex].Tag;
            GetUndoManager().Begin();
            bool canceled = true;
            // canceled starts true, and the dialog reports through ref whether it was canceled.
            // Only when it was not canceled does each editable selected button cell get the
            // returned setting and show the target's text.
            setting = MapSettingDialog.Show(sheet.MapPicker, setting, ref canceled);

            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                if (!row.Cells[e.ColumnIndex].ReadOnly)
                {
                    DataGridViewButtonCell button = row.Cells[e.ColumnIndex] as DataGridViewButtonCell;
                    if (button != null)
                    {
                        IMapSetting target = (IMapSetting)row.Cells[e.ColumnIndex].Tag;
                        if (!canceled)
                        {
                            target.SetTexmap(setting);
                            button.Value = target.Text;
                        }
                    }
                }
            }

            // The undo block begun above is accepted whether or not the dialog was canceled, and
            // the viewport is redrawn in both cases.
            GetUndoManager().Accept(Names[0]);
            grid.Refresh();
            sheet.RedrawViewport();
            // The sheet is rebuilt after the commit only while one of the two grids is shown.
            if (gridView.Visible || lineGrid.Visible)
            {
                RebuildGrid();
            }
            Cursor.Current = Cursors.Default;
        }
    }

    public List<IZone> GetCurrentZoneList()
    {
        if (gridView.CurrentRow != null)
        {
            // The current row's item is cast to IMtlNode, so the material grid's rows must hold
            // material nodes.
            return ((IMtlNode)GetRowItem(gridView, gridView.CurrentRow)).MtlBasic.ZoneList.ZoneList;
        }
        // Returns an empty list rather than null when the material grid has no current row.
        return new List<IZone>();
    }

    /// <summary>
    /// Hands the open gradation editor the zone lists of the selected materials, so its bars follow
    /// the selection; copying needs a current material.
    /// </summary>
    internal void UpdateGradationEditor()
    {
        List<List<IZone>> zoneLists = new List<List<IZone>>();
        foreach (DataGridViewRow row in gridView.SelectedRows)
        {
            zoneLists.Add(((IMtlNode)GetRowItem(gridView, row)).MtlBasic.ZoneList.ZoneList);
        }
        activeEditor.UpdateGradationBarList(zoneLists, gridView.CurrentRow != null);
    }

    /// <summary>
    /// Discards any edit not yet committed in the material grid, then deselects all of its rows.
    /// </summary>
    public void CancelEditAndClearSelection()
    {
        gridView.CancelEdit();
        gridView.ClearSelection();
    }

    public void SetCellText()
    {
        // Scrolls the material grid sideways so the column named by the string-table entry becomes
        // the first scrolling column shown.
        gridView.FirstDisplayedScrollingColumnIndex = gridView.Columns[EncodedStringTable.GetString(6471)].Index;
    }

    /// <summary>
    /// Any click refreshes the gradation editor from the current selection.
    /// </summary>
    private void UpdateGradationEditorOnClick(object sender, DataGridViewCellEventArgs e)
    {
        UpdateGradationEditor();
    }

    private void OnCellContentClickEmpty(object sender, DataGridViewCellEventArgs e)
    {
    }

    /// <summary>
    /// Works the same way as OnCellClickForText but does not recolor the cell: it edits the current
    /// cell and selects its whole text.
    /// </summary>
    private void OnCellClickSelectTextBox(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        grid.BeginEdit(true);
        if (grid.IsCurrentCellInEditMode)
        {
            TextBox textBox = grid.EditingControl as TextBox;
            if (textBox != null)
            {
                textBox.Select(0, 0);
                textBox.Select(0, textBox.Text.Length);
            }
        }
    }
}
