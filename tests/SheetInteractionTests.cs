using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.UI;
using Xunit;
using static SheetFormTests;

/// <summary>
/// Sorting, filters, drag and drop, keys, the right-click menu and the gradation editor on SheetForm
/// over the sample scene. Mouse, key and drag events go in through the grids' protected On* methods,
/// as Windows Forms delivers them: Xvfb has no real drag.
/// </summary>
public class SheetInteractionTests : IDisposable
{
	readonly SheetFormTests setup = new SheetFormTests();
	readonly SheetFormTests.Sheet form = new SheetFormTests.Sheet();
	readonly GradationGrid sheet;

	public SheetInteractionTests() => sheet = form.Controls.OfType<GradationGrid>().Single();

	public void Dispose()
	{
		form.Dispose();
		setup.Dispose();
	}

	static void On(object target, string method, params object[] args) => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);

	/// <summary>Presses and releases a mouse button on a cell (row -1: the column header), x pixels into it.</summary>
	static void Click(DataGridView grid, int column, int row, MouseButtons button = MouseButtons.Left, int x = 5)
	{
		Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
		ClickAt(grid, new Point(cell.X + x, cell.Y + cell.Height / 2), button);
	}

	static string[] Names(IEnumerable<DataGridViewRow> rows) => rows.Select(r => (string)r.Cells[0].Value).ToArray();

	static string[] Visible(DataGridView grid) => Names(grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible));

	static IReferenceTarget[] Refs(string id, short param) => Enumerable.Range(0, StandIn.Find(id).GetParamBlock(0).Count(param)).Select(i => (IReferenceTarget)StandIn.Find(id).GetParamBlock(0).GetReferenceTarget(param, 0, i)).ToArray();

	DataGridView LinePage()
	{
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
		return form.Grids[1];
	}

	[Fact]
	public void HeaderClicksSortDescendingAscendingThenTheSceneOrderKeepingLineSetsUnderTheirLine()
	{
		// .NET's Sort asks SortCompare for each pair of rows (Mono's sorts by text): a line set
		// goes after its line although its name comes first.
		DataGridView lines = LinePage();
		Click(lines, 0, -1);
		int line = Array.IndexOf(Names(lines.Rows.Cast<DataGridViewRow>()), "Line Effect 1");
		int set = Array.IndexOf(Names(lines.Rows.Cast<DataGridViewRow>()), "Detail Set");
		var compare = new DataGridViewSortCompareEventArgs(lines.Columns[0], null, null, set, line);
		On(lines, "OnSortCompare", compare);
		Assert.True(compare.SortResult > 0);

		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 0;
		DataGridView grid = form.Grids[0];
		grid.Rows[0].Selected = true;
		var press = new DataGridViewCellMouseEventArgs(7, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
		var orders = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			// .NET raises CellMouseDown for a header press, where the sheet keeps the selected
			// rows; Mono raises none.
			On(sheet, "HandleCellMouseDown", grid, press);
			Click(grid, 7, -1);
			orders.Add(string.Join(",", Names(grid.Rows.Cast<DataGridViewRow>()).Select(n => n.Last())) + " " + grid.SortedColumn.Name + " " + grid.Columns[7].HeaderCell.SortGlyphDirection);
			Assert.Equal(new[] { "Pencil Material A" }, Names(grid.SelectedRows.Cast<DataGridViewRow>()));
		}
		// Column 7 holds whole numbers (A 40, B 70, C 0); 6060 is the column of the scene's order.
		Assert.Equal(new[] { "B,A,C  Descending", "C,A,B  Ascending", "A,B,C 6060 None" }, orders);
		// The line page's rebuild sorts again by its own column.
		Assert.Same(lines.Columns[0], LinePage().SortedColumn);
	}

	[Fact]
	public void AClickOnALineSetsDrawnGlyphOpensItAndASecondClosesIt()
	{
		DataGridView grid = LinePage();
		Point glyph;
		// The drawn glyph: its +/- mark, the first black pixel from the left of the row's tree cell.
		using (var bitmap = new Bitmap(grid.Width, grid.Height))
		{
			grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
			Rectangle cell = grid.GetCellDisplayRectangle(0, 1, false);
			glyph = (from x in Enumerable.Range(cell.X, cell.Width) from y in Enumerable.Range(cell.Y, cell.Height)
			         where bitmap.GetPixel(x, y).ToArgb() == Color.Black.ToArgb() select new Point(x, y)).First();
		}
		ClickAt(grid, glyph);
		Assert.Equal(new[] { "Line Effect 1", "Outline Set", "Box001", "Sphere001", "Pencil Material A", "Detail Set" }, Visible(grid));
		ClickAt(grid, glyph);
		Assert.Equal(new[] { "Line Effect 1", "Outline Set", "Detail Set" }, Visible(grid));
	}

	/// <summary>The user picks a colour of the label-colour list, or with null its first entry (all).</summary>
	void ChooseLabelColour(Color? colour)
	{
		ComboBox colours = Field<ComboBox>(sheet, "Document");
		colours.SelectedIndex = colour == null ? 0 : colours.Items.IndexOf(colour.Value);
		On(colours, "OnSelectionChangeCommitted", EventArgs.Empty);
	}

	[Fact]
	public void LabelColourAndSelectedObjectsFiltersShowOnlyTheirMaterials()
	{
		DataGridView grid = form.Grids[0];
		ChooseLabelColour(Color.FromArgb(255, 0, 0));
		Assert.Equal(new[] { "Pencil Material B" }, Visible(grid));
		ChooseLabelColour(Color.FromArgb(255, 255, 0));
		Assert.Equal(new[] { "Pencil Material C" }, Visible(grid));
		ChooseLabelColour(null);
		Assert.Equal(3, Visible(grid).Length);

		// Sphere001 has the multi/sub material that holds Material B. The filter is off on the
		// line page only.
		LinePage();
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 0;
		StandIn.Select("Sphere001");
		Field<Button>(sheet, "ApplyButton").PerformClick();
		Assert.Equal(new[] { "Pencil Material B" }, Visible(grid));
	}

	[Fact]
	public void TheLabelColourListsLastEntryOnTheLinePageOpensThePickerOnTheSelectedLineSetsColour()
	{
		// No material row selected; on the line page Outline Set (green) is selected with no current row.
		form.Grids[0].ClearSelection();
		DataGridView lines = LinePage();
		lines.CurrentCell = null;
		lines.Rows[1].Selected = true;
		ComboBox colours = Field<ComboBox>(sheet, "Document");
		colours.SelectedIndex = colours.Items.Count - 1;
		var picker = (Pencil4_Spreadsheet_Max.Max_IF.MaxColorPicker)Field<IApplicationContext>(sheet, "sheet").ColorPicker;
		Assert.True(picker.IsDisplaying);
		Assert.Equal(Color.FromArgb(0, 255, 0), picker.ColorPickerForm.CurrentColor);
		picker.ColorPickerForm.Cancel();
	}

	[Fact]
	public void WithBothFiltersOnTurningEitherOffLeavesTheOthersRowsHidden()
	{
		// Box001 and Sphere001 hold Materials A and B; B is the red one.
		DataGridView grid = form.Grids[0];
		Button button = Field<Button>(sheet, "ApplyButton");
		StandIn.Select("Box001", "Sphere001");
		ChooseLabelColour(Color.FromArgb(255, 0, 0));
		button.PerformClick();
		Assert.Equal(new[] { "Pencil Material B" }, Visible(grid));
		button.PerformClick();
		Assert.Equal(new[] { "Pencil Material B" }, Visible(grid));
		button.PerformClick();
		ChooseLabelColour(null);
		Assert.Equal(new[] { "Pencil Material A", "Pencil Material B" }, Visible(grid));
	}

	[Fact]
	public void NameBoxWordsListOnlyTheMatchingRowsAndTheirParents()
	{
		TextBox box = Field<TextBox>(sheet, "FilterBox");
		// Typing starts the timer whose tick rebuilds; Enter rebuilds at once.
		box.Text = "b  MATERIAL";
		Assert.True(Field<Timer>(sheet, "refreshTimer").Enabled);
		On(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
		Assert.Equal(new[] { "Pencil Material B" }, Visible(form.Grids[0]));
		// Box001 lies under Outline Set (collapsed), so its line set and line are listed.
		DataGridView lines = LinePage();
		box.Text = "box";
		On(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
		Assert.Equal(new[] { "Line Effect 1", "Outline Set" }, Visible(lines));
	}

	[Fact]
	public void LabelColourAndSelectedObjectsFiltersHoldAcrossARebuild()
	{
		DataGridView grid = form.Grids[0];
		ChooseLabelColour(Color.FromArgb(255, 0, 0));
		// The window's activation refreshes from the scene.
		form.RaiseActivated();
		Assert.Equal(new[] { "Pencil Material B" }, Visible(grid));
		ChooseLabelColour(null);
		StandIn.Select("Box001");
		Field<Button>(sheet, "ApplyButton").PerformClick();
		form.RaiseActivated();
		Assert.Equal(new[] { "Pencil Material A" }, Visible(grid));
	}

	[Fact]
	public void DroppedLineSetMovesInTheSceneAsOneUndoStepAndARefusedDropChangesNothing()
	{
		DataGridView grid = LinePage();
		IReferenceTarget a = StandIn.Find("setA"), b = StandIn.Find("setB");
		Click(grid, 0, 2);
		void Drop(int row)
		{
			Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
			Point point = grid.PointToScreen(new Point(cell.X + 5, cell.Y + 2));
			var e = new DragEventArgs(new DataObject(grid.SelectedRows), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.None);
			On(grid, "OnDragEnter", e);
			On(grid, "OnDragOver", e);
			On(grid, "OnDragDrop", e);
		}
		// Detail Set onto itself is refused; onto the upper half of Outline Set goes above it.
		Drop(2);
		Assert.Equal(new[] { a, b }, Refs("lines", 64));
		Drop(1);
		Assert.Equal(new[] { b, a }, Refs("lines", 64));
		Assert.Equal(new[] { "Line Effect 1", "Detail Set", "Outline Set" }, Visible(grid));
		StandIn.Undo();
		Assert.Equal(new[] { a, b }, Refs("lines", 64));
	}

	[Fact]
	public void ADragHeldOnTheLineGridsBottomRowScrollsItDown()
	{
		// A window that shows the line page's first two rows, not Detail Set after them; Outline is
		// dragged, the cursor held on the lowest shown row, and the drag's timer ticks.
		form.Bounds = new Rectangle(0, 0, 1500, 180);
		DataGridView grid = LinePage();
		Click(grid, 0, 1);
		On(grid, "OnDragEnter", new DragEventArgs(new DataObject(grid.SelectedRows), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None));
		Rectangle row = grid.GetRowDisplayRectangle(grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(true) - 1, true);
		Cursor.Position = grid.PointToScreen(new Point(5, row.Y + 5));
		On(Field<Timer>(sheet, "blinkTimer"), "OnTick", EventArgs.Empty);
		Assert.True(grid.FirstDisplayedScrollingRowIndex > 0);
	}

	[Fact]
	public void EnterCommitsControlASelectsAllAndOtherKeysAreLeftToTheHost()
	{
		DataGridView grid = form.Grids[0];
		Click(grid, 7, 1);
		grid.BeginEdit(true);
		grid.EditingControl.Text = "50";
		// WM_KEYDOWN, as the message loop hands it to the editing text box.
		Message enter = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
		grid.EditingControl.PreProcessMessage(ref enter);
		Assert.False(grid.IsCurrentCellInEditMode);
		Assert.Equal(50, StandIn.Find("pencilB").GetParamBlock(0).GetInt(4, 0, 0));

		On(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
		Assert.Equal(3, grid.SelectedRows.Count);

		// The host's undo key: the sheet leaves it alone and the host's accelerators stay on.
		var undo = new KeyEventArgs(Keys.Control | Keys.Z);
		On(grid, "OnKeyDown", undo);
		Assert.False(undo.Handled);
		Assert.True(Field<IApplicationContext>(sheet, "sheet").AccelerationController.AcceleratorsEnabled);
	}

	[Fact]
	public void RightClickMenuExpandsTheSelectedLineSet()
	{
		DataGridView grid = LinePage();
		Click(grid, 0, 1);
		Click(grid, 0, 1, MouseButtons.Right);
		// The menu just shown is the sheet's only tool strip, and it has no name.
		using (ToolStrip menu = ToolStripManager.FindToolStrip(string.Empty))
		{
			menu.Items[2].PerformClick();
		}
		Assert.Equal(new[] { "Line Effect 1", "Outline Set", "Box001", "Sphere001", "Pencil Material A", "Detail Set" }, Visible(grid));
	}

	[Fact]
	public void AMapButtonClickWithTwoRowsSelectedSetsBothMapsAndLeavesTheSheetOpen()
	{
		// The click's handler rebuilds the rows before the press re-selects the rows it saved.
		DataGridView grid = form.Grids[0];
		grid.CurrentCell = grid[6, 1];
		grid.Rows[2].Selected = true;
		StandIn.BrowseAnswer = (IMtlBase)StandIn.Find("zoneMap");
		Click(grid, 6, 1);
		Assert.True(form.Visible);
		Assert.All(new[] { "pencilB", "pencilC" }, id => Assert.Same(StandIn.Find("zoneMap"), StandIn.Find(id).GetParamBlock(0).GetReferenceTarget(11, 0, 0)));
	}

	[Fact]
	public void ACheckBoxClickShowsTheStoredValueInEverySelectedRow()
	{
		// Material A's check is on, B's off; with both selected, B's box is clicked, then A's.
		DataGridView grid = form.Grids[0];
		Click(grid, 7, 0);
		grid.Rows[1].Selected = true;
		foreach (var (row, stored) in new[] { (1, true), (0, false) })
		{
			Click(grid, 4, row, x: grid.Columns[4].Width / 2);
			Assert.Equal(new[] { stored, stored }, new[] { "pencilA", "pencilB" }.Select(id => StandIn.Find(id).GetParamBlock(0).GetInt(10, 0, 0) == 1));
			Assert.Equal(new object[] { stored, stored }, new[] { grid[4, 0].Value, grid[4, 1].Value });
		}
	}

	[Fact]
	public void ToolbarButtonOpensTheGradationEditorOnTheSelectedMaterials()
	{
		DataGridView grid = form.Grids[0];
		Field<Button>(sheet, "primaryButton").PerformClick();
		GradationForm editor = Application.OpenForms.OfType<GradationForm>().Single();
		List<CellGrid> Bars() => Field<List<CellGrid>>(Field<SheetView>(editor, "_sheetView"), "grids");
		Assert.True(editor.Visible);
		// One bar for Material A, a stop at each end of each of its zones.
		Assert.Equal(new[] { 2 * Refs("pencilA", 30).Length }, Bars().Select(bar => bar.Stops.Count));
		grid.Rows[1].Selected = true;
		Assert.Equal(2, Bars().Count);
	}

	[Fact]
	public void TheGradationEditorFirstShowsTheWholeBarAndItsButtons()
	{
		Field<Button>(sheet, "primaryButton").PerformClick();
		GradationForm editor = Application.OpenForms.OfType<GradationForm>().Single(f => f.Owner == form);
		var view = Field<SheetView>(editor, "_sheetView");
		Rectangle Bounds(string name) { var part = Field<Control>(view, name); return editor.RectangleToClient(part.Parent.RectangleToScreen(part.Bounds)); }
		Rectangle bar = Bounds("groupBoxGraph"), copy = Bounds("buttonCopy"), paste = Bounds("buttonPaste");
		Assert.All(new[] { bar, copy, paste }, part => Assert.True(editor.ClientRectangle.Contains(part), part.ToString()));
		Assert.False(bar.IntersectsWith(copy) || bar.IntersectsWith(paste));
	}
}
