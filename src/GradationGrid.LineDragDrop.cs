using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    // Toggle button press event handler method
    private void ToggleButtonClick(object sender, EventArgs e)
    {
        // Flipping the flag first means the button gets HeaderBackColor when accent is being
        // turned on and AccentColor when it is turned off.
        UseAccent = !UseAccent;
        if (UseAccent)
        {
            ApplyButton.BackColor = HeaderBackColor;
        }
        else
        {
            ApplyButton.BackColor = AccentColor;
        }

        ApplyNodeFilter();
        // Turned off, the button shows every row; the chosen label colour hides the others again.
        if (!UseAccent)
        {
            ApplyLabelColorFilter();
        }
    }

    // Scrolls up to the nearest visible row
    private void ScrollUp()
    {
        // Steps back by (int)defaultZoom rows, then walks further up past hidden rows, because a
        // hidden row cannot be the first displayed row.
        int rowIndex = lineGrid.FirstDisplayedScrollingRowIndex - (int)defaultZoom;
        while (rowIndex >= 0 && !lineGrid.Rows[rowIndex].Visible)
        {
            rowIndex -= 1;
        }

        // If no visible row exists at or above the start, the scroll position stays as it is.
        if (rowIndex >= 0)
        {
            lineGrid.FirstDisplayedScrollingRowIndex = rowIndex;
        }
    }

    // Scrolls down to the nearest visible row
    private void ScrollDown()
    {
        // Steps forward by (int)downScrollDelta rows and skips hidden rows, as in ScrollUp; past
        // the last row nothing changes.
        int rowIndex = lineGrid.FirstDisplayedScrollingRowIndex + (int)downScrollDelta;
        while (rowIndex < lineGrid.Rows.Count && !lineGrid.Rows[rowIndex].Visible)
        {
            rowIndex += 1;
        }

        if (rowIndex < lineGrid.Rows.Count)
        {
            lineGrid.FirstDisplayedScrollingRowIndex = rowIndex;
        }
    }

    // Scrolls the line grid while a drag holds the cursor above or below its rows
    private void OnDragScrollTick(object sender, EventArgs e)
    {
        Point point = lineGrid.PointToClient(Cursor.Position);
        int below = point.Y + lineGrid.RowTemplate.Height;
        if (point.Y < lineGrid.ColumnHeadersHeight)
        {
            ScrollUp();
        }
        // One row below the cursor lies past the client area, or on the scroll bar or below the rows
        // (hit test at the grid's left edge), so the lowest shown row scrolls as the place below it.
        // Past the client area Mono's hit test still counts the rows that follow the shown ones.
        else if (below >= lineGrid.ClientSize.Height || lineGrid.HitTest(1, below).RowIndex == -1)
        {
            ScrollDown();
        }
    }

    // Starts the automatic scroll timer when the drag enters the grid
    private void OnGridDragEnter(object sender, DragEventArgs e)
    {
        // blinkTimer scrolls the grid while the drag is over it; OnGridDragLeave stops it.
        blinkTimer.Enabled = true;
        blinkTimer.Interval = ConstantProvider.GetInt(33);
    }

    // Stops the automatic scroll timer when the drag leaves the grid
    private void OnGridDragLeave(object sender, EventArgs e)
    {
        blinkTimer.Enabled = false;
        lineGrid.InvalidateColumn(lineTreeColumn.Index);
        dragRowIndex = -1;
    }

    private void ResetDragRow(object sender, EventArgs e)
    {
        dragRowIndex = -1;
    }

    /// <summary>
    /// Sorts null rows first and the rest by grid index. SelectedRows is not in display order, so
    /// sorting keeps the moved items in their on-screen order.
    /// </summary>
    private static int CompareRowsByIndex(DataGridViewRow x, DataGridViewRow y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            return -1;
        }

        if (y == null)
        {
            return 1;
        }

        return x.Index.CompareTo(y.Index);
    }

    // Collects the node numbers of every node and its children in display order
    private List<int> CollectNodeNumbers(GridView grid)
    {
        // Depth-first over three levels only. For example, node A with child B (grandchild C) and
        // child D gives numbers for [A, B, C, D].
        List<int> values = new List<int>();
        foreach (ItemBase item in grid.GetNodes())
        {
            INode node = item.Tag as INode;
            values.Add(node.No);
            foreach (INode child in node.Children)
            {
                values.Add(child.No);
                foreach (INode grandChild in child.Children)
                {
                    values.Add(grandChild.No);
                }
            }
        }

        return values;
    }

    // Writes the node numbers back to every node and its children in display order
    private void AssignNodeNumbers(GridView grid, List<int> values)
    {
        // Walks the grid in the same order as CollectNodeNumbers, so the collected set of
        // node numbers is handed out again in the current display order.
        int index = 0;
        if (values.Count == 0)
        {
            return;
        }

        foreach (ItemBase item in grid.GetNodes())
        {
            INode node = item.Tag as INode;
            // Stops as soon as the values run out. If the tree has grown, later nodes keep their
            // old values; extra values are ignored.
            if (values.Count <= index)
            {
                return;
            }
            node.No = values[index++];

            foreach (INode child in node.Children)
            {
                if (values.Count <= index)
                {
                    return;
                }
                child.No = values[index++];

                foreach (INode grandChild in child.Children)
                {
                    if (values.Count <= index)
                    {
                        return;
                    }
                    grandChild.No = values[index++];
                }
            }
        }
    }

    // Event process when the dragged rows are dropped
    private void OnGridDragDrop(object sender, DragEventArgs e)
    {
        // When the owner check fails and isLoaded is false, the user is warned and all drag state
        // is cleared.
        if (!GetLineManager().CheckLineTree())
        {
            if (isLoaded)
            {
                return;
            }

            MessageBox.Show(ResourceLookup.GetText(EncodedStringTable.GetString(6604)), EncodedStringTable.GetString(6623));
            blinkTimer.Enabled = false;
            lineGrid.InvalidateColumn(lineGrid.Columns[EncodedStringTable.GetString(6633)].Index);
            dragRowIndex = -1;
            dropMode = 0;
            return;
        }

        if (isLoaded)
        {
            return;
        }

        // OnDragOver sets Move only after storing a valid dragRowIndex, so indexing Rows with it
        // here is in range.
        if (e.Effect == DragDropEffects.Move)
        {
            dragTicks += 1;
            Application.DoEvents();
            INode target = GetRowItem(lineGrid, lineGrid.Rows[dragRowIndex]);
            INode dragged = GetRowItem(lineGrid, lineGrid.CurrentRow);

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in lineGrid.SelectedRows)
            {
                rows.Add(row);
            }
            // Sorting by display order keeps the dropped items in the order they were shown.
            rows.Sort(new Comparison<DataGridViewRow>(CompareRowsByIndex));

            int kind = dragged.NType;
            if (kind == ConstantProvider.GetInt(30))
            {
                // Only selected rows of the dragged kind are moved; rows of other kinds are
                // skipped.
                List<ILineNode> lines = new List<ILineNode>();
                foreach (DataGridViewRow row in rows)
                {
                    INode node = GetRowItem(lineGrid, row);
                    if (node.NType != ConstantProvider.GetInt(30))
                    {
                        continue;
                    }
                    lines.Add((ILineNode)node);
                }
                // The flag is true when the cursor was in the lower half of the target row (see
                // SetDropZone).
                GetLineManager().MoveLineNode(lines, target, dropMode == ConstantProvider.GetInt(3));
            }
            else if (kind == ConstantProvider.GetInt(31))
            {
                List<ILinesetNode> linesets = new List<ILinesetNode>();
                foreach (DataGridViewRow row in rows)
                {
                    INode node = GetRowItem(lineGrid, row);
                    if (node.NType == ConstantProvider.GetInt(31))
                    {
                        linesets.Add((ILinesetNode)node);
                    }
                }
                GetLineManager().MoveLinesetNode(linesets, target, dropMode == ConstantProvider.GetInt(3));
            }
            else
            {
                List<INode> nodes = new List<INode>();
                foreach (DataGridViewRow row in rows)
                {
                    INode node = GetRowItem(lineGrid, row);
                    if (node.NType == ConstantProvider.GetInt(3) || node.NType == ConstantProvider.GetInt(7))
                    {
                        nodes.Add(node);
                    }
                }

                // A target of any kind other than 31 is replaced by its line set node before the
                // move.
                if (target.NType != ConstantProvider.GetInt(31))
                {
                    target = target.GetLinesetNode();
                }
                GetLineManager().MoveObjectAndMtlNode(nodes, target, dropMode == ConstantProvider.GetInt(3));
            }

            GetUndoManager().Begin();
            activeHandle = target.GetLineNode().NativePtr;
            GetLineManager().Update();
            GetUndoManager().Accept(Names[1]);
            dropMode = 0;
            RebuildGrid(true);
        }

        // This cleanup runs after every drop, whether or not it was a Move.
        dragRowIndex = -1;
        dropMode = 0;
        blinkTimer.Enabled = false;
        lineGrid.InvalidateColumn(lineGrid.Columns[EncodedStringTable.GetString(6633)].Index);
    }

    // Decides whether the drop goes above or below the row under the cursor
    private void SetDropZone(Point point, int top, int height)
    {
        // Upper half of the row gives 2, lower half gives GetInt(3). For example, top 100 and height
        // 20 make Y 109 give 2 and Y 110 give GetInt(3).
        if (point.Y < top + height / 2)
        {
            dropMode = 2;
            return;
        }

        dropMode = ConstantProvider.GetInt(3);
    }

    // Event process while rows are dragged over the grid
    private void OnDragOver(object sender, DragEventArgs e)
    {
        // Starting at None makes every early return below refuse the drop.
        e.Effect = DragDropEffects.None;
        INode dragged = GetRowItem(lineGrid, lineGrid.CurrentRow);
        // While the grid is sorted by a column other than lineOrderColumn, kind-31 rows cannot be
        // dropped.
        if (lineGrid.SortedColumn != null && lineGrid.SortedColumn != lineOrderColumn && dragged.NType == ConstantProvider.GetInt(31))
        {
            lineGrid.InvalidateColumn(lineGrid.Columns[EncodedStringTable.GetString(6531)].Index);
            dragRowIndex = -1;
            dropMode = 0;
            return;
        }

        Point point = lineGrid.PointToClient(new Point(e.X, e.Y));
        int rowIndex = lineGrid.HitTest(point.X, point.Y).RowIndex;
        // Dropping onto a selected row of the same kind as the dragged row is refused.
        if (rowIndex != -1
            && lineGrid.SelectedRows.Contains(lineGrid.Rows[rowIndex])
            && dragged.NType == GetRowItem(lineGrid, lineGrid.Rows[rowIndex]).NType)
        {
            lineGrid.InvalidateColumn(lineGrid.Columns[EncodedStringTable.GetString(6531)].Index);
            dragRowIndex = -1;
            dropMode = 0;
            return;
        }

        // Rows from different owners can not be dragged together
        HashSet<nint> owners = new HashSet<nint>();
        foreach (DataGridViewRow row in lineGrid.SelectedRows)
        {
            INode node = GetRowItem(lineGrid, row);
            owners.Add(node.GetLineNode().NativePtr);
        }

        // Selected rows must all share one line node; a mixed selection leaves Effect at None.
        if (owners.Count > 1)
        {
            dragRowIndex = -1;
            dropMode = 0;
            return;
        }

        if (rowIndex == -1)
        {
            e.Effect = DragDropEffects.None;
        }
        else
        {
            DataGridViewRow targetRow = lineGrid.Rows[rowIndex];
            Rectangle cellRect = lineGrid.GetCellDisplayRectangle(0, targetRow.Index, false);
            int top = cellRect.Top;
            int height = targetRow.Height;
            dragRowIndex = rowIndex;
            // dragRowIndex is reset below if the drop is refused; dropRowIndex keeps this row.
            dropRowIndex = rowIndex;
            INode target = GetRowItem(lineGrid, targetRow);
            int kind = dragged.NType;

            if (kind == ConstantProvider.GetInt(31))
            {
                // Kind-31 rows move only within their own owner. A target of kind GetInt(3)+1 takes
                // them inside (mode 1), and GetInt(3)+2 places them above or below.
                if (ReferenceEquals(dragged.GetLineNode(), target.GetLineNode()))
                {
                    switch (target.NType - ConstantProvider.GetInt(3))
                    {
                        case 1:
                            e.Effect = DragDropEffects.Move;
                            dropMode = 1;
                            break;
                        case 2:
                            e.Effect = DragDropEffects.Move;
                            SetDropZone(point, top, height);
                            break;
                        default:
                            e.Effect = DragDropEffects.None;
                            dropMode = 0;
                            break;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    dropMode = 0;
                }
            }
            else if (kind == ConstantProvider.GetInt(30))
            {
                // Kind-30 rows are never accepted as a drop here.
                e.Effect = DragDropEffects.None;
                dropMode = 0;
            }
            else if (ReferenceEquals(dragged.GetLineNode(), target.GetLineNode()))
            {
                int targetKind = target.NType;
                if (targetKind == ConstantProvider.GetInt(30))
                {
                    e.Effect = DragDropEffects.None;
                    dropMode = 0;
                }
                else if (targetKind == ConstantProvider.GetInt(31))
                {
                    // The set starts with the target's line set handle. Move is allowed only if some
                    // selected row adds a different handle; a count of 1 means nothing would
                    // change.
                    HashSet<nint> parents = new HashSet<nint>();
                    parents.Add(target.GetLinesetNode().NativePtr);
                    foreach (DataGridViewRow row in lineGrid.SelectedRows)
                    {
                        INode node = GetRowItem(lineGrid, row);
                        if (node.NType == ConstantProvider.GetInt(3) || node.NType == ConstantProvider.GetInt(7))
                        {
                            parents.Add(node.GetLinesetNode().NativePtr);
                        }
                        else if (node.NType == ConstantProvider.GetInt(31))
                        {
                            // Kind-31 rows count only when they are not the target itself.
                            if ((node.NativePtr != target.NativePtr))
                            {
                                parents.Add(node.GetLinesetNode().NativePtr);
                            }
                        }
                    }

                    if (parents.Count == 1)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Move;
                        dropMode = 1;
                    }
                }
                else
                {
                    // Items that already share the target's line set node are refused.
                    if (ReferenceEquals(dragged.GetLinesetNode(), target.GetLinesetNode()))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Move;
                        SetDropZone(point, top, height);
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
                dropMode = 0;
            }
        }

        // Clears drop state for every refusal, including branches that set only Effect.
        if (e.Effect == DragDropEffects.None)
        {
            dragRowIndex = -1;
            dropMode = 0;
        }

        // Redraws the marked column after every drag-over so the drop zone shown matches dropMode.
        lineGrid.InvalidateColumn(lineGrid.Columns[EncodedStringTable.GetString(6531)].Index);
    }
}
