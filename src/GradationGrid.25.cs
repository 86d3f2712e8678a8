using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// Rebuilds whichever grid the page selector shows: page 3 uses lineGrid, every other page
	/// uses gridView. Selection, current row, sort, expansion and first displayed row are captured
	/// before the rows are cleared and reapplied after the refill.
	/// </summary>
	internal void RebuildGrid(bool restoreSort = false)
	{
		// Captured before any reset, because the reset below empties the rows this selection is
		// read from.
		List<int> nodeNumbers = CollectNodeNumbers(lineGrid);
		cellEventRaised = false;
		TimerHelper.Stop(refreshTimer3);
		TimerHelper.Stop(blinkTimer);
		TimerHelper.Stop(refreshTimer2);
		VisibilitySetter.SetVisible(statusLabel2, false);
		GlobalStateWriter.Write(GlobalStateReader.Read());
		DataLoader.Load();
		// Incremented on every rebuild; later clamped back to zero if it points past the last
		// page.
		scrollOffset += 1;
		if (BindingPositionReader.GetPosition(columnIndexSource) != 3)
		{
			gridView.IsSelecting = true;
			UpdateBeginner.Begin(UpdateTargetProvider.GetTarget(gridView));
			List<INode> selectedNodes = NodeListFactory.Create();
			SelectionCacheResetter.Reset();
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(gridView))
			{
				if (RowSelectionChecker.IsSelected(row))
				{
					NodeListWriter.Add(selectedNodes, CellStyleLookup2.GetNode(this, gridView, row));
				}
			}
			// -1 means "no scroll position to restore", for example when the grid is empty or has
			// no displayed cell.
			int firstRowIndex = -1;
			if (CountReader.GetCount(RowChildrenProvider.GetRows(gridView)) > 0 && FirstCellReader.GetFirstDisplayedCell(gridView) != null)
			{
				firstRowIndex = FirstRowReader.GetFirstDisplayedRowIndex(gridView);
			}
			// The current row's node is read now, because after the reset the row objects no
			// longer exist.
			INode currentNode = gridView.CurrentRow == null ? null : CellStyleLookup2.GetNode(this, gridView, gridView.CurrentRow);
			ResetSheet(gridView);
			ItemResetter.Reset(RowSourceReader.GetItems(gridView));
			HostResetter.Reset(ControlHost.GetHost(this));
			// Returns after the grid has already been emptied, so the grid stays cleared and the
			// update begun above is not ended on this path.
			if (isLoaded)
			{
				return;
			}
			HostPopulator.Populate(ControlHost.GetHost(this), selectedNodes, currentNode);
			// The rows are filled as the sheet's own writes (isLoading), which no edit handler stores.
			gridView.SetIsLoading(true);
			LoadMaterialRows();
			FormatRows();
			gridView.SetIsLoading(false);
			// A sort on materialOrderColumn is not reapplied after the refill.
			if (SortedColumnReader.GetSortedColumn(gridView) != null && SortedColumnReader.GetSortedColumn(gridView) != materialOrderColumn)
			{
				SortByColumn(gridView, ColumnHandleProvider.GetIndex(SortedColumnReader.GetSortedColumn(gridView)), true);
			}
			SelectionClearer.Clear(gridView);
			foreach (DataGridViewRow row in RowChildrenProvider.GetRows(gridView))
			{
				INode node = CellStyleLookup2.GetNode(this, gridView, row);
				if (node != null)
				{
					// State 2 marks a selected row and state 1 marks a linked row; every other
					// state leaves the row untouched.
					if (NodeStateReader.GetState(node) == 2)
					{
						RowSelectionSetter.SetSelected(row, true);
					}
					else if (NodeStateReader.GetState(node) == 1)
					{
						RowLinkSetter.Link(gridView, row);
					}
				}
			}
			// A saved index of 0 needs no restore. The upper bound guards against the refilled
			// list being shorter than before.
			if (firstRowIndex > 0 && firstRowIndex < CountReader.GetCount(RowChildrenProvider.GetRows(gridView)))
			{
				int index = firstRowIndex;
				// Steps backwards to the nearest visible row, because the first displayed row must
				// be a visible one. If none is found at or above the index, the scroll position is
				// left as it is.
				while (index >= 0 && !RowVisibilityChecker.IsVisible(RowChildSelector.GetRow(RowChildrenProvider.GetRows(gridView), index)))
				{
					index--;
				}
				if (index >= 0)
				{
					FirstRowWriter.SetFirstDisplayedRowIndex(gridView, index);
				}
			}
			if (!HostStateChecker.HasState(ControlHost.GetHost(this)))
			{
				UseAccent = false;
				BackColorSetter.SetBackColor(ApplyButton, AccentColor);
			}
			gridView.IsSelecting = false;
			// Integer division gives the last page index; for example, 25 items with pageSize 10
			// gives (25-1)/10 = 2, so any offset above 2 resets to page 0.
			if (ScrollOffset > (HostCountReader.GetCount(ControlHost.GetHost(this)) - 1) / pageSize)
			{
				ScrollOffset = 0;
			}
			UpdateScrollButtons();
			RefreshColorSelection();
			// The label-colour and selected-objects filters hold across the rebuild, applied as after
			// a choice in the label-colour list.
			ApplyRowFilters(this, EventArgs.Empty);
			if (activeEditor != null && EditorCheck.IsOpen(activeEditor))
			{
				UpdateGradationEditor();
			}
			UpdateEnder.End(UpdateTargetProvider.GetTarget(gridView));
			GridInvalidator.Invalidate(gridView);
			GridInvalidator.Invalidate(this);
			ColumnSizeWriter.Write(this);
			return;
		}

		lineGrid.IsSelecting = true;
		UpdateBeginner.Begin(UpdateTargetProvider.GetTarget(lineGrid));
		// Pending rows are prepared only once; the hasPendingRows flag keeps this from running
		// again.
		if (!hasPendingRows)
		{
			SaveLineTreeState();
		}
		int firstSecondaryRowIndex = -1;
		if (CountReader.GetCount(RowChildrenProvider.GetRows(lineGrid)) > 0 && FirstCellReader.GetFirstDisplayedCell(lineGrid) != null)
		{
			firstSecondaryRowIndex = FirstRowReader.GetFirstDisplayedRowIndex(lineGrid);
		}
		ResetSheet(lineGrid);
		ItemResetter.Reset(RowSourceReader.GetItems(lineGrid));
		GridCountUpdater.Update(GridOwnerProvider.GetOwner(this));
		if (isLoaded)
		{
			return;
		}
		HandleCacheBuilder.Build(GridOwnerProvider.GetOwner(this), cachedHandles, formulaHandles, pendingHandles, rootHandle, cellHandles, cellHandle);
		// Cleared so no stale handle survives the cache rebuild above.
		activeHandle = IntPtr.Zero;
		// As on the material page: the sheet's own writes, which no edit handler stores (the first
		// row, the line's, is selected while it is filled).
		lineGrid.SetIsLoading(true);
		LoadLineRows();
		lineGrid.SetIsLoading(false);
		// A sort on lineOrderColumn is not reapplied here.
		if (SortedColumnReader.GetSortedColumn(lineGrid) != null && SortedColumnReader.GetSortedColumn(lineGrid) != lineOrderColumn)
		{
			SortByColumn(lineGrid, ColumnHandleProvider.GetIndex(SortedColumnReader.GetSortedColumn(lineGrid)), true);
		}
		// The expansion layout is only recomputed when the grid is not dirty; IsDirty is cleared
		// at the end of every full rebuild.
		if (!IsDirty)
		{
			// A copy of the rows: the expansions below insert rows, and Mono's row enumerator stops
			// at a changed collection.
			foreach (PageNode row in RowChildrenProvider.GetRows(lineGrid).Cast<PageNode>().ToList())
			{
				INode rowNode = CellStyleLookup2.GetNode(this, lineGrid, row);
				if (ChildPresenceChecker.HasChildren(row))
				{
					foreach (ItemBase item in ChildRowsProvider.GetChildren(row))
					{
						PageNode child = (PageNode)(object)item;
						if (NodeSelectionChecker.IsSelected((INode)RowTagReader.GetTag(child)) && ChildPresenceChecker.HasChildren(child) && !ExpansionChecker.IsExpanded(child))
						{
							// A parent must be expanded before its child, or the child's expansion
							// stays hidden.
							if (!ExpansionChecker.IsExpanded(row))
							{
								RowExpander.Expand(row);
							}
							RowExpander.Expand(child);
						}
					}
					// Runs after the child loop, so an unselected parent collapses even if one of
					// its children was just expanded.
					if (!NodeSelectionChecker.IsSelected(rowNode))
					{
						RowCollapser.Collapse(row);
					}
				}
			}
		}
		RefreshColorSelection();
		ApplyLabelColorFilter();
		AssignNodeNumbers(lineGrid, nodeNumbers);
		// The sort direction is read from the header glyph of clickedColumn and applied to
		// sortColumn. A glyph of None skips the re-sort.
		if (restoreSort && sortColumn != null)
		{
			SortOrder sortOrder = CellLayoutFlagReader.GetSortGlyph(CellContentReader.GetHeaderCell(ColumnLookup.GetColumn(ColumnCollectionSource.GetColumns(lineGrid), clickedColumn)));
			if (sortOrder != SortOrder.None)
			{
				ListSortDirection direction = sortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
				GridSorter.Sort(lineGrid, sortColumn, direction);
			}
		}
		SelectionClearer.Clear(lineGrid);
		// Linking runs before selection, so the current cell is set first; of several linked rows,
		// the last visible one ends up current.
		foreach (DataGridViewRow row in RowChildrenProvider.GetRows(lineGrid))
		{
			if (NodeStateReader.GetState(CellStyleLookup2.GetNode(this, lineGrid, row)) == 1 && RowVisibilityChecker.IsVisible(row))
			{
				RowLinkSetter.Link(lineGrid, row);
				CurrentCellSetter.SetCurrentCell(lineGrid, RowCellLocator.GetCell(RowCellsReader.GetCells(row), 0));
			}
		}
		foreach (DataGridViewRow row in RowChildrenProvider.GetRows(lineGrid))
		{
			if (NodeStateReader.GetState(CellStyleLookup2.GetNode(this, lineGrid, row)) == 2 && RowVisibilityChecker.IsVisible(row))
			{
				RowSelectionSetter.SetSelected(row, true);
			}
		}
		if (firstSecondaryRowIndex > 0 && firstSecondaryRowIndex < CountReader.GetCount(RowChildrenProvider.GetRows(lineGrid)))
		{
			int index = firstSecondaryRowIndex;
			while (index >= 0 && !RowVisibilityChecker.IsVisible(RowChildSelector.GetRow(RowChildrenProvider.GetRows(lineGrid), index)))
			{
				index--;
			}
			if (index >= 0)
			{
				FirstRowWriter.SetFirstDisplayedRowIndex(lineGrid, index);
			}
		}
		// Lets the next rebuild recompute the expansion state.
		IsDirty = false;
		lineGrid.IsSelecting = false;
		UpdateEnder.End(UpdateTargetProvider.GetTarget(lineGrid));
		GridInvalidator.Invalidate(lineGrid);
		GridInvalidator.Invalidate(this);
		FooterWriter.Write(this);
	}

	/// <summary>
	/// Clears the stored sort column and removes the header glyphs; it does not reorder the rows
	/// already shown.
	/// </summary>
	private void OnSortReset(object sender, EventArgs e)
	{
		sortColumn = null;
		if (GridVisibilityChecker.IsVisible(gridView) && SortedColumnReader.GetSortedColumn(gridView) != null)
		{
			SortGlyphSetter.SetSortGlyph(CellContentReader.GetHeaderCell(SortedColumnReader.GetSortedColumn(gridView)), SortOrder.None);
		}
		if (GridVisibilityChecker.IsVisible(lineGrid) && SortedColumnReader.GetSortedColumn(lineGrid) != null)
		{
			SortGlyphSetter.SetSortGlyph(CellContentReader.GetHeaderCell(SortedColumnReader.GetSortedColumn(lineGrid)), SortOrder.None);
		}
	}

	private GridView GetPageGrid(int page)
	{
		if (page != 3)
		{
			return gridView;
		}
		return lineGrid;
	}

	private DataGridViewColumn GetLabelColorColumn(int page)
	{
		if (page != 3)
		{
			return colStatus;
		}
		return linesetLabelColorColumn;
	}

	/// <summary>
	/// Document position 0 resets the gradation. The last entry is the custom choice: it opens the
	/// editor, then moves the list back to PageNumber. Any other entry hides the rows whose colour
	/// differs from the selected one.
	/// </summary>
	private void ApplyLabelColorFilter()
	{
		if (Document == null || columnIndexSource == null)
		{
			return;
		}
		int page = BindingPositionReader.GetPosition(columnIndexSource);
		GridView grid = GetPageGrid(page);
		if (BindingPositionReader.GetPosition(Document) == 0)
		{
			ShowAllRows(grid);
		}
		else if (BindingPositionReader.GetPosition(Document) == ListCountReader.GetCount(CellStyleLookup.GetList(Document)) - 1)
		{
			int columnIndex = ColumnHandleProvider.GetIndex(GetLabelColorColumn(page));
			DataGridViewCellEventArgs args = CellEventArgsFactory.Create(columnIndex, grid.CurrentRow == null ? -1 : ColumnHandleProvider.GetIndex(grid.CurrentRow));
			OpenColorPicker(grid, args);
			if (PageNumber < ListCountReader.GetCount(CellStyleLookup.GetList(Document)))
			{
				// The handler is detached while the position is moved back, so restoring the
				// position does not re-enter OnLabelColorIndexChanged.
				ItemsHandlerSetter.Detach(Document, new EventHandler(OnLabelColorIndexChanged));
				ControlBinder.SetPosition(Document, PageNumber);
				EventAttacher.Attach(Document, new EventHandler(OnLabelColorIndexChanged));
			}
		}
		else if (page == 3)
		{
			// A colour starts from all rows, so the rows an earlier colour hid are listed again.
			ShowAllRows(grid);
			BindingPositionReader.GetPosition(Document);
			Color targetColor = (Color)BindingCurrentReader.GetCurrent(Document);
			foreach (ItemBase item in RowSourceReader.GetItems(lineGrid))
			{
				PageNode row = (PageNode)(object)item;
				// A parent row stays visible only if at least one of its children matches the
				// colour.
				bool hideRow = true;
				foreach (ItemBase childItem in ChildRowsProvider.GetChildren(row))
				{
					PageNode child = (PageNode)(object)childItem;
					ILinesetNode linesetNode = (ILinesetNode)RowTagReader.GetTag(child);
					Color color = PositionCalculator.GetColor(FontLookup.Get(sheet), ValueUnwrapper.Unwrap(ValueWrapperReader.Read(BindingResolver.Resolve(linesetNode))));
					if (!color.Equals(targetColor))
					{
						// The grandchildren of an expanded child are hidden explicitly, so they
						// are not left showing under a hidden child.
						if (ExpansionChecker.IsExpanded(child))
						{
							foreach (ItemBase grandChild in ChildRowsProvider.GetChildren(child))
							{
								RowVisibilitySetter.SetVisible((PageNode)(object)grandChild, false);
							}
						}
						RowVisibilitySetter.SetVisible(child, false);
					}
					else
					{
						if (RowOwnerReader.GetOwner(child) != null)
						{
							ShowWithAncestors(RowOwnerReader.GetOwner(child));
						}
						hideRow = false;
					}
				}
				if (hideRow)
				{
					RowVisibilitySetter.SetVisible(row, false);
				}
			}
		}
		else
		{
			ShowAllRows(grid);
			BindingPositionReader.GetPosition(Document);
			Color targetColor = (Color)BindingCurrentReader.GetCurrent(Document);
			foreach (DataGridViewRow row in RowChildrenProvider.GetRows(gridView))
			{
				IMtlNode material = (IMtlNode)(object)CellStyleLookup2.GetNode(this, gridView, row);
				if (material != null)
				{
					Color color = PositionCalculator.GetColor(FontLookup.Get(sheet), ValueUnwrapper.Unwrap(ItemHandleReader.GetHandle(material)));
					if (!color.Equals(targetColor))
					{
						RowVisibilitySetter.SetVisible(row, false);
					}
				}
			}
		}
		// Records the current entry, which the custom choice later returns the list to.
		PageNumber = BindingPositionReader.GetPosition(Document);
	}

	private void OnIdle(object sender, EventArgs e)
	{
	}

	private void OnLabelColorIndexChanged(object sender, EventArgs e)
	{
		int page = BindingPositionReader.GetPosition(columnIndexSource);
		// Any entry except the last returns: ApplyRowFilters filters the rows once the choice is committed.
		if (BindingPositionReader.GetPosition(Document) != ListCountReader.GetCount(CellStyleLookup.GetList(Document)) - 1)
		{
			return;
		}
		GridView grid = GetPageGrid(page);
		DataGridViewColumn column = GetLabelColorColumn(page);
		List<DataGridViewRow> selectedRows = RowListFactory.Create();
		foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
		{
			RowListWriter.Add(selectedRows, row);
		}
		// Rows are ordered by index so the fallback below picks a stable first row.
		selectedRows = selectedRows.OrderBy<DataGridViewRow, int>(row => row.Index).ToList();
		int columnIndex = ColumnHandleProvider.GetIndex(column);
		int rowIndex;
		if (CollectionCountReader.GetCount(GridSelectionSource.GetSelectedRows(grid)) != 0)
		{
			rowIndex = grid.CurrentRow == null ? ColumnHandleProvider.GetIndex(RowListReader.GetAt(selectedRows, 0)) : ColumnHandleProvider.GetIndex(grid.CurrentRow);
		}
		else
		{
			rowIndex = -1;
		}
		DataGridViewCellEventArgs args = CellEventArgsFactory.Create(columnIndex, rowIndex);
		OpenColorPicker(grid, args);
		// Detach, set and attach keep the restore of PageNumber from raising this handler again.
		ItemsHandlerSetter.Detach(Document, new EventHandler(OnLabelColorIndexChanged));
		ControlBinder.SetPosition(Document, PageNumber);
		EventAttacher.Attach(Document, new EventHandler(OnLabelColorIndexChanged));
	}

	private void OnColumnAdded(object sender, DataGridViewColumnEventArgs e)
	{
		ColumnSortModeSetter.Set(ColumnEventReader.GetColumn(e), ConstantProvider.GetFloat(22));
	}
}
