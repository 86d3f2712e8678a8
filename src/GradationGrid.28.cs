using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
    private void OnRemoveRowsClick(object sender, EventArgs e)
    {
        int gridIndex = ColumnIndexReader.Read(columnIndexSource);
        GridView grid = GetPageGrid(gridIndex);
        int columnIndex = gridIndex == ConstantProvider.GetInt(3)
            ? ColumnHandleProvider.IndexOf(lineTreeColumn)
            : ColumnHandleProvider.IndexOf(materialTreeColumn);
        // The selected rows are copied before the current cell moves, because setting CurrentCell
        // in a DataGridView resets the selection. They are reselected afterwards.
        List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
        if (grid.CurrentRow != null)
        {
            foreach (DataGridViewRow row in GridSelectionSource.SelectedRows(grid))
            {
                selectedRows.Add(row);
            }
            // IsSelecting stays true while the current cell and selection are rewritten, and is
            // cleared only after every copied row is selected again.
            grid.IsSelecting = true;
            GridFlagWriter.Set(grid, true);
            CellBindingWriter.Write(ViewModelReader.Read(CellResolver.Resolve(grid)),
                ColorFactory2.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97)));
            // The new current cell stays in the current row but moves to the column chosen above,
            // which depends on which grid was resolved.
            CurrentCellWriter.Set(grid, RowCellLocator.At(RowCellsReader.Cells(grid.CurrentRow), columnIndex));
            foreach (DataGridViewRow row in selectedRows)
            {
                RowSelectionSetter.SetSelected(row, true);
            }
            grid.IsSelecting = false;
        }
    }

    private void OnScrolled(object sender, ScrollEventArgs e)
    {
        GridEditEnder.EndEdit(sender as GridView);
    }

    private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        // The secondary grid is moved back to its own offset on Y, while its X, width and height
        // are kept.
        Rectangle bounds = BoundsReader.Read(lineGrid);
        RectYWriter.SetY(ref bounds, OffsetReader.Read(lineGrid));
        BoundsWriter.Write(lineGrid, bounds);
    }

    private void OnGridResized(object sender, EventArgs e)
    {
        Rectangle bounds = BoundsReader.Read(lineGrid);
        RectYWriter.SetY(ref bounds, OffsetReader.Read(lineGrid));
        BoundsWriter.Write(lineGrid, bounds);
        // After a resize the grid is also redrawn, which a column-width change does not do.
        GridRefresher.Refresh(lineGrid);
    }

    private void OnClearClick(object sender, EventArgs e)
    {
        GridRefresher.Refresh(gridView);
    }

    private void OnKeyDownPreview(object sender, KeyEventArgs e)
    {
        KeyPressSuppressor.Set(e, true);
    }

    public void ClearState()
    {
    }

    public void RefreshState()
    {
    }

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
        // A mouse press on either grid commits pending edits in both grids, so a value typed in
        // one is not lost when focus moves to the other.
        GridEditCommitter.Commit(gridView);
        GridEditCommitter.Commit(lineGrid);
    }

    private void OnMouseUpGrid(object sender, MouseEventArgs e)
    {
        GridEditEnder.EndEdit(lineGrid);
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
        // For either of these two keys the grid's default handling is cancelled and the key press
        // is swallowed.
        if ((int)KeyCodeReader.Read(e) == ConstantProvider.GetInt(10) || (int)KeyCodeReader.Read(e) == ConstantProvider.GetInt(57))
        {
            KeyHandledWriter.Set(e, true);
            KeyPressSuppressor.Set(e, true);
        }
        if (PrimaryModifierChecker.IsDown(e))
        {
            Keys key = KeyCodeReader.Read(e);
            if ((int)key == ConstantProvider.GetInt(174))
            {
                // The pending edit is committed only if ending it succeeded. Otherwise the grid
                // stays in edit mode and nothing is written.
                if (GridEditEnder.EndEdit(grid))
                {
                    GridEditCommitter.Commit(grid);
                }
                if (FocusReader.IsFocused(gridView))
                {
                    gridView.IsSelecting = true;
                }
                else
                {
                    lineGrid.IsSelecting = true;
                }
                // Every row of the grid that raised the key is selected while the focused grid has
                // IsSelecting set.
                foreach (DataGridViewRow row in RowChildrenProvider.Rows(grid))
                {
                    RowSelectionSetter.SetSelected(row, true);
                }
                // Row 0 is deselected here and selected again only after IsSelecting is cleared.
                // That way the last selection change of the select-all happens with the flag off,
                // and only when the grid has at least one row.
                if (FocusReader.IsFocused(gridView) && CountReader.Count(RowChildrenProvider.Rows(gridView)) > 0)
                {
                    RowSelectionSetter.SetSelected(RowChildSelector.At(RowChildrenProvider.Rows(gridView), 0), false);
                }
                if (FocusReader.IsFocused(lineGrid) && CountReader.Count(RowChildrenProvider.Rows(lineGrid)) > 0)
                {
                    RowSelectionSetter.SetSelected(RowChildSelector.At(RowChildrenProvider.Rows(lineGrid), 0), false);
                }
                if (FocusReader.IsFocused(gridView))
                {
                    gridView.IsSelecting = false;
                    if (CountReader.Count(RowChildrenProvider.Rows(gridView)) > 0)
                    {
                        RowSelectionSetter.SetSelected(RowChildSelector.At(RowChildrenProvider.Rows(gridView), 0), true);
                    }
                }
                else
                {
                    lineGrid.IsSelecting = false;
                    if (CountReader.Count(RowChildrenProvider.Rows(lineGrid)) > 0)
                    {
                        RowSelectionSetter.SetSelected(RowChildSelector.At(RowChildrenProvider.Rows(lineGrid), 0), true);
                    }
                }
            }
            else if ((int)key == ConstantProvider.GetInt(27))
            {
                if (GridEditEnder.EndEdit(grid))
                {
                    GridEditCommitter.Commit(grid);
                }
                UpdateColorPicker();
            }
        }
        // This shortcut runs after the modifier branch above, so one key event can trigger both.
        if ((int)KeyCodeReader.Read(e) == ConstantProvider.GetInt(175)
            || (SecondaryModifierChecker.IsDown(e) && (int)KeyCodeReader.Read(e) == ConstantProvider.GetInt(176)))
        {
            ShowCellContextMenu(grid);
        }
    }

    private void OnGridMouseMove(object sender, MouseEventArgs e)
    {
    }

    private void ShowPage(int page)
    {
        if (SelectedTabReader.Read(TabHost) == zoneColorTab || SelectedTabReader.Read(TabHost) == zoneListTab)
        {
            int visibleCount = pageSize;
            // Both bounds are exclusive. With pageSize 10, page 2 and a scroll value of 25,
            // visibleCount is 25 - 20 = 5. A value of exactly 20 or 30 leaves all 10 columns
            // visible.
            if (ScrollValueReader.Read(ControlHost.Get(this)) > page * pageSize
                && ScrollValueReader.Read(ControlHost.Get(this)) < (page + 1) * pageSize)
            {
                visibleCount = ScrollValueReader.Read(ControlHost.Get(this)) - page * pageSize;
            }
            for (int column = 0; column < pageSize; column++)
            {
                if (column < visibleCount)
                {
                    ColumnVisibilitySetter.Set(labelColumns[column], true);
                    // On the grid tab only the label column of each slot is shown. The other six
                    // column groups are switched on only on the chart tab.
                    if (SelectedTabReader.Read(TabHost) != zoneListTab)
                    {
                        continue;
                    }
                    ColumnVisibilitySetter.Set(detailColumns[column], true);
                    ColumnVisibilitySetter.Set(amountColumns[column], true);
                    ColumnVisibilitySetter.Set(dropdownColumns[column], true);
                    ColumnVisibilitySetter.Set(noteColumns[column], true);
                    ColumnVisibilitySetter.Set(checkColumns[column], true);
                    ColumnVisibilitySetter.Set(zoneMapAmountColumns[column], true);
                    ColumnVisibilitySetter.Set(buttonColumns[column], true);
                    continue;
                }
                ColumnVisibilitySetter.Set(labelColumns[column], false);
                // Hiding mirrors the showing above: outside the chart tab only the label column is
                // hidden, and the others keep their current visibility.
                if (SelectedTabReader.Read(TabHost) == zoneListTab)
                {
                    ColumnVisibilitySetter.Set(detailColumns[column], false);
                    ColumnVisibilitySetter.Set(amountColumns[column], false);
                    ColumnVisibilitySetter.Set(dropdownColumns[column], false);
                    ColumnVisibilitySetter.Set(noteColumns[column], false);
                    ColumnVisibilitySetter.Set(checkColumns[column], false);
                    ColumnVisibilitySetter.Set(zoneMapAmountColumns[column], false);
                    ColumnVisibilitySetter.Set(buttonColumns[column], false);
                }
            }
            for (int column = 0; column < pageSize; column++)
            {
                string format = ResourceLookup.GetText(EncodedStringTable.GetString(6175));
                // Column headers are numbered from one across pages. With pageSize 10, page 2 and
                // column 0, the header gets 21.
                int number = pageSize * page + column + 1;
                ControlTextWriter.Write(labelColumns[column], KeyLookup.Format(format, IntToStringConverter.Convert(ref number)));
            }
            // The page's values are the sheet's own writes, as while RebuildGrid fills the rows.
            bool loading = gridView.GetIsLoading();
            gridView.SetIsLoading(true);
            foreach (DataGridViewRow row in RowChildrenProvider.Rows(gridView))
            {
                INode node = CellStyleLookup2.Find(this, gridView, row);
                // Only rows whose node is of this kind carry zones; every other row, and a row
                // without a node, keeps its cells as they were.
                if (node == null || ResultInspector.Kind(node) != ConstantProvider.GetInt(3))
                {
                    continue;
                }
                List<IZone> zones = ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read((IMtlNode)node)));
                for (int column = 0; column < pageSize; column++)
                {
                    // Slots past the last zone on this page are cleared and made read-only below,
                    // so a short final page never shows values left over from the previous page.
                    if (pageSize * page + column < ZoneCountReader2.Count(zones))
                    {
                        IZone zone = ZoneParamsLookup.At(zones, pageSize * page + column);

                        DataGridViewTextBoxCell labelCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(labelColumns[column]));
                        CellStyleApplier.Apply(labelCell, IconLookup.Find(ValueConverter.Convert(DataPointConverter.Convert(zone)),
                            ColumnHandleProvider.IndexOf(checkColumns[column]), ColumnHandleProvider.IndexOf(buttonColumns[column])));
                        ReadOnlyWriter.Set(labelCell, false);

                        DataGridViewTextBoxCell amountCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(amountColumns[column]));
                        CellValueWriter.Write(amountCell, ZoneLabelReader.Read(zone));
                        ReadOnlyWriter.Set(amountCell, false);

                        DataGridViewComboBoxCell dropdownCell = (DataGridViewComboBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(dropdownColumns[column]));
                        // The zone value is used as a position in the dropdown's data source.
                        // Column 1 of that DataRowView is the text written into the cell.
                        int itemIndex = (int)IndexValueConverter.Convert(DataPointConverter.Convert(zone));
                        CellValueWriter.Write(dropdownCell, StringBuilderText.Text(DataRowItemReader.Item(
                            DataRowReader.Row(ListItemReader.At(ColumnDataSourceReader.Read(dropdownColumns[column]), itemIndex) as DataRowView), 1)));
                        ReadOnlyWriter.Set(dropdownCell, false);

                        DataGridViewTextBoxCell noteCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(noteColumns[column]));
                        CellValueWriter.Write(noteCell, ErrorMessageBuilder.Build(this, ValidationWrapper.Wrap(DataPointConverter.Convert(zone))));
                        ReadOnlyWriter.Set(noteCell, false);

                        DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(checkColumns[column]));
                        CellValueWriter.Write(checkCell, BoolValueConverter.Convert(ZoneValueReader.Read(zone)));
                        ReadOnlyWriter.Set(checkCell, false);

                        DataGridViewTextBoxCell textCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(zoneMapAmountColumns[column]));
                        CellValueWriter.Write(textCell, ErrorMessageBuilder.Build(this, TextWrapper.Wrap(ZoneValueReader.Read(zone))));
                        ReadOnlyWriter.Set(textCell, false);

                        DataGridViewButtonCell buttonCell = (DataGridViewButtonCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(buttonColumns[column]));
                        CellValueWriter.Write(buttonCell, ButtonTextFormatter.Format(ZoneValueReader.Read(zone)));
                        CellStyleApplier.Apply(buttonCell, ZoneValueReader.Read(zone));
                        ReadOnlyWriter.Set(buttonCell, false);
                        continue;
                    }

                    // Each empty slot gets a neutral value that fits its cell type: null for text
                    // and combo cells, false for the checkbox, 0 for the fourth text column and an
                    // empty caption for the button.
                    DataGridViewTextBoxCell emptyLabelCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(labelColumns[column]));
                    CellStyleApplier.Apply(emptyLabelCell, null);
                    ReadOnlyWriter.Set(emptyLabelCell, true);

                    DataGridViewTextBoxCell emptyAmountCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(amountColumns[column]));
                    CellValueWriter.Write(emptyAmountCell, null);
                    ReadOnlyWriter.Set(emptyAmountCell, true);

                    DataGridViewComboBoxCell emptyDropdownCell = (DataGridViewComboBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(dropdownColumns[column]));
                    CellValueWriter.Write(emptyDropdownCell, null);
                    ReadOnlyWriter.Set(emptyDropdownCell, true);

                    DataGridViewTextBoxCell emptyNoteCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(noteColumns[column]));
                    CellValueWriter.Write(emptyNoteCell, null);
                    ReadOnlyWriter.Set(emptyNoteCell, true);

                    DataGridViewCheckBoxCell emptyCheckCell = (DataGridViewCheckBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(checkColumns[column]));
                    CellValueWriter.Write(emptyCheckCell, false);
                    ReadOnlyWriter.Set(emptyCheckCell, true);

                    DataGridViewTextBoxCell emptyTextCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(zoneMapAmountColumns[column]));
                    CellValueWriter.Write(emptyTextCell, 0);
                    ReadOnlyWriter.Set(emptyTextCell, true);

                    DataGridViewButtonCell emptyButtonCell = (DataGridViewButtonCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(buttonColumns[column]));
                    CellValueWriter.Write(emptyButtonCell, "");
                    CellStyleApplier.Apply(emptyButtonCell, null);
                    ReadOnlyWriter.Set(emptyButtonCell, true);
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
        foreach (DataGridViewRow row in RowChildrenProvider.Rows(gridView))
        {
            INode node = CellStyleLookup2.Find(this, gridView, row);
            if (node == null || ResultInspector.Kind(node) != ConstantProvider.GetInt(3))
            {
                continue;
            }
            List<IZone> zones = ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read((IMtlNode)node)));
            for (int column = 0; column < pageSize; column++)
            {
                if (pageSize * page + column < ZoneCountReader2.Count(zones))
                {
                    IZone zone = ZoneParamsLookup.At(zones, pageSize * page + column);
                    DataGridViewTextBoxCell labelCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(labelColumns[column]));
                    CellStyleApplier.Apply(labelCell, IconLookup.Find(ValueConverter.Convert(DataPointConverter.Convert(zone)),
                        ColumnHandleProvider.IndexOf(checkColumns[column]), ColumnHandleProvider.IndexOf(buttonColumns[column])));
                    ReadOnlyWriter.Set(labelCell, false);
                    continue;
                }
                DataGridViewTextBoxCell emptyLabelCell = (DataGridViewTextBoxCell)RowCellLocator.At(RowCellsReader.Cells(row), ColumnHandleProvider.IndexOf(labelColumns[column]));
                CellStyleApplier.Apply(emptyLabelCell, null);
                ReadOnlyWriter.Set(emptyLabelCell, true);
            }
        }
    }

    /// <summary>
    /// True only if the index belongs to one of the label columns. The other column groups are
    /// never matched.
    /// </summary>
    private bool IsLabelColumn(int columnIndex)
    {
        foreach (DataGridViewTextBoxColumn column in labelColumns)
        {
            if (ColumnHandleProvider.IndexOf(column) == columnIndex)
            {
                return true;
            }
        }
        return false;
    }

    private bool HasPendingChanges()
    {
        // Returns false only when the page check passes and colorStepCount differs from
        // ScrollOffset. Every other path returns true.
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
