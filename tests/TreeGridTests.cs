/*
 * Tests GridView as a tree grid: PageNode rows created through GetNodes().CreateNode, expanded and
 * collapsed in code or by clicking the glyph, indented by depth, joined by tree lines, selected by
 * a click, and edited in a text column or a LookupComboBoxColumn. Each test builds its own form
 * through ShowGrid, with a DefaultPage as column 0 and the test's columns after it, and disposes
 * the form when it ends. Clicks go through SimulateMouseClick and then Application.DoEvents, so
 * queued messages run before the asserts.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class TreeGridTests
{
	static GridView ShowGrid(Form form, params DataGridViewColumn[] columns)
	{
		// With no new-row placeholder, the rows are only nodes, which the row-sequence asserts
		// need; with row headers off, column 0 starts at the left edge, so a cell's left padding
		// can serve as an x offset.
		GridView grid = new GridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
		grid.Columns.Add(new DefaultPage());
		grid.Columns.AddRange(columns);
		form.Controls.Add(grid);
		form.Show();
		return grid;
	}

	static void Click(GridView grid, Point point)
	{
		grid.SimulateMouseClick(point);
		Application.DoEvents();
	}

	[Fact]
	public void NodesGetRowsIndentedByDepthThatTheGlyphAndCodeShowAndHide()
	{
		using (Form form = new Form())
		{
			GridView grid = ShowGrid(form);
			PageNode a = grid.GetNodes().CreateNode("a");
			PageNode b = a.GetNodes().CreateNode("b");
			PageNode c = b.GetNodes().CreateNode("c");
			// The descendants of a collapsed node have no rows.
			Assert.Equal(new[] { a }, grid.Rows.Cast<DataGridViewRow>());
			a.Expand();
			b.Expand();
			// A child added to an expanded node appears after the subtree of its earlier sibling.
			PageNode d = a.GetNodes().CreateNode("d");
			Assert.Equal(new[] { a, b, c, d }, grid.Rows.Cast<DataGridViewRow>());
			// Every depth adds the same padding, and siblings share the same padding.
			int indent = b.GetCell().Style.Padding.Left - a.GetCell().Style.Padding.Left;
			Assert.True(indent > 0);
			Assert.Equal(indent, c.GetCell().Style.Padding.Left - b.GetCell().Style.Padding.Left);
			Assert.Equal(b.GetCell().Style.Padding.Left, d.GetCell().Style.Padding.Left);

			// The grid is painted first, so GlyphBounds holds the glyph's laid-out position.
			grid.Refresh();
			Rectangle glyph = b.GetCell().GlyphBounds;
			// Clicking inside the glyph's bottom-right corner collapses b, and the second click
			// expands it again.
			Click(grid, new Point(glyph.Right - 1, glyph.Bottom - 1));
			Assert.Equal(new[] { a, b, d }, grid.Rows.Cast<DataGridViewRow>());
			Click(grid, new Point(glyph.Right - 1, glyph.Bottom - 1));
			Assert.Equal(new[] { a, b, c, d }, grid.Rows.Cast<DataGridViewRow>());
			// Collapsing a hides every row below it, including the rows of b, which is still
			// expanded.
			a.Collapse();
			Assert.Equal(new[] { a }, grid.Rows.Cast<DataGridViewRow>());
		}
	}

	[Fact]
	public void TopLevelSiblingsAreJoinedByTheirTreeLine()
	{
		using (Form form = new Form())
		{
			GridView grid = ShowGrid(form);
			PageNode a = grid.GetNodes().CreateNode("a");
			grid.GetNodes().CreateNode("b");
			Rectangle row = grid.GetCellDisplayRectangle(0, a.Index, false);
			using (Bitmap picture = new Bitmap(grid.Width, grid.Height))
			{
				using (Graphics graphics = Graphics.FromImage(picture))
				{
					// The protected OnPaint is called by reflection to draw the grid into the
					// bitmap.
					typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new PaintEventArgs(graphics, grid.ClientRectangle) });
				}
				// The first row's line runs down from its middle to the next sibling, in the line colour.
				Assert.Contains(Enumerable.Range(row.X, row.Width - 1).SelectMany(x => Enumerable.Range(row.Y + row.Height / 2 + 2, row.Height / 2 - 3).Select(y => picture.GetPixel(x, y).ToArgb())), argb => argb == SystemColors.GrayText.ToArgb());
			}
		}
	}

	[Fact]
	public void SelectingRowsSelectsTheirNodes()
	{
		using (Form form = new Form())
		{
			GridView grid = ShowGrid(form);
			PageNode a = grid.GetNodes().CreateNode("a");
			PageNode b = a.GetNodes().CreateNode("b");
			a.Expand();
			grid.Refresh();
			Rectangle text = grid.GetCellDisplayRectangle(0, b.Index, false);
			// The click lands two pixels inside b's indented text, at mid height.
			Click(grid, new Point(b.GetCell().Style.Padding.Left + 2, text.Y + text.Height / 2));
			// AsGridRow maps the row back to its node; the click makes b both the selected row and
			// the current row.
			Assert.Same(b, grid.AsGridRow(grid.SelectedRows.Cast<DataGridViewRow>().Single()));
			Assert.Same(b, grid.AsGridRow(grid.CurrentRow));
		}
	}

	[Fact]
	public void APressOnARowHeaderEndsTheEdit()
	{
		using (Form form = new Form())
		{
			GridView grid = ShowGrid(form, new DataGridViewTextBoxColumn());
			grid.RowHeadersVisible = true;
			PageNode a = grid.GetNodes().CreateNode("a");
			// Cells[1] is the text column that follows the DefaultPage.
			grid.CurrentCell = a.Cells[1];
			Assert.True(grid.BeginEdit(true));
			grid.EditingControl.Text = "x";
			Rectangle header = grid.GetCellDisplayRectangle(-1, a.Index, false);
			// Pressing the row header ends the edit and keeps the typed text.
			Click(grid, new Point(header.X + header.Width / 2, header.Y + header.Height / 2));
			Assert.False(grid.IsCurrentCellInEditMode);
			Assert.Equal("x", a.Cells[1].Value);
		}
	}

	[Fact]
	public void LookupComboColumnEditsThroughItsControlAndKeepsTheChoice()
	{
		using (Form form = new Form())
		{
			LookupComboBoxColumn column = new LookupComboBoxColumn();
			column.Items.AddRange("x", "y");
			GridView grid = ShowGrid(form, column);
			PageNode a = grid.GetNodes().CreateNode("a");
			// Mono makes the form's binding context on first use, and then moves the current cell.
			Assert.NotNull(grid.BindingContext);
			grid.CurrentCell = a.Cells[1];
			Assert.True(grid.BeginEdit(true));
			LookupComboBoxEditingControl editor = Assert.IsType<LookupComboBoxEditingControl>(grid.EditingControl);
			editor.SelectedIndex = 1;
			editor.Refresh();
			// The control paints its own face (owner-drawn): the chosen item and the drop-down arrow.
			using (Bitmap face = new Bitmap(editor.Width, editor.Height))
			{
				using (Graphics graphics = Graphics.FromImage(face))
				{
					// With a white background, any non-white pixel shows that the control painted
					// something.
					graphics.Clear(Color.White);
					typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { new PaintEventArgs(graphics, editor.ClientRectangle) });
				}
				Assert.Contains(Enumerable.Range(0, face.Width).SelectMany(x => Enumerable.Range(0, face.Height).Select(y => face.GetPixel(x, y).ToArgb())), argb => argb != Color.White.ToArgb());
			}
			Assert.True(grid.EndEdit());
			// EndEdit commits the item at index 1, which is "y".
			Assert.Equal("y", a.Cells[1].Value);
		}
	}
}
