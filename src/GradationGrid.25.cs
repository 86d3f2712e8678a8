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
		// Captured before any reset, because the reset below empties the rows these node numbers
		// are read from.
		List<int> nodeNumbers = CollectNodeNumbers(lineGrid);
		cellEventRaised = false;
		refreshTimer3.Stop();
		blinkTimer.Stop();
		refreshTimer2.Stop();
		statusLabel2.Visible = false;
		Cursor.Current = Cursors.WaitCursor;
		Application.DoEvents();
		// Incremented on every rebuild; later clamped back to zero if it points past the last
		// page.
		scrollOffset += 1;
		if (columnIndexSource.SelectedIndex != 3)
		{
			gridView.IsSelecting = true;
			RedrawHelper.BeginBulkUpdate(gridView.Handle);
			List<INode> selectedNodes = new List<INode>();
			Application.DoEvents();
			foreach (DataGridViewRow row in gridView.SelectedRows)
			{
				if (row.Selected)
				{
					selectedNodes.Add(GetRowItem(gridView, row));
				}
			}
			// -1 means "no scroll position to restore", for example when the grid is empty or has
			// no displayed cell.
			int firstRowIndex = -1;
			if (gridView.Rows.Count > 0 && gridView.FirstDisplayedCell != null)
			{
				firstRowIndex = gridView.FirstDisplayedScrollingRowIndex;
			}
			// The current row's node is read now, because after the reset the row objects no
			// longer exist.
			INode currentNode = gridView.CurrentRow == null ? null : GetRowItem(gridView, gridView.CurrentRow);
			ResetSheet(gridView);
			gridView.GetNodes().Clear();
			GetMtlManager().LoadMtlsFromScene();
			// Returns after the grid has already been emptied, so the grid stays cleared and the
			// update begun above is not ended on this path.
			if (isLoaded)
			{
				return;
			}
			GetMtlManager().Select(selectedNodes, currentNode);
			// The rows are filled as the sheet's own writes (isLoading), which no edit handler stores.
			gridView.SetIsLoading(true);
			LoadMaterialRows();
			FormatRows();
			gridView.SetIsLoading(false);
			// A sort on materialOrderColumn is not reapplied after the refill.
			if (gridView.SortedColumn != null && gridView.SortedColumn != materialOrderColumn)
			{
				SortByColumn(gridView, gridView.SortedColumn.Index, true);
			}
			gridView.ClearSelection();
			foreach (DataGridViewRow row in gridView.Rows)
			{
				INode node = GetRowItem(gridView, row);
				if (node != null)
				{
					// State 2 marks a selected row and state 1 marks a linked row; every other
					// state leaves the row untouched.
					if (node.SelectedState == 2)
					{
						row.Selected = true;
					}
					else if (node.SelectedState == 1)
					{
						gridView.SetCurrentRow(row);
					}
				}
			}
			// A saved index of 0 needs no restore. The upper bound guards against the refilled
			// list being shorter than before.
			if (firstRowIndex > 0 && firstRowIndex < gridView.Rows.Count)
			{
				int index = firstRowIndex;
				// Steps backwards to the nearest visible row, because the first displayed row must
				// be a visible one. If none is found at or above the index, the scroll position is
				// left as it is.
				while (index >= 0 && !gridView.Rows[index].Visible)
				{
					index--;
				}
				if (index >= 0)
				{
					gridView.FirstDisplayedScrollingRowIndex = index;
				}
			}
			if (!GetMtlManager().HasSelectedMaxObject())
			{
				UseAccent = false;
				ApplyButton.BackColor = AccentColor;
			}
			gridView.IsSelecting = false;
			// Integer division gives the last page index; for example, 25 items with pageSize 10
			// gives (25-1)/10 = 2, so any offset above 2 resets to page 0.
			if (ScrollOffset > (GetMtlManager().ZoneMax - 1) / pageSize)
			{
				ScrollOffset = 0;
			}
			UpdateScrollButtons();
			RefreshColorSelection();
			// The label-colour and selected-objects filters hold across the rebuild, applied as after
			// a choice in the label-colour list.
			ApplyRowFilters(this, EventArgs.Empty);
			if (activeEditor != null && activeEditor.IsShown)
			{
				UpdateGradationEditor();
			}
			RedrawHelper.EndBulkUpdate(gridView.Handle);
			gridView.Invalidate();
			Invalidate();
			UpdateMaterialSelectionCount();
			return;
		}

		lineGrid.IsSelecting = true;
		RedrawHelper.BeginBulkUpdate(lineGrid.Handle);
		// Pending rows are prepared only once; the hasPendingRows flag keeps this from running
		// again.
		if (!hasPendingRows)
		{
			SaveLineTreeState();
		}
		int firstSecondaryRowIndex = -1;
		if (lineGrid.Rows.Count > 0 && lineGrid.FirstDisplayedCell != null)
		{
			firstSecondaryRowIndex = lineGrid.FirstDisplayedScrollingRowIndex;
		}
		ResetSheet(lineGrid);
		lineGrid.GetNodes().Clear();
		GetLineManager().LoadLineFormScene();
		if (isLoaded)
		{
			return;
		}
		GetLineManager().OpenAndSelect(cachedHandles, formulaHandles, pendingHandles, rootHandle, cellHandles, cellHandle);
		// Cleared so no stale handle survives the cache rebuild above.
		activeHandle = IntPtr.Zero;
		// As on the material page: the sheet's own writes, which no edit handler stores (the first
		// row, the line's, is selected while it is filled).
		lineGrid.SetIsLoading(true);
		LoadLineRows();
		lineGrid.SetIsLoading(false);
		// A sort on lineOrderColumn is not reapplied here.
		if (lineGrid.SortedColumn != null && lineGrid.SortedColumn != lineOrderColumn)
		{
			SortByColumn(lineGrid, lineGrid.SortedColumn.Index, true);
		}
		// The expansion layout is only recomputed when the grid is not dirty; IsDirty is cleared
		// at the end of every full rebuild.
		if (!IsDirty)
		{
			// A copy of the rows: the expansions below insert rows, and Mono's row enumerator stops
			// at a changed collection.
			foreach (PageNode row in lineGrid.Rows.Cast<PageNode>().ToList())
			{
				INode rowNode = GetRowItem(lineGrid, row);
				if (row.HasChildren)
				{
					foreach (ItemBase item in row.GetNodes())
					{
						PageNode child = (PageNode)item;
						if (((INode)child.Tag).IsOpen && child.HasChildren && !child.IsExpanded())
						{
							// A parent must be expanded before its child, or the child's expansion
							// stays hidden.
							if (!row.IsExpanded())
							{
								row.Expand();
							}
							child.Expand();
						}
					}
					// Runs after the child loop, so an unselected parent collapses even if one of
					// its children was just expanded.
					if (!rowNode.IsOpen)
					{
						row.Collapse();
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
			SortOrder sortOrder = lineGrid.Columns[clickedColumn].HeaderCell.SortGlyphDirection;
			if (sortOrder != SortOrder.None)
			{
				ListSortDirection direction = sortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
				lineGrid.Sort(sortColumn, direction);
			}
		}
		lineGrid.ClearSelection();
		// Linking runs before selection, so the current cell is set first; of several linked rows,
		// the last visible one ends up current.
		foreach (DataGridViewRow row in lineGrid.Rows)
		{
			if (GetRowItem(lineGrid, row).SelectedState == 1 && row.Visible)
			{
				lineGrid.SetCurrentRow(row);
				lineGrid.CurrentCell = row.Cells[0];
			}
		}
		foreach (DataGridViewRow row in lineGrid.Rows)
		{
			if (GetRowItem(lineGrid, row).SelectedState == 2 && row.Visible)
			{
				row.Selected = true;
			}
		}
		if (firstSecondaryRowIndex > 0 && firstSecondaryRowIndex < lineGrid.Rows.Count)
		{
			int index = firstSecondaryRowIndex;
			while (index >= 0 && !lineGrid.Rows[index].Visible)
			{
				index--;
			}
			if (index >= 0)
			{
				lineGrid.FirstDisplayedScrollingRowIndex = index;
			}
		}
		// Lets the next rebuild recompute the expansion state.
		IsDirty = false;
		lineGrid.IsSelecting = false;
		RedrawHelper.EndBulkUpdate(lineGrid.Handle);
		lineGrid.Invalidate();
		Invalidate();
		UpdateLineSelectionCounts();
	}

	/// <summary>
	/// Clears the stored sort column and removes the header glyphs; it does not reorder the rows
	/// already shown.
	/// </summary>
	private void OnSortReset(object sender, EventArgs e)
	{
		sortColumn = null;
		if (gridView.Visible && gridView.SortedColumn != null)
		{
			gridView.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
		}
		if (lineGrid.Visible && lineGrid.SortedColumn != null)
		{
			lineGrid.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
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
	/// Document position 0 shows all rows. The last entry is the custom choice: it opens the
	/// editor, then moves the list back to PageNumber. Any other entry hides the rows whose colour
	/// differs from the selected one.
	/// </summary>
	private void ApplyLabelColorFilter()
	{
		if (Document == null || columnIndexSource == null)
		{
			return;
		}
		int page = columnIndexSource.SelectedIndex;
		GridView grid = GetPageGrid(page);
		if (Document.SelectedIndex == 0)
		{
			ShowAllRows(grid);
		}
		else if (Document.SelectedIndex == Document.Items.Count - 1)
		{
			int columnIndex = GetLabelColorColumn(page).Index;
			DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(columnIndex, grid.CurrentRow == null ? -1 : grid.CurrentRow.Index);
			OpenColorPicker(grid, args);
			if (PageNumber < Document.Items.Count)
			{
				// The handler is detached while the position is moved back, so restoring the
				// position does not re-enter OnLabelColorIndexChanged.
				Document.SelectedIndexChanged -= new EventHandler(OnLabelColorIndexChanged);
				Document.SelectedIndex = PageNumber;
				Document.SelectedIndexChanged += new EventHandler(OnLabelColorIndexChanged);
			}
		}
		else if (page == 3)
		{
			// A colour starts from all rows, so the rows an earlier colour hid are listed again.
			ShowAllRows(grid);
			Color targetColor = (Color)Document.SelectedItem;
			foreach (ItemBase item in lineGrid.GetNodes())
			{
				PageNode row = (PageNode)item;
				// A parent row stays visible only if at least one of its children matches the
				// colour.
				bool hideRow = true;
				foreach (ItemBase childItem in row.GetNodes())
				{
					PageNode child = (PageNode)childItem;
					ILinesetNode linesetNode = (ILinesetNode)child.Tag;
					Color color = sheet.GammaConverter.Convert(linesetNode.Lineset.UserDef.Label);
					if (!color.Equals(targetColor))
					{
						// The grandchildren of an expanded child are hidden explicitly, so they
						// are not left showing under a hidden child.
						if (child.IsExpanded())
						{
							foreach (ItemBase grandChild in child.GetNodes())
							{
								((PageNode)grandChild).Visible = false;
							}
						}
						child.Visible = false;
					}
					else
					{
						if (child.GetParentNode() != null)
						{
							ShowWithAncestors(child.GetParentNode());
						}
						hideRow = false;
					}
				}
				if (hideRow)
				{
					row.Visible = false;
				}
			}
		}
		else
		{
			ShowAllRows(grid);
			Color targetColor = (Color)Document.SelectedItem;
			foreach (DataGridViewRow row in gridView.Rows)
			{
				IMtlNode material = (IMtlNode)GetRowItem(gridView, row);
				if (material != null)
				{
					Color color = sheet.GammaConverter.Convert(material.UserDef.Label);
					if (!color.Equals(targetColor))
					{
						row.Visible = false;
					}
				}
			}
		}
		// Records the current entry, which the custom choice later returns the list to.
		PageNumber = Document.SelectedIndex;
	}

	private void OnIdle(object sender, EventArgs e)
	{
	}

	private void OnLabelColorIndexChanged(object sender, EventArgs e)
	{
		int page = columnIndexSource.SelectedIndex;
		// Any entry except the last returns: ApplyRowFilters filters the rows once the choice is committed.
		if (Document.SelectedIndex != Document.Items.Count - 1)
		{
			return;
		}
		GridView grid = GetPageGrid(page);
		DataGridViewColumn column = GetLabelColorColumn(page);
		List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
		foreach (DataGridViewRow row in grid.SelectedRows)
		{
			selectedRows.Add(row);
		}
		// Rows are ordered by index so the fallback below picks a stable first row.
		selectedRows = selectedRows.OrderBy<DataGridViewRow, int>(row => row.Index).ToList();
		int columnIndex = column.Index;
		int rowIndex;
		if (grid.SelectedRows.Count != 0)
		{
			rowIndex = grid.CurrentRow == null ? selectedRows[0].Index : grid.CurrentRow.Index;
		}
		else
		{
			rowIndex = -1;
		}
		DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(columnIndex, rowIndex);
		OpenColorPicker(grid, args);
		// Detach, set and attach keep the restore of PageNumber from raising this handler again.
		Document.SelectedIndexChanged -= new EventHandler(OnLabelColorIndexChanged);
		Document.SelectedIndex = PageNumber;
		Document.SelectedIndexChanged += new EventHandler(OnLabelColorIndexChanged);
	}

	private void OnColumnAdded(object sender, DataGridViewColumnEventArgs e)
	{
		e.Column.FillWeight = ConstantProvider.GetFloat(22);
	}
}
