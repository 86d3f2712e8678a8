/*
 * A tree grid built on a DataGridView base that keeps its own current row alongside the base
 * selection; that row is drawn in HighlightColor and its ImageCell is flagged IsCurrentRow. The
 * key and mouse overrides keep that row and SelectedRows in step. They set IsSelecting while they
 * change the selection themselves, save and restore SelectedRows around base handling, and start
 * row drag-and-drop. Expanding or collapsing a PageNode adds or removes its descendants' rows with
 * isLoading set, which also mutes OnCellValueChanged. OnMouseDown records the pressed row, a drag
 * box and scroll and pointer baselines, which OnMouseMove, ExtendDragSelection and OnMouseUp read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed class GridView : TreeGridBase
{
    /// <summary>
    /// Hides the base CurrentRow with a field holding the highlighted row, which can differ from
    /// the base current cell's row; null when no row is highlighted.
    /// </summary>
    public new DataGridViewRow CurrentRow;
    public DataGridViewRow PreviousRow;
    /// <summary>
    /// Set to true around each selection change the grid makes itself, and cleared once that change
    /// is complete.
    /// </summary>
    public bool IsSelecting;
    public Color HighlightColor;
    private Color normalColor;
    private bool isLoading;
    private bool isDragging;
    private bool isResizing;
    private Rectangle dragBox;
    private int mouseDownRowIndex;
    /// <summary>
    /// The press that may start a drag; null when the press should not lead to one.
    /// </summary>
    private MouseEventArgs mouseDownArgs;
    private bool mouseDownOnCell;
    private int lastMouseY;
    private int lastScrollValue;
    private int dragFirstRow;
    private int dragLastRow;
    private bool hoverEnabled;
    private bool modifierClick;
    /// <summary>
    /// Indexes of columns whose CellValueChanged handlers are running right now; a column is
    /// present only for the length of one base call.
    /// </summary>
    private readonly HashSet<int> changingColumns = new HashSet<int>();

    /// <summary>
    /// Reports the flag that Dispose sets before it tears anything down; it hides the inherited
    /// IsDisposed.
    /// </summary>
    public new bool IsDisposed()
    {
        return disposed;
    }

    /// <summary>
    /// While locked, OnMouseMove skips its drag selection and base handling, and OnMouseUp skips
    /// restoring the selection; every mouse up clears the lock.
    /// </summary>
    public void SetInputLocked(bool locked)
    {
        inputLocked = locked;
    }

    public GridView()
    {
        // The four channels come from ConstantProvider.
        HighlightColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(95), ConstantProvider.GetInt(96), ConstantProvider.GetInt(97));
        // A row that stops being current takes no colour of its own: the grid's row background.
        normalColor = Color.Empty;
        hoverEnabled = true;
        modifierClick = true;
        DoubleBuffered = true;
        // New rows are created from a PageNode template, so AsGridRow casts of grid rows succeed.
        RowTemplate = new PageNode();
        // The root node belongs to the grid but is never a row: RemoveNodeRows skips removing it.
        rootNode = new PageNode(this);
        ((PageNode)rootNode).IsRoot = true;
    }

    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
        // While a drop-down-list combo is being edited, the grid acts on no key and its key press
        // is suppressed.
        if (CurrentCell is DataGridViewComboBoxCell && IsCurrentCellInEditMode
            && (EditingControl as ComboBox).DropDownStyle == ComboBoxStyle.DropDownList)
        {
            e.SuppressKeyPress = true;
            return true;
        }
        // Enter and Tab commit the edit and do not move to another cell.
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Tab)
        {
            EndEdit();
            return true;
        }
        if ((e.KeyData == Keys.Up || e.KeyData == Keys.Down) && IsCurrentCellInEditMode)
            return true;
        // Left and Right reach the base only for a text box editor, where they move the caret;
        // otherwise the grid ignores them and suppresses the key press.
        if (e.KeyData == Keys.Left || e.KeyData == Keys.Right)
        {
            if (IsCurrentCellInEditMode)
            {
                if (EditingControl is DataGridViewTextBoxEditingControl)
                    return base.ProcessDataGridViewKey(e);
                return true;
            }
            e.SuppressKeyPress = true;
            return true;
        }
        if (e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
        {
            // The highlight is cleared before the base jump. Each selected row is then made
            // current in turn, and because SetCurrentIndex resets the row before it, the row the
            // loop visits last keeps the highlight.
            IsSelecting = true;
            SetCurrentRow(null);
            base.ProcessDataGridViewKey(e);
            IsSelecting = false;
            foreach (DataGridViewRow row in SelectedRows)
                SetCurrentRow(row);
            return true;
        }
        return base.ProcessDataGridViewKey(e);
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
        // Enter and Tab are claimed here, so the form's dialog handling does not act on them.
        if (keyData == Keys.Enter || keyData == Keys.Tab)
            return true;
        return base.ProcessDialogKey(keyData);
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
        // Mono's combo box acts on a key in a KeyDown handler of its own, before OnComboKeyDown can
        // mark it handled, so the keys of a drop-down-list combo being edited are consumed here.
        if (EditingControl is ComboBox comboBox && comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
            return true;
        return base.ProcessKeyPreview(ref m);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Sends Enter and Tab to ProcessDataGridViewKey, which ends any edit.
        if (keyData == Keys.Enter || keyData == Keys.Tab)
            return ProcessDataGridViewKey(new KeyEventArgs(keyData));
        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Up and Down are matched on the key code alone, so Shift+Down counts as Down and can
        // extend the selection.
        bool isUp = (e.KeyData & Keys.KeyCode) == Keys.Up;
        bool isDown = (e.KeyData & Keys.KeyCode) == Keys.Down;
        if (e.KeyCode == Keys.Enter)
            e.Handled = true;

        if (isUp || isDown)
        {
            // Arrow navigation needs a highlighted row that is visible and selected; otherwise the
            // key is consumed.
            if (CurrentRow == null || !CurrentRow.Visible || !CurrentRow.Selected)
            {
                e.Handled = true;
                return;
            }
        }
        if (CurrentRow != null)
        {
            // At the first or last row the key goes to no handler, and the highlight stays where
            // it is.
            if ((CurrentRow.Index == 0 && isUp) || (CurrentRow.Index == Rows.Count - 1 && isDown))
                return;
        }

        int selectedCount = SelectedRows.Count;
        if (isUp || isDown)
            IsSelecting = true;
        base.OnKeyDown(e);
        if (isUp || isDown)
        {
            if (CurrentRow != null)
            {
                AsGridRow(CurrentRow).GetCell().IsCurrentRow = false;
                CurrentRow.DefaultCellStyle.BackColor = normalColor;
            }
            if (SelectedRows.Count > 0)
            {
                // Picks the new current row from how the selection count changed. For example, 2
                // rows selected before Down and 3 after gives a difference of 1, so entry 0 is
                // taken; any other outcome takes the last entry.
                int difference = SelectedRows.Count - selectedCount;
                int index;
                if ((difference > 0 && isDown) || (difference < 0 && isUp))
                    index = 0;
                else
                    index = SelectedRows.Count - 1;
                SelectedRows[index].DefaultCellStyle.BackColor = HighlightColor;
                CurrentRow = SelectedRows[index];
                PageNode node = AsGridRow(CurrentRow);
                node.GetCell().IsCurrentRow = true;
                // The row is deselected and then reselected with IsSelecting cleared, so the final
                // selection change is not treated as one the grid made itself.
                node.Selected = false;
                IsSelecting = false;
                node.Selected = true;
            }
        }
        IsSelecting = false;

        // Plain Enter outside edit mode switches to full-row selection and selects the current
        // cell's row.
        if (!e.Alt && e.KeyData == Keys.Enter && !IsCurrentCellInEditMode && CurrentCell != null)
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CurrentCell.OwningRow.Selected = true;
            e.Handled = true;
        }
    }

    public PageRenderer GetNodes()
    {
        // The root's children, that is the top-level nodes.
        return (rootNode as PageNode).GetNodes();
    }

    protected internal void RemoveAllNodeRows()
    {
        RemoveNodeRows(rootNode as PageNode);
    }

    /// <summary>
    /// Works depth first, removing children before their parent. A non-root node that is not sited
    /// stops the descent, because its descendants have no rows.
    /// </summary>
    protected internal void RemoveNodeRows(PageNode node)
    {
        if (!node.IsSited && !node.IsRoot)
            return;
        foreach (PageNode child in node.GetNodes())
            RemoveNodeRows(child);
        if (!node.IsRoot)
        {
            Rows.Remove(node);
            node.ClearCells();
        }
    }

    protected internal bool CollapseNode(PageNode node)
    {
        // A node that is not expanded is left alone and false is returned; otherwise the result is
        // true unless a NodeCollapsing handler cancelled.
        if (node.IsExpanded())
        {
            NodeCollapsingEventArgs collapsing = new NodeCollapsingEventArgs(node);
            OnNodeCollapsing(collapsing);
            if (!collapsing.Cancel)
            {
                // isLoading stays set until the collapsed event has run, so cell values changed by
                // row removal or by the handlers are not treated as edits.
                SetIsLoading(true);
                SuspendLayout();
                isExpanding = true;
                node.SetExpanded(false);
                // Only the descendants' rows are removed. The node keeps its own row, which gets
                // the current cell below.
                foreach (PageNode child in node.GetNodes())
                    RemoveNodeRows(child);
                NodeCollapsedEventArgs collapsed = new NodeCollapsedEventArgs(node);
                OnNodeCollapsed(collapsed);
                isExpanding = false;
                SetIsLoading(false);
                ResumeLayout(true);
                CurrentCell = node.Cells[0];
            }
            return !collapsing.Cancel;
        }
        return false;
    }

    protected internal bool ExpandNode(PageNode node)
    {
        // A node that is already expanded is expanded again only when allowRepeatedExpand is set.
        if (node.IsExpanded() && !allowRepeatedExpand)
            return false;
        NodeExpandingEventArgs expanding = new NodeExpandingEventArgs(node);
        OnNodeExpanding(expanding);
        if (!expanding.Cancel)
        {
            SetIsLoading(true);
            SuspendLayout();
            isExpanding = true;
            node.SetExpanded(true);
            // Each child is sited as a row; its own children are not sited here.
            foreach (PageNode child in node.GetNodes())
                SiteNode(child);
            NodeExpandedEventArgs expanded = new NodeExpandedEventArgs(node);
            OnNodeExpanded(expanded);
            isExpanding = false;
            SetIsLoading(false);
            ResumeLayout(true);
            CurrentCell = node.Cells[0];
        }
        return !expanding.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
        // disposed is set first so that OnMouseMove stops handling input during teardown, and the
        // node rows are removed before the base disposes the control.
        disposed = true;
        RemoveAllNodeRows();
        try
        {
            // Any exception from the base disposal is discarded.
            base.Dispose(disposing);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Mono raises CellValueChanged also when a value equal to the cell's is written (.NET does
    /// not), so the sheet's handlers, which write the stored value back, would call themselves
    /// without end: a column's handlers raise nothing by writing into that column.
    /// </summary>
    protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
    {
        // Values the sheet writes while it fills its rows (isLoading) are no edits: the handlers
        // would store them into the selected rows. Nor is a header's new text, which .NET raises
        // with row -1 (ShowPage numbers the zone columns of each page).
        if (isLoading || e.RowIndex < 0 || !changingColumns.Add(e.ColumnIndex))
            return;
        try
        {
            // The finally block releases the column even when a handler throws, so a failed
            // handler cannot mute that column for good.
            base.OnCellValueChanged(e);
        }
        finally
        {
            changingColumns.Remove(e.ColumnIndex);
        }
    }

    protected override void OnRowEnter(DataGridViewCellEventArgs e)
    {
        base.OnRowEnter(e);
    }

    public PageNode AsGridRow(DataGridViewRow row)
    {
        // Returns null for a row that is not a PageNode.
        return row as PageNode;
    }

    public bool GetIsLoading()
    {
        return isLoading;
    }

    /// <summary>
    /// While true, OnCellValueChanged ignores every change.
    /// </summary>
    public void SetIsLoading(bool value)
    {
        isLoading = value;
    }

    public bool GetIsDragging()
    {
        return isDragging;
    }

    public void SetIsDragging(bool value)
    {
        isDragging = value;
    }

    public bool GetIsResizing()
    {
        return isResizing;
    }

    public void SetIsResizing(bool value)
    {
        isResizing = value;
    }

    public void SetCurrentIndex(int index)
    {
        // Out-of-range indexes are ignored and leave the current row unchanged. Only one row
        // carries the highlight colour and IsCurrentRow at a time, because the old current row is
        // reset first.
        if (index >= 0 && index < Rows.Count)
        {
            if (CurrentRow != null)
            {
                AsGridRow(CurrentRow).GetCell().IsCurrentRow = false;
                CurrentRow.DefaultCellStyle.BackColor = normalColor;
            }
            Rows[index].DefaultCellStyle.BackColor = HighlightColor;
            CurrentRow = Rows[index];
            CurrentRow.Selected = true;
            AsGridRow(CurrentRow).GetCell().IsCurrentRow = true;
        }
    }

    public void SetCurrentRow(DataGridViewRow row)
    {
        if (row != null)
        {
            SetCurrentIndex(row.Index);
            return;
        }
        // Clearing drops the highlight and deselects the old row, except at index 0, which keeps
        // its selection.
        if (CurrentRow != null)
        {
            AsGridRow(CurrentRow).GetCell().IsCurrentRow = false;
            CurrentRow.DefaultCellStyle.BackColor = normalColor;
            if (CurrentRow.Index > 0)
                CurrentRow.Selected = false;
        }
        CurrentRow = null;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        bool shift = (ModifierKeys & Keys.Shift) != 0;
        bool control = (ModifierKeys & Keys.Control) != 0;
        bool toggle = false;
        List<PageNode> selectedNodes = new List<PageNode>();
        PageNode clickedNode = null;
        // The row that was current before this press, saved before anything below changes it.
        PreviousRow = CurrentRow;
        // -1 when the press is not on a row, such as on a header or on empty space below the rows.
        mouseDownRowIndex = HitTest(e.X, e.Y).RowIndex;

        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
        {
            int columnIndex = HitTest(e.X, e.Y).ColumnIndex;
            // An open editor is committed unless the press lands on the very cell being edited.
            if (IsCurrentCellInEditMode)
            {
                if (mouseDownRowIndex == -1 || columnIndex == -1 || !Rows[mouseDownRowIndex].Cells[columnIndex].IsInEditMode)
                    EndEdit();
            }

            if (mouseDownRowIndex != -1)
            {
                if (CurrentRow != null)
                {
                    CurrentRow.DefaultCellStyle.BackColor = normalColor;
                    AsGridRow(CurrentRow).GetCell().IsCurrentRow = false;
                }
                else
                {
                    // With no highlighted row, the base current cell is first moved to column 0 of
                    // the pressed row; the result is not checked.
                    CanSelectRow(mouseDownRowIndex);
                }
                Rows[mouseDownRowIndex].DefaultCellStyle.BackColor = HighlightColor;
                CurrentRow = Rows[mouseDownRowIndex];
                AsGridRow(CurrentRow).GetCell().IsCurrentRow = true;

                // Shift-press with nothing selected only selects the pressed row and makes its
                // first cell current, and base handling is skipped.
                if (SelectedRows.Count == 0 && shift)
                {
                    Rows[mouseDownRowIndex].Selected = true;
                    CurrentCell = this[0, mouseDownRowIndex];
                    return;
                }

                PageNode node = AsGridRow(Rows[mouseDownRowIndex]);
                ImageCell cell = node.GetCell();
                // The text hit area is at least as wide as a ConstantProvider minimum, so short
                // text still has room to be clicked.
                int textWidth = cell.ContentBounds.Width;
                if (textWidth < ConstantProvider.GetInt(95))
                    textWidth = ConstantProvider.GetInt(95);
                cell.ImagePressed = cell.TextPressed = cell.GlyphPressed = false;

                // Only one of image or text is marked pressed, and the image area is tested first.
                if (cell.ImageLeft != -1 && e.X > cell.ImageLeft && e.X < cell.ImageLeft + cell.GetImageWidth())
                    cell.ImagePressed = true;
                else if (e.X > cell.InheritedStyle.Padding.Left && e.X < cell.ContentBounds.Left + textWidth)
                    cell.TextPressed = true;

                bool onGlyph = false;
                if (node.HasChildren)
                {
                    // The glyph test checks only the X position against the glyph's horizontal
                    // span.
                    if (e.X >= cell.GlyphBounds.X && e.X <= cell.GlyphBounds.X + cell.GlyphBounds.Width)
                    {
                        onGlyph = true;
                        clickedNode = AsGridRow(Rows[mouseDownRowIndex]);
                        if ((ModifierKeys & Keys.Control) != 0)
                            toggle = true;
                    }
                    cell.GlyphPressed = onGlyph;
                }

                // A plain press on the text of an unselected row, or a press on the glyph without
                // Shift, replaces the selection with that row.
                if ((!SelectedRows.Contains(Rows[mouseDownRowIndex]) && !shift && !control) || (onGlyph && !shift))
                {
                    if (e.X > cell.InheritedStyle.Padding.Left && e.X < cell.ContentBounds.Left + textWidth)
                    {
                        ClearSelection();
                        Rows[mouseDownRowIndex].Selected = true;
                        SetCurrentIndex(mouseDownRowIndex);
                    }
                }

                if ((SelectedRows.Contains(Rows[mouseDownRowIndex]) && !shift && !control) || (onGlyph && !shift))
                {
                    Size dragSize = SystemInformation.DragSize;
                    // A box of the system drag size is placed around the press point, with offsets
                    // from ConstantProvider values; OnMouseMove starts a drag once the pointer
                    // leaves it.
                    dragBox = new Rectangle(
                        new Point(
                            (int)(e.X - dragSize.Width / ConstantProvider.GetDouble(1) + ConstantProvider.GetDouble(2)),
                            (int)(e.Y - dragSize.Height / ConstantProvider.GetDouble(1) + ConstantProvider.GetDouble(2))),
                        dragSize);
                    mouseDownArgs = e;
                    if ((MultiSelect || AllowDrop) && SelectedRows.Contains(Rows[mouseDownRowIndex]))
                        toggle = true;
                }

                // The selection is saved as nodes so it can be put back after the base handler,
                // which would otherwise reduce it to the pressed row.
                if (toggle)
                {
                    foreach (DataGridViewRow row in SelectedRows)
                        selectedNodes.Add(AsGridRow(row));
                }
                else
                {
                    dragBox = Rectangle.Empty;
                    if ((!shift && !control) || (cell.GlyphPressed && !shift))
                        mouseDownArgs = null;
                }
            }
            else
            {
                // A press outside every row cancels any drag, and it clears the selection unless
                // it is on a column header.
                dragBox = Rectangle.Empty;
                mouseDownArgs = null;
                if (HitTest(e.X, e.Y).Type != DataGridViewHitTestType.ColumnHeader)
                    ClearSelection();
            }
        }

        if (mouseDownRowIndex >= 0 && SelectedRows.Contains(Rows[mouseDownRowIndex]) && !shift && !control)
            IsSelecting = true;

        DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
        List<DataGridViewRow> savedRows = new List<DataGridViewRow>();
        DataGridViewRow savedCurrent = CurrentRow;
        // Clicking a column header can change the base selection, so the selected rows and the
        // highlight are saved here and restored after the base handler.
        if (hit.Type == DataGridViewHitTestType.ColumnHeader)
        {
            foreach (DataGridViewRow row in SelectedRows)
                savedRows.Add(row);
            IsSelecting = true;
        }
        if (toggle)
            IsSelecting = true;

        base.OnMouseDown(e);

        // If the base handler deselected the highlighted row, the highlight is dropped.
        if (CurrentRow != null && !CurrentRow.Selected)
            SetCurrentRow(null);
        IsSelecting = false;

        if (hit.Type == DataGridViewHitTestType.ColumnHeader)
        {
            IsSelecting = true;
            ClearSelection();
            foreach (DataGridViewRow row in savedRows)
                row.Selected = true;
            if (savedCurrent != null && savedCurrent.Selected)
                SetCurrentRow(savedCurrent);
            IsSelecting = false;
        }

        if (toggle)
        {
            // The saved selection is reapplied. For example, with rows 2 and 3 selected and a
            // press on row 3, the base leaves only row 3 selected; the loop reselects rows 2 and
            // 3, then row 3 is deselected and made current again with IsSelecting cleared.
            IsSelecting = true;
            ClearSelection();
            foreach (PageNode selectedNode in selectedNodes)
            {
                // Rows the click's handler removed are skipped (Mono keeps a removed row's Index).
                if (selectedNode.DataGridView == this)
                    selectedNode.Selected = true;
            }
            if (clickedNode != null)
            {
                // A glyph node whose row was removed, for example by collapsing, has a negative
                // Index and does not become current.
                if (clickedNode.Index >= 0)
                {
                    clickedNode.Selected = false;
                    IsSelecting = false;
                    SetCurrentRow(clickedNode);
                }
            }
            else
            {
                Rows[mouseDownRowIndex].Selected = false;
                IsSelecting = false;
                SetCurrentIndex(mouseDownRowIndex);
            }
        }

        // These baselines are read by ExtendDragSelection: the drag range starts at the
        // highlighted row, and later moves are compared with this scroll value and Y position.
        mouseDownOnCell = HitTest(e.X, e.Y).Type == DataGridViewHitTestType.Cell;
        if (CurrentRow != null)
        {
            dragFirstRow = dragLastRow = CurrentRow.Index;
            lastScrollValue = VerticalScrollBar.Value;
            lastMouseY = e.Y;
        }
        // Recorded so that OnMouseMove does not reset the selection after a Shift or Ctrl press.
        modifierClick = shift || control;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // mouseDownArgs is still set here only when no drag started, so this handles a plain
        // release on a selected row.
        if (mouseDownArgs != null && (e.Button & MouseButtons.Left) == MouseButtons.Left && MultiSelect)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in SelectedRows)
                rows.Add(row);
            if (mouseDownRowIndex != -1 && mouseDownRowIndex < Rows.Count && AllowDrop
                && SelectedRows.Contains(Rows[mouseDownRowIndex]) && !inputLocked)
            {
                IsSelecting = true;
                ClearSelection();
                // The selection is reapplied, leaving out rows that were removed (negative Index)
                // and rows whose parent is now collapsed.
                foreach (DataGridViewRow row in rows)
                {
                    if (row.Index >= 0 && AsGridRow(row).GetParentNode().IsExpanded())
                        row.Selected = true;
                }
                SetCurrentIndex(mouseDownRowIndex);
                IsSelecting = false;
            }
        }
        mouseDownOnCell = false;
        base.OnMouseUp(e);
        // The input lock lasts at most until the next mouse up.
        inputLocked = false;
    }

    public void SetHoverEnabled(bool enabled)
    {
        hoverEnabled = enabled;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        if (mouseDownArgs != null && (e.Button & MouseButtons.Left) == MouseButtons.Left)
        {
            bool validRow = mouseDownRowIndex >= 0 && mouseDownRowIndex < Rows.Count;
            bool outsideDragBox = dragBox != Rectangle.Empty && !dragBox.Contains(e.X, e.Y);
            DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
            bool onOtherRow = hit.RowIndex != -1 && mouseDownRowIndex != hit.RowIndex;

            // A drag starts when hover is enabled, the press was on a cell, Shift is up, and the
            // pointer has left the drag box or moved onto another row.
            if (hoverEnabled && validRow && mouseDownOnCell && (outsideDragBox || onOtherRow))
            {
                if ((ModifierKeys & Keys.Shift) == 0)
                {
                    DataGridViewRow row = Rows[mouseDownRowIndex];
                    row.Selected = true;
                    if (MultiSelect)
                        DoDragDrop(SelectedRows, DragDropEffects.Move);
                    else
                        DoDragDrop(row, DragDropEffects.Move);
                    Invalidate();
                    return;
                }
            }
            else if (!hoverEnabled && validRow && !modifierClick && onOtherRow)
            {
                // With hover disabled, moving onto another row after a plain press reduces the
                // selection to the highlighted row.
                DataGridViewRow previous = CurrentRow;
                IsSelecting = true;
                ClearSelection();
                SetCurrentRow(previous);
                IsSelecting = false;
                modifierClick = false;
            }
        }

        // Once disposal has begun, or while input is locked, moves get no drag selection and no
        // base handling.
        if (!inputLocked && !disposed)
        {
            ExtendDragSelection(e);
            base.OnMouseMove(e);
        }
    }

    private void ExtendDragSelection(MouseEventArgs e)
    {
        if ((e.Button & MouseButtons.Left) != MouseButtons.Left || CurrentRow == null || !mouseDownOnCell)
            return;
        if (CurrentCell == null || CurrentCell.IsInEditMode)
            return;

        // The hit test uses X = 1, so only the pointer's vertical position selects the row.
        DataGridView.HitTestInfo hit = HitTest(1, e.Y);
        if (hit.Type == DataGridViewHitTestType.Cell)
        {
            // dragFirstRow and dragLastRow only widen, so they cover every row the drag has
            // touched; the loops below rewrite just that range.
            dragFirstRow = hit.RowIndex < dragFirstRow ? hit.RowIndex : dragFirstRow;
            dragLastRow = hit.RowIndex > dragLastRow ? hit.RowIndex : dragLastRow;
        }

        ScrollBar scrollBar = VerticalScrollBar;
        int anchorIndex = CurrentRow.Index;
        // maxScroll is the largest value the scrollbar can reach.
        int maxScroll = scrollBar.Maximum - scrollBar.LargeChange;
        int top = ColumnHeadersHeight;
        int bottom = Rows.GetRowsHeight(DataGridViewElementStates.Displayed) + top;

        // The pointer has just left through the top with no more room to scroll, or scrolling has
        // reached the top. For example, with the anchor at 5 and range 3..8, the range becomes
        // 0..8, rows 0 to 5 are selected and rows 6 to 8 are deselected.
        if ((e.Y < top && lastMouseY >= top && scrollBar.Value == 0)
            || (scrollBar.Value != lastScrollValue && scrollBar.Value == 0))
        {
            dragFirstRow = 0;
            IsSelecting = true;
            for (int i = dragFirstRow; i < dragLastRow + 1; i++)
            {
                if (i >= Rows.Count)
                    break;
                Rows[i].Selected = !(i > anchorIndex);
            }
            IsSelecting = false;
            OnSelectionChanged(EventArgs.Empty);
        }
        else if ((e.Y >= bottom && lastMouseY < bottom && (maxScroll == 0 || scrollBar.Value >= maxScroll))
            || (scrollBar.Value != lastScrollValue && maxScroll != 0 && scrollBar.Value >= maxScroll))
        {
            dragLastRow = Rows.Count - 1;
            IsSelecting = true;
            for (int i = dragFirstRow; i < dragLastRow + 1; i++)
            {
                if (i >= Rows.Count)
                    break;
                Rows[i].Selected = !(i < anchorIndex);
            }
            IsSelecting = false;
            OnSelectionChanged(EventArgs.Empty);
        }
        else if ((e.Y < bottom && lastMouseY >= bottom) || (e.Y >= top && lastMouseY < top))
        {
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                IsSelecting = true;
                int last = hit.RowIndex > anchorIndex ? hit.RowIndex : anchorIndex;
                int first = hit.RowIndex < anchorIndex ? hit.RowIndex : anchorIndex;
                for (int i = dragFirstRow; i < dragLastRow + 1; i++)
                {
                    if (i >= Rows.Count)
                        break;
                    Rows[i].Selected = i < first ? false : !(i > last);
                }
                IsSelecting = false;
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        // The baselines are refreshed on every call, so each branch above fires only on the move
        // that crosses an edge or changes the scroll.
        lastScrollValue = scrollBar.Value;
        lastMouseY = e.Y;
    }

    public bool CanSelectRow(int index)
    {
        // Tries to make column 0 of the row current as if by mouse click; the result is false when
        // the index is out of range or the base refuses the move.
        if (index >= 0 && index < Rows.Count && SetCurrentCellAddressCore(0, index, true, true, true))
            return true;
        return false;
    }

    public void SimulateMouseClick(Point point)
    {
        // A single left click at the point, sent as a press followed by a release; modifier keys
        // are still read live.
        MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
        // IsSelecting is cleared afterwards only when it was clear before the call.
        bool wasSelecting = IsSelecting;
        if (!wasSelecting)
            IsSelecting = true;
        OnMouseDown(args);
        OnMouseUp(args);
        if (!wasSelecting)
            IsSelecting = false;
    }
}
