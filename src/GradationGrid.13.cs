/*
 * Applies cell edits from the material grids to the underlying material nodes. Each handler
 * compares the edited column's index with its known columns and, for the matching branch, writes
 * the cell value into the highlight or zone-list settings of the IMtlNode behind each affected
 * row, found through GetRowItem. After most numeric writes the node's value is read back into the
 * cell, so an adjustment made by a setter shows in the grid. Colour columns instead walk all grid
 * rows and hand out consecutive gradientColors entries. Zone columns are decoded from the column
 * offset, the per-zone column count and the current scroll page.
 */
using Pencil4_Spreadsheet_IF.Data;
using System.Windows.Forms;
using System;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// Handles an edit in the highlight grid; a column that matches none of the branches below is
	/// ignored.
	/// </summary>
	private void ApplyHighlightEdit(object sender, DataGridViewCellEventArgs e)
	{
		GridView grid = (GridView)sender;
		int columnIndex = e.ColumnIndex;
		// This is the edited cell's value; the blend mode, map switch and normal-map switch
		// branches apply this one value to every selected row, while the other branches reread
		// each row's own cell.
		object value = grid[columnIndex, e.RowIndex].Value;
		// Processes pending window messages before any node is written.
		Application.DoEvents();
		if (columnIndex == highlightBlendModeColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				int blendMode = Convert.ToInt32(value);
				node.MtlBasic.Highlight.Blend.BMode = (BlendMode)blendMode;
			}
		}
		else if (columnIndex == highlightBlendAmountColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				// Each selected row's own cell is read, so different rows can carry different
				// amounts.
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Blend.Amount = Convert.ToDouble(value);
				// When the amount read back from the node differs from the requested one, the cell
				// is rewritten with the node's value through FormatDouble; when they match, the
				// cell keeps what was typed.
				if (!AreApproximatelyEqual(node.MtlBasic.Highlight.Blend.Amount, Convert.ToDouble(value)))
				{
					grid[columnIndex, row.Index].Value = FormatDouble(node.MtlBasic.Highlight.Blend.Amount);
				}
			}
		}
		else if (columnIndex == colKey.Index)
		{
			// colorIndex starts at ConstantProvider.GetInt(5) and advances by
			// ConstantProvider.GetInt(0) only for rows that receive a colour, so read-only rows
			// consume no gradient entry.
			int colorIndex = ConstantProvider.GetInt(5);
			// Unlike the other branches, this walks gridRows, covering every row rather than only
			// the selected ones.
			foreach (DataGridViewRow row in gridRows)
			{
				if (!row.Cells[columnIndex].ReadOnly)
				{
					IBlendSetting setting = ((IMtlNode)GetRowItem(grid, row)).MtlBasic.Highlight.Blend;
					int currentIndex = colorIndex;
					colorIndex = currentIndex + ConstantProvider.GetInt(0);
					// The gradient entry goes through ToStoredColor before it is assigned to the
					// blend colour.
					setting.Color = ToStoredColor(gradientColors[currentIndex]);
				}
			}
		}
		else if (columnIndex == highlightMapOnColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				// The map switch goes to the highlight's Map setting. The blend columns above
				// write to its Blend setting.
				((IMtlNode)GetRowItem(grid, row)).MtlBasic.Highlight.Map.On = System.Convert.ToBoolean(value);
			}
		}
		else if (columnIndex == highlightMapAmountColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Map.Amount = Convert.ToDouble(value);
				// This is the same read-back check as the blend amount column, but against the
				// map's amount.
				if (!AreApproximatelyEqual(node.MtlBasic.Highlight.Map.Amount, Convert.ToDouble(value)))
				{
					grid[columnIndex, row.Index].Value = FormatDouble(node.MtlBasic.Highlight.Map.Amount);
				}
			}
		}
		else if (columnIndex == highlightMapColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Map.Text = Convert.ToString(value);
			}
		}
		else if (columnIndex == specularLevelColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				// The integer columns write back unconditionally: the node's value after the set
				// always replaces the cell, and the same pattern repeats in each branch down to
				// the channel column.
				node.MtlBasic.Highlight.SpecularLevel = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.SpecularLevel;
			}
		}
		else if (columnIndex == glossinessColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Glossiness = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Glossiness;
			}
		}
		else if (columnIndex == anisotropicColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Anisolrpic = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Anisolrpic;
			}
		}
		else if (columnIndex == orientationColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Orientation = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Orientation;
			}
		}
		else if (columnIndex == sharpnessColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Sharpness = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Sharpness;
			}
		}
		else if (columnIndex == squashColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Squash = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Squash;
			}
		}
		else if (columnIndex == diffractionEffectColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.DiffractionEffect = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.DiffractionEffect;
			}
		}
		else if (columnIndex == rangeColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				node.MtlBasic.Highlight.Range = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Range;
			}
		}
		else if (columnIndex == applyMapChToNormalColumn.Index)
		{
			// The edited cell's value is converted to a boolean and applied to every selected row.
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				((IMtlNode)GetRowItem(grid, row)).MtlBasic.Highlight.ApplyMapChToNomal = System.Convert.ToBoolean(value);
			}
		}
		else if (columnIndex == channelColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				// As with the other integer columns, the cell shows the channel the node holds
				// after the set.
				node.MtlBasic.Highlight.Channel = ConvertToInt(value);
				grid[columnIndex, row.Index].Value = node.MtlBasic.Highlight.Channel;
			}
		}
	}

	/// <summary>
	/// This handler is for the zone grid. The shading column applies to each selected row's zone
	/// list. The other zone columns are decoded into a zone and a parameter.
	/// </summary>
	private void ApplyZoneListEdit(object sender, DataGridViewCellEventArgs e)
	{
		GridView grid = (GridView)sender;
		int columnIndex = e.ColumnIndex;
		object value = grid[columnIndex, e.RowIndex].Value;
		// Zone shading is a single value per row's zone list and does not depend on the scroll
		// page.
		if (columnIndex == zoneShadingColumn.Index)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				value = grid[columnIndex, row.Index].Value;
				// The requested shading is captured before the set, so the comparison below detects
				// any adjustment made by the setter.
				double shading = Convert.ToDouble(value);
				node.MtlBasic.ZoneList.Shading = Convert.ToDouble(value);
				if (!AreApproximatelyEqual(node.MtlBasic.ZoneList.Shading, shading))
				{
					grid[columnIndex, row.Index].Value = FormatDouble(node.MtlBasic.ZoneList.Shading);
				}
			}
		}
		else if (IsZoneColumn(columnIndex))
		{
			// Zone columns come in groups of columnsPerRow starting at
			// detailColumns[ConstantProvider.GetInt(5)]. Dividing the offset by columnsPerRow
			// gives the visible zone and the remainder gives the parameter; for example, with
			// columnsPerRow of 8, an offset of 19 gives zone 2 and parameter 3.
			int zoneIndex = columnIndex - detailColumns[ConstantProvider.GetInt(5)].Index;
			int parameter = zoneIndex % columnsPerRow;
			zoneIndex /= columnsPerRow;
			int listIndex = zoneIndex;
			// zoneIndex becomes an index into each row's full zone list by adding the scrolled
			// page start. listIndex is built the same way, and only the gradient branch uses it.
			zoneIndex += ScrollOffset * pageSize;
			// Continuing the example, with ScrollOffset 1 and pageSize 4, zone 2 becomes list
			// index 6.
			listIndex += ScrollOffset * pageSize;
			int colorIndex = ConstantProvider.GetInt(5);
			// A parameter equal to ConstantProvider.GetInt(0) is the zone colour column. It paints a
			// gradient over every grid row, not just the selected ones, and then returns so the
			// per-row loop below never runs.
			if (parameter == ConstantProvider.GetInt(0))
			{
				foreach (DataGridViewRow row in gridRows)
				{
					IMtlNode node = (IMtlNode)GetRowItem(grid, row);
					// Rows whose zone list is too short are skipped and do not consume a gradient
					// entry.
					if (listIndex < node.MtlBasic.ZoneList.ZoneList.Count)
					{
						IBlendSetting setting = node.MtlBasic.ZoneList.ZoneList[listIndex].Blend;
						int currentIndex = colorIndex;
						colorIndex = currentIndex + ConstantProvider.GetInt(0);
						setting.Color = ToStoredColor(gradientColors[currentIndex]);
					}
				}
				return;
			}
			// The remaining parameters apply only to selected rows whose cell in this column is
			// editable.
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				if (row.Cells[columnIndex].ReadOnly)
				{
					continue;
				}
				IMtlNode node = (IMtlNode)GetRowItem(grid, row);
				// Rows with fewer zones than the visible zone index are left untouched. Without
				// this check, the zone list would be indexed beyond its end.
				if (zoneIndex >= node.MtlBasic.ZoneList.ZoneList.Count)
				{
					continue;
				}
				var zone = node.MtlBasic.ZoneList.ZoneList[zoneIndex];
				// A parameter without a case here leaves the zone unchanged.
				switch (parameter)
				{
				case 2:
					value = grid[columnIndex, row.Index].Value;
					// The zone ID is written and then read back into the cell, in the same way as
					// the highlight integer columns.
					zone.ID = ConvertToInt(value);
					grid[columnIndex, row.Index].Value = zone.ID;
					break;
				case 3:
					{
						// Unlike the other cases, this does not reread the row's cell, so every
						// selected row gets the blend mode of the edited cell.
						int blendMode = ConvertToInt(value);
						zone.Blend.BMode = (BlendMode)blendMode;
						break;
					}
				case 4:
					{
						value = grid[columnIndex, row.Index].Value;
						double amount = Convert.ToDouble(value);
						zone.Blend.Amount = amount;
						// The amount is captured before the set, so a setter adjustment shows up
						// here and is copied back into the cell.
						if (!AreApproximatelyEqual(zone.Blend.Amount, amount))
						{
							grid[columnIndex, row.Index].Value = FormatDouble(zone.Blend.Amount);
						}
						break;
					}
				case 5:
					value = grid[columnIndex, row.Index].Value;
					// The map switch, amount and button values go to the zone's own Map
					// setting.
					zone.Map.On = System.Convert.ToBoolean(value);
					break;
				case 6:
					{
						value = grid[columnIndex, row.Index].Value;
						double opacity = Convert.ToDouble(value);
						zone.Map.Amount = opacity;
						// The read-back check works as for the blend amount, but against the
						// zone's map amount.
						if (!AreApproximatelyEqual(zone.Map.Amount, opacity))
						{
							grid[columnIndex, row.Index].Value = FormatDouble(zone.Map.Amount);
						}
						break;
					}
				case 7:
					value = grid[columnIndex, row.Index].Value;
					// The row's own cell is read and converted with Convert.ToString before it is
					// assigned to the map text.
					zone.Map.Text = Convert.ToString(value);
					break;
				}
			}
		}
	}
}
