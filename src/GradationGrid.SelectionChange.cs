/*
 * Draws merged header labels across column pairs of the line grid, and handles selection changes
 * on the line grid and the material grid. Both selection handlers push the colors of the selected
 * rows to the sheet's color picker, refresh counts, and replay a pending cell click.
 * DeselectHiddenRows and ClearHiddenCurrentCell set IsSelecting on both grids while they change
 * the selection, so the handlers ignore those intermediate changes. UpdateCounters walks the line
 * tree to fill two count labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Each column in sixteenthSectionColumns must have a column after it, because Columns[Index +
    /// 1] is read directly. The header of that pair is painted over with one background and one
    /// label.
    /// </summary>
    private void PaintMergedHeaders(object sender, PaintEventArgs e)
    {
        foreach (DataGridViewColumn column in sixteenthSectionColumns)
        {
            Rectangle bounds = lineGrid.GetCellDisplayRectangle(column.Index, -1, true);
            Rectangle nextBounds = lineGrid.GetCellDisplayRectangle(column.Index + 1, -1, true);

            // A column scrolled partly out of view reports a narrower display rectangle, so X is
            // moved left by the hidden width. For example, width 80 with 30 visible moves X left
            // by 50.
            if (bounds.Width != column.Width && nextBounds.Width != 0)
            {
                bounds.X -= column.Width - bounds.Width;
            }

            DataGridViewColumn nextColumn = lineGrid.Columns[column.Index + 1];
            Rectangle headerBounds = bounds;

            // When this column is fully hidden, the next column's rectangle is used. It is moved
            // left by that column's hidden part plus this whole column, so the span still starts
            // where this column would.
            if (bounds.Width == 0)
            {
                headerBounds = nextBounds;
                if (nextBounds.Width != nextColumn.Width)
                {
                    headerBounds.X -= nextColumn.Width - nextBounds.Width + column.Width;
                }
            }

            // The span always covers the full widths of both columns, however much of it is
            // visible.
            headerBounds.Width = column.Width + nextColumn.Width;
            headerBounds.X += 1;
            headerBounds.Y -= ConstantProvider.GetInt(7);
            headerBounds.Width -= ConstantProvider.GetInt(7);
            headerBounds.Height += 1;

            DataGridViewCellStyle style = lineGrid.ColumnHeadersDefaultCellStyle;

            using (Brush backBrush = new SolidBrush(style.BackColor))
            {
                e.Graphics.FillRectangle(backBrush, headerBounds);
            }

            StringFormat format = new StringFormat();
            headerBounds.Height += 1;
            format.FormatFlags = (StringFormatFlags)ConstantProvider.GetInt(106);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.None;

            using (Brush foreBrush = new SolidBrush(style.ForeColor))
            {
                e.Graphics.DrawString(ResourceLookup.GetText(EncodedStringTable.GetString(6583)), style.Font, foreBrush, headerBounds, format);
            }
            format.Dispose();

            // The sort arrow follows the second column of the pair, since that column's header
            // cell holds the glyph.
            SortOrder glyph = nextColumn.HeaderCell.SortGlyphDirection;
            if (glyph != SortOrder.None)
            {
                DrawSortArrow(e.Graphics, lineGrid.GetCellDisplayRectangle(column.Index + 1, -1, true), glyph);
            }
        }
    }

    /// <summary>
    /// This method and ToDisplayColor return the color unchanged.
    /// </summary>
    internal Color ToStoredColor(Color color)
    {
        return color;
    }

    internal Color ToDisplayColor(Color color)
    {
        return color;
    }

    private void DeselectHiddenRows(object state)
    {
        GridView grid = (GridView)state;
        gridView.IsSelecting = true;
        lineGrid.IsSelecting = true;

        // Only rows that are not visible are deselected; visible selected rows keep their
        // selection.
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            if (!row.Visible)
            {
                row.Selected = false;
            }
        }

        gridView.IsSelecting = false;
        lineGrid.IsSelecting = false;
    }

    private void ClearHiddenCurrentCell(object state)
    {
        GridView grid = (GridView)state;
        gridView.IsSelecting = true;
        lineGrid.IsSelecting = true;

        // The last selected row is deselected, or row 0 is selected if nothing is selected, before
        // the current cell is cleared, and the change is undone afterwards.
        bool hasSelection = grid.SelectedRows.Count > 0;
        int rowIndex = 0;

        if (hasSelection)
        {
            rowIndex = grid.SelectedRows[grid.SelectedRows.Count - 1].Index;
            grid.SelectedRows[grid.SelectedRows.Count - 1].Selected = false;
        }
        else if (grid.Rows.Count > 0)
        {
            grid.Rows[0].Selected = true;
        }

        if (grid.CurrentRow != null && !grid.CurrentRow.Visible)
        {
            grid.CurrentCell = null;
        }

        // The flags are cleared before the selection is restored, so the restoring change reaches
        // the selection handlers normally.
        gridView.IsSelecting = false;
        lineGrid.IsSelecting = false;

        if (hasSelection)
        {
            grid.Rows[rowIndex].Selected = true;
            return;
        }

        if (grid.Rows.Count > 0)
        {
            grid.Rows[0].Selected = false;
        }
    }

    private void HandleLineGridSelectionChanged(object sender, EventArgs e)
    {
        // Returns early while IsSelecting is set, as ClearHiddenCurrentCell and DeselectHiddenRows
        // do while they change the selection programmatically.
        if (lineGrid.IsSelecting)
        {
            return;
        }

        if (lineGrid.GetIsLoading())
        {
            return;
        }

        UpdateColorPickerSelection(sender);

        if (isBusy)
        {
            UpdateColorPicker();
        }

        UpdateLineSelectionCounts();

        // A cell click stored in lastCellArgs is replayed once after the selection is processed,
        // and then the flag is reset.
        if (cellEventRaised)
        {
            HandleCellClick(lineGrid, lastCellArgs);
            cellEventRaised = false;
        }

        lineGrid.Invalidate();
    }

    /// <summary>
    /// This works like HandleLineGridSelectionChanged, but it also refreshes an open gradation
    /// editor and invalidates before replaying the click.
    /// </summary>
    private void HandleMaterialGridSelectionChanged(object sender, EventArgs e)
    {
        if (gridView.IsSelecting)
        {
            return;
        }

        if (gridView.GetIsLoading())
        {
            return;
        }

        UpdateColorPickerSelection(sender);

        if (activeEditor != null && activeEditor.IsShown)
        {
            UpdateGradationEditor();
        }

        if (isBusy)
        {
            UpdateColorPicker();
        }

        UpdateMaterialSelectionCount();
        gridView.Invalidate();

        if (cellEventRaised)
        {
            HandleCellClick(gridView, lastCellArgs);
            cellEventRaised = false;
        }
    }

    private void UpdateColorPickerSelection(object state)
    {
        INode node = default;
        GridView grid = state as GridView;
        Dictionary<nint, Color> colors = new Dictionary<nint, Color>();

        DataGridViewCell cell = grid == null ? null : grid.CurrentCell;
        // With no grid or no current cell, the kind is taken as the ConstantProvider.GetInt(31)
        // value, which takes the branch that sets hoverColumnIndex from ScrollOffset.
        int columnKind = cell == null ? ConstantProvider.GetInt(31) : ResolveColumnKind(grid, cell.RowIndex, cell.ColumnIndex);

        if (columnKind == ConstantProvider.GetInt(31))
        {
            hoverColumnIndex = ScrollOffset;
        }
        else
        {
            // For other kinds, page rows are refreshed at hoverColumnIndex before colors are
            // collected and at ScrollOffset afterwards.
            RefreshPageRows(hoverColumnIndex);
        }

        // Colors are collected only when this grid is the picker's sender and the column being
        // modified is above 0. Otherwise an empty dictionary is still passed to
        // SelectionChangeProcess.
        if (grid != null && grid == sheet.ColorPicker.Sender)
        {
            int columnIndex = sheet.ColorPicker.ModifingColumnIndex;

            if (columnIndex > 0)
            {
                foreach (PageNode row in grid.SelectedRows)
                {
                    node = GetRowItem(grid, row);

                    if (row.Cells.Count <= columnIndex)
                    {
                        continue;
                    }

                    if (row.Cells[columnIndex].ReadOnly)
                    {
                        continue;
                    }

                    // Rows that share a node NativePtr keep the color of the first such row. Rows
                    // whose cell tag is not a ColorMarker add nothing.
                    if (!colors.ContainsKey(node.NativePtr))
                    {
                        ColorMarker marker = grid[columnIndex, row.Index].Tag as ColorMarker;

                        if (marker != null)
                        {
                            colors[node.NativePtr] = ToDisplayColor(marker.Color);
                        }
                    }
                }
            }
        }

        sheet.ColorPicker.SelectionChangeProcess(colors);

        if (columnKind != ConstantProvider.GetInt(31))
        {
            RefreshPageRows(ScrollOffset);
        }
    }

    private void UpdateCounters()
    {
        GetLineManager().LoadLineFormScene();

        // The scene is reloaded even when isLoaded skips the counting.
        if (isLoaded)
        {
            return;
        }

        IRootNode root = GetLineManager().LineRoot;
        rowCount = 0;
        int pageCount = 0;
        int linesetCount = 0;

        foreach (ILineNode line in root.Children)
        {
            pageCount++;

            // rowCount and linesetCount both grow once per lineset, while pageCount counts the
            // line nodes above them.
            foreach (ILinesetNode lineset in line.Children)
            {
                linesetCount++;
                rowCount++;
            }
        }

        lineCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(6246)), pageCount.ToString());
        linesetCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(6263)), linesetCount.ToString());
    }
}
