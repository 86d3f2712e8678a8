using System;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	private void OnBrushButtonCellClick(object sender, DataGridViewCellEventArgs e)
	{
		DataGridViewButtonCell buttonCell = ((GridView)sender)[e.ColumnIndex, e.RowIndex] as DataGridViewButtonCell;
		if (buttonCell == null)
		{
			return;
		}
		if (e.ColumnIndex == this.actionColumn2.Index || e.ColumnIndex == this.hiddenLineBrushButtonColumn.Index)
		{
			((ILineBrushSetting)buttonCell.Tag).OpenBrushSettingWindow();
			return;
		}
		((IEdgeBrushSetting)buttonCell.Tag).OpenBrushSettingWindow();
	}

	private void HandleCellEnter(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void HandleCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
	{
		GridView grid = (GridView)sender;
		// A press on the column header row snapshots the selected rows into this.rows, which the
		// sort reselects.
		if (e.RowIndex == -1)
		{
			this.rows.Clear();
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				this.rows.Add(row);
			}
			return;
		}
		ImageCell imageCell = (ImageCell)grid[0, e.RowIndex];
		// Holding the modifier while pressing an already selected header row skips the column,
		// value and button checks below.
		bool controlOnSelectedHeader = ((int)Control.ModifierKeys & ConstantProvider.GetInt(79)) != 0
			&& grid.Rows[e.RowIndex].Selected
			&& imageCell.TextPressed;
		if (!controlOnSelectedHeader)
		{
			if (e.ColumnIndex == 0 || grid[e.ColumnIndex, e.RowIndex].Value == null || (int)e.Button != ConstantProvider.GetInt(104))
			{
				return;
			}
		}
		// Read-only cells are ignored, except check boxes, which still take the press.
		if (grid[e.ColumnIndex, e.RowIndex].ReadOnly && grid[e.ColumnIndex, e.RowIndex].GetType() != typeof(DataGridViewCheckBoxCell))
		{
			return;
		}
		grid.IsSelecting = true;
		// Clearing the row selection on press lets the click handler decide the selection itself.
		grid.Rows[e.RowIndex].Selected = false;
	}

	/// <summary>
	/// Returns true when at least one row's zones no longer match its material's in the scene, and
	/// false for an empty grid.
	/// </summary>
	public bool HasChangedZoneLists()
	{
		foreach (DataGridViewRow row in this.gridView.Rows)
		{
			if (!this.GetRowMtlNode(this.gridView, row).CheckZoneList())
			{
				return true;
			}
		}
		return false;
	}

	private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0)
		{
			return;
		}
		GridView grid = (GridView)sender;
		// A colour cell keeps its colour in the Tag and has no Value; entering it began text editing,
		// which does not stop its click. A check box is edited without an editing control.
		if (grid.EditingControl != null && grid[e.ColumnIndex, e.RowIndex].Tag == null)
		{
			return;
		}
		// Edit mode starts before the null check, so an empty cell still enters edit mode.
		grid.BeginEdit(true);
		if ((grid[e.ColumnIndex, e.RowIndex].Value ?? grid[e.ColumnIndex, e.RowIndex].Tag) == null)
		{
			return;
		}
		int kind = this.ResolveColumnKind(sender, e.RowIndex, e.ColumnIndex);
		this.gridView.IsSelecting = this.lineGrid.IsSelecting = false;
		if (this.activeEditor != null && this.activeEditor.IsShown)
		{
			this.UpdateGradationEditor();
		}
		if (this.gridView.Visible)
		{
			this.UpdateMaterialSelectionCount();
		}
		else
		{
			this.UpdateLineSelectionCounts();
		}
		if (this.isBusy)
		{
			this.UpdateColorPicker();
		}
		switch (kind)
		{
		case 0:
			ImageCell imageCell = (ImageCell)grid[0, e.RowIndex];
			// Icon and header actions fire only on a second click on the row that was already
			// current.
			if (grid.PreviousRow != null && e.RowIndex == grid.PreviousRow.Index)
			{
				if (imageCell.ImagePressed)
				{
					INode node = this.GetRowItem(grid, grid.Rows[e.RowIndex]);
					switch (node.NType - ConstantProvider.GetInt(3))
					{
					case 0:
						this.sheet.MaterialEditor.ShowMaterial((IMtlNode)node);
						break;
					case 1:
						this.sheet.EffectWindow.ShowEffectFor(node);
						break;
					case 2:
						this.sheet.EffectWindow.ShowEffectFor(node);
						break;
					}
				}
				else if (imageCell.TextPressed)
				{
					this.OnCellClickSelectTextBox(sender, e);
				}
			}
			// A press on the tree glyph is followed up only when the excluding modifier is not
			// held.
			if (imageCell.GlyphPressed && ((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) == 0)
			{
				// The update lock wraps the expand and collapse changes, the colour picker refresh and
				// the re-sort, so the grid redraws once, at Invalidate.
				RedrawHelper.BeginBulkUpdate(grid.Handle);
				PageNode page = grid.AsGridRow(grid.Rows[e.RowIndex]);
				// With the modifier held, every row's node follows the clicked row: a collapsed
				// row expands all, an expanded one collapses all. The clicked row alone was toggled
				// by its cell on the press (ImageCell.OnMouseDown).
				if (((int)Control.ModifierKeys & ConstantProvider.GetInt(79)) != 0)
				{
					if (!page.IsExpanded())
					{
						foreach (PageNode node in grid.GetNodes()) this.ExpandAll(node);
					}
					else
					{
						foreach (PageNode node in grid.GetNodes()) this.CollapseAll(node);
					}
				}
				this.UpdateColorPickerSelection(sender);
				// Re-sorts the visible line grid by its current column so the rows shown or hidden
				// land in order; a grid sorted by the line order column is left alone.
				if (this.lineGrid.Visible && this.lineGrid.SortedColumn != null && this.lineGrid.SortedColumn != this.lineOrderColumn)
				{
					this.SortByColumn(this.lineGrid, this.lineGrid.SortedColumn.Index, true);
				}
				RedrawHelper.EndBulkUpdate(grid.Handle);
				grid.Invalidate();
			}
			break;
		case 1:
			this.OnComboCellClick(sender, e);
			return;
		case 2:
		case 3:
			this.OnCellClickForText(sender, e);
			return;
		case 4:
		case 11:
			this.OnCheckBoxCellClick(sender, e);
			return;
		case 5:
			this.OpenColorPicker(sender, e);
			return;
		case 6:
			this.OnButtonCellClick(sender, e);
			return;
		case 7:
			this.UpdateGradationEditorOnClick(sender, e);
			return;
		case 8:
			this.OnCellClickSelectTextBox(sender, e);
			return;
		case 9:
			this.OnCellContentClickEmpty(sender, e);
			return;
		case 10:
			this.OnBrushButtonCellClick(sender, e);
			return;
		case 12:
			this.OnCellEnterCaptureText(sender, e);
			return;
		}
	}

	private void OnCellContentClickSelectText(object sender, DataGridViewCellEventArgs e)
	{
		int kind = this.ResolveColumnKind(sender, e.RowIndex, e.ColumnIndex);
		if (kind == 0 || kind == ConstantProvider.GetInt(30) || kind == ConstantProvider.GetInt(62))
		{
			this.OnCellClickSelectTextBox(sender, e);
		}
	}

	private void HandleCurrentCellChanged(object sender, EventArgs e)
	{
		GridView grid = (GridView)sender;
		// Selection changes from code, when the grid lacks focus, never open an editor.
		if (!grid.Focused || grid.CurrentCell == null)
		{
			return;
		}
		int kind = this.ResolveColumnKind(sender, grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
		if (kind == ConstantProvider.GetInt(0) || kind == ConstantProvider.GetInt(30) || kind == ConstantProvider.GetInt(62))
		{
			grid.BeginEdit(true);
		}
	}

	private void HandleCellLeave(object sender, DataGridViewCellEventArgs e)
	{
	}

	private INode GetCellItem(object sender, DataGridViewCellEventArgs e)
	{
		int rowIndex = e.RowIndex;
		if (rowIndex < 0)
		{
			return null;
		}
		GridView grid = (GridView)sender;
		DataGridViewRow row = grid.Rows[rowIndex];
		return (INode)grid.AsGridRow(row).Tag;
	}

	internal INode GetRowItem(GridView grid, DataGridViewRow row)
	{
		// Null rows and the new-row placeholder with a negative index yield null instead of
		// throwing.
		if (row == null || row.Index < 0)
		{
			return null;
		}
		return (INode)grid.AsGridRow(row).Tag;
	}

	internal bool AreApproximatelyEqual(double first, double second)
	{
		// The tolerance scales with the first value, so when first is zero only an exact zero
		// matches.
		double tolerance = Math.Abs(first * ConstantProvider.GetDouble(5));
		return Math.Abs(first - second) <= tolerance;
	}

	internal int ConvertToInt(object value)
	{
		double number = Convert.ToDouble(value);
		// Values above the limit clamp to a fixed value; all others truncate toward zero.
		if (number > ConstantProvider.GetDouble(6))
		{
			return ConstantProvider.GetInt(162);
		}
		return (int)number;
	}
}
