using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Max_IF;
using Xunit;
using static SheetFormTests;

/// <summary>
/// Edits in SheetForm over the stand-in's sample scene: rows 0 and 1 of the material page are
/// Pencil Material A and B, both selected.
/// </summary>
public class SheetEditTests : IDisposable
{
	readonly SheetFormTests setup = new SheetFormTests();
	readonly SheetFormTests.Sheet form;
	readonly GradationGrid sheet;
	readonly GridView grid;

	public SheetEditTests()
	{
		form = new SheetFormTests.Sheet();
		sheet = form.Controls.OfType<GradationGrid>().Single();
		grid = (GridView)form.Grids[0];
	}

	public void Dispose()
	{
		form.Dispose();
		setup.Dispose();
	}

	static IIParamBlock2 Block(string id) => StandIn.Find(id).GetParamBlock(0);

	static int[] Ints(short param) => new[] { Block("pencilA").GetInt(param, 0, 0), Block("pencilB").GetInt(param, 0, 0) };

	static Color Colour(string id) => Color.FromArgb((int)(Block(id).GetColor(2, 0, 0).R * 255), (int)(Block(id).GetColor(2, 0, 0).G * 255), (int)(Block(id).GetColor(2, 0, 0).B * 255));

	object[] Cells(int column) => new[] { grid[column, 0].Value, grid[column, 1].Value };

	void Select(int column, int row) => Select(grid, column, row, 0, 1);

	static void Select(DataGridView view, int column, int row, params int[] rows)
	{
		view.CurrentCell = view[column, row];
		Array.ForEach(rows, r => view.Rows[r].Selected = true);
	}

	/// <summary>The user types into the current cell (a key reaches its editor) and the edit is committed.</summary>
	static void Type(DataGridView view, string text)
	{
		view.BeginEdit(true);
		typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view.EditingControl, new object[] { new KeyEventArgs(Keys.D5) });
		view.EditingControl.Text = text;
		view.EndEdit();
	}

	void Click(DataGridView view, int column, int row) => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DataGridViewCellEventArgs(column, row) });

	[Fact]
	public void ATypedNumberGoesToEverySelectedRowClampedInOneUndoStep()
	{
		// Specular level, 0..100: 200 is clamped alike under the ids, where it is evaluated as 2006427.
		Select(7, 0);
		Type(grid, "200");
		Assert.Equal(new[] { 100, 100 }, Ints(4));
		Assert.Equal(new object[] { 100, 100 }, Cells(7));
		StandIn.Undo();
		Assert.Equal(new[] { 40, 70 }, Ints(4));
	}

	[Fact]
	public void ACheckBoxOrAComboSetsEverySelectedRow()
	{
		// The value the grid commits for the clicked cell: a check, and a blend mode's value member.
		Select(4, 1);
		grid[4, 1].Value = true;
		Assert.Equal(new[] { 1, 1 }, Ints(10));
		Select(1, 1);
		grid[1, 1].Value = "5";
		Assert.Equal(new[] { 5, 5 }, Ints(3));
		// The line's size type, a combo of the line page (its values are text too).
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
		var lines = form.Grids[1];
		lines.ClearSelection();
		lines.Rows[0].Selected = true;
		lines[1, 0].Value = "0";
		Assert.Equal(0, Block("lines").GetInt(0, 0, 0));
	}

	[Fact]
	public void AComboChoiceStoresTheItemsValueInEverySelectedRowAndAPageChangeListsIt()
	{
		// The click opens the blend mode's list; the user picks its fourth item, whose value member is 3;
		// the cells show the item's text.
		Select(1, 1);
		Click(grid, 1, 1);
		var combo = (ComboBox)grid.EditingControl;
		combo.SelectedIndex = 3;
		string text = combo.Text;
		Assert.Equal(new[] { 3, 3 }, Ints(3));
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 0;
		Assert.Equal(new object[] { "3", "3" }, Cells(1));
		Assert.Equal(new object[] { text, text }, new[] { grid[1, 0].FormattedValue, grid[1, 1].FormattedValue });
	}

	[Fact]
	public void AKeyInAComboCellsOpenListLeavesTheChoiceAndTheSheetAsTheyAre()
	{
		// WM_KEYDOWN of Down, as the message loop hands it to the open list's combo box.
		Select(1, 1);
		Click(grid, 1, 1);
		var combo = (ComboBox)grid.EditingControl;
		combo.DroppedDown = true;
		var down = new object[] { Message.Create(combo.Handle, 0x100, (IntPtr)Keys.Down, IntPtr.Zero) };
		typeof(ComboBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, down);
		Assert.Equal(0, combo.SelectedIndex);
		Assert.Equal(new[] { 2, 0 }, Ints(3));
	}

	[Fact]
	public void AComboCellOpensOnItsOwnItemAfterAChoiceOnAnotherRowAndLeavingItStoresNothing()
	{
		// B alone picks item 5; then A (item 2) alone opens its combo cell and leaves it with no choice.
		Select(grid, 1, 1, 1);
		Click(grid, 1, 1);
		((ComboBox)grid.EditingControl).SelectedIndex = 5;
		grid.ClearSelection();
		Select(grid, 1, 0, 0);
		Click(grid, 1, 0);
		Assert.Equal(2, ((ComboBox)grid.EditingControl).SelectedIndex);
		grid.CurrentCell = grid[7, 2];
		Assert.Equal(new[] { 2, 5 }, Ints(3));
		// The choice on B is the last undo step.
		StandIn.Undo();
		Assert.Equal(new[] { 2, 0 }, Ints(3));
	}

	[Fact]
	public void AfterAComboChoiceAndThreePageChangesTheMaterialPageShowsItsFirstColumns()
	{
		// A window narrower than the page's columns; the choice leaves the current cell in the combo's
		// column, which the second page hides.
		form.Bounds = new Rectangle(0, 0, 1500, 900);
		Select(1, 1);
		Click(grid, 1, 1);
		((ComboBox)grid.EditingControl).SelectedIndex = 3;
		foreach (int page in new[] { 1, 3, 0 })
		{
			Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = page;
		}
		Assert.Equal(100, grid.GetColumnDisplayRectangle(0, false).Width);
	}

	[Fact]
	public void AColourCellOpensThePickerWhoseColourConfirmWritesAndCancelRestores()
	{
		var picker = (MaxColorPicker)Field<IApplicationContext>(sheet, "sheet").ColorPicker;
		Color green = Color.FromArgb(0, 255, 0);
		Select(3, 0);
		Click(grid, 3, 0);
		Assert.Equal(Colour("pencilA"), picker.ColorPickerForm.CurrentColor);
		picker.ColorPickerForm.CurrentColor = green;
		picker.ColorPickerForm.Cancel();
		Assert.Equal(new[] { Color.FromArgb(255, 127, 0), Color.FromArgb(0, 0, 0) }, new[] { Colour("pencilA"), Colour("pencilB") });
		Click(grid, 3, 0);
		picker.ColorPickerForm.CurrentColor = green;
		picker.ColorPickerForm.Confirm();
		Assert.False(picker.IsDisplaying);
		Assert.Equal(new[] { green, green }, new[] { Colour("pencilA"), Colour("pencilB") });
	}

	[Fact]
	public void AZoneColourPickedOnTheSecondZonePageGoesToThatPagesZone()
	{
		// Material C's ninth zone, the first slot of the zone page's second page, turns blue; its first keeps its red.
		var picker = (MaxColorPicker)Field<IApplicationContext>(sheet, "sheet").ColorPicker;
		form.Tabs.SelectedIndex = 6;
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(sheet, "NextButton"), new object[] { EventArgs.Empty });
		int column = Field<DataGridViewColumn[]>(sheet, "labelColumns")[0].Index;
		grid.ClearSelection();
		Select(grid, column, 2, 2);
		Click(grid, column, 2);
		picker.ColorPickerForm.CurrentColor = Color.FromArgb(0, 0, 255);
		picker.ColorPickerForm.Confirm();
		Assert.Equal(new[] { 0.95f, 0f }, new[] { Block("zoneC1").GetColor(3, 0, 0).R, Block("zoneC9").GetColor(3, 0, 0).R });
	}

	[Fact]
	public void ASecondPickOnANewSelectionOpenedAndCancelledLeavesEachRowsColour()
	{
		// A first pick from Material B's cell, cancelled; the rows are selected anew and Material A's
		// cell opens the picker: its opening and its cancel leave A orange and B black.
		var picker = (MaxColorPicker)Field<IApplicationContext>(sheet, "sheet").ColorPicker;
		Color[] before = { Colour("pencilA"), Colour("pencilB") };
		Select(3, 1);
		Click(grid, 3, 1);
		picker.ColorPickerForm.CurrentColor = Color.FromArgb(255, 0, 255);
		picker.ColorPickerForm.Cancel();
		grid.ClearSelection();
		Select(3, 0);
		Click(grid, 3, 0);
		Assert.Equal(before, new[] { Colour("pencilA"), Colour("pencilB") });
		picker.ColorPickerForm.CurrentColor = Color.FromArgb(0, 0, 255);
		picker.ColorPickerForm.Cancel();
		Assert.Equal(before, new[] { Colour("pencilA"), Colour("pencilB") });
	}

	[Fact]
	public void AMapCellSetsThePickedMapOnTheSelectedRowsAndACancelledPickNothing()
	{
		var highlightMap = StandIn.Find("highlightMap");
		Select(6, 1);
		StandIn.BrowseAnswer = null;
		Click(grid, 6, 1);
		Assert.Equal(new[] { highlightMap, null }, new[] { Block("pencilA").GetReferenceTarget(11, 0, 0), Block("pencilB").GetReferenceTarget(11, 0, 0) });
		Select(6, 1);
		StandIn.BrowseAnswer = (IMtlBase)StandIn.Find("zoneMap");
		Click(grid, 6, 1);
		Assert.All(new[] { "pencilA", "pencilB" }, id => Assert.Same(StandIn.Find("zoneMap"), Block(id).GetReferenceTarget(11, 0, 0)));
	}

	/// <summary>A click on the image that a row's tree cell drew, at the x its painting stored.</summary>
	static void ClickImage(DataGridView view, int row)
	{
		view.Refresh();
		Rectangle cell = view.GetCellDisplayRectangle(0, row, false);
		ClickAt(view, new Point(((ImageCell)view[0, row]).ImageLeft + 2, cell.Y + cell.Height / 2));
	}

	[Fact]
	public void ButtonCellsOpenWhatTheyName()
	{
		int editor = StandIn.MtlDialogOpened, effects = StandIn.EffectsDialogOpened;
		// A map button with a map, and a second click on a material row's image: the material editor.
		Click(grid, 6, 0);
		Assert.Same(StandIn.Find("highlightMap"), StandIn.MtlEditorSlots[StandIn.ActiveMtlSlot]);
		ClickImage(grid, 1);
		ClickImage(grid, 1);
		Assert.Same(StandIn.Find("pencilB"), StandIn.MtlEditorSlots[StandIn.ActiveMtlSlot]);
		Assert.Equal(editor + 2, StandIn.MtlDialogOpened);
		// The line page: a second click on a line set's image opens the effects window, its brush buttons their brush windows.
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
		var lines = form.Grids[1];
		ClickImage(lines, 1);
		ClickImage(lines, 1);
		Assert.Equal(effects + 1, StandIn.EffectsDialogOpened);
		Click(lines, 25, 1);
		Click(lines, 28, 1);
		Assert.Equal(new[] { 1, 1 }, new[] { Block("brushAV").GetInt(12, 0, 0), StandIn.Find("edgeBrushAV").GetParamBlock(0).GetInt(11, 0, 0) });
	}

	/// <summary>The near start of the line sets' size attenuation, a unit column: 10 and 0, shown by the host's format.</summary>
	DataGridView NearStarts()
	{
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
		Field<TabControl>(sheet, "TabHost").SelectedIndex = 4;
		Select(form.Grids[1], 102, 1, 1, 2);
		return form.Grids[1];
	}

	static float[] Starts() => new[] { StandIn.Find("rangeAVS").GetParamBlock(0).GetFloat(0, 0, 0), StandIn.Find("rangeBVS").GetParamBlock(0).GetFloat(0, 0, 0) };

	[Fact]
	public void ARelativeEntryNeedsItsOperatorAndGivesTheIdsNumber()
	{
		var lines = NearStarts();
		Type(lines, "$55");
		Assert.Equal("6472", Field<Label>(sheet, "statusLabel2").Text);
		Assert.Equal(new[] { 10f, 0f }, Starts());
		// Each row's value gets the hidden fragment 6430 appended, so both go past the limit.
		Type(lines, "$+5");
		Assert.Equal(new[] { 1e6f, 1e6f }, Starts());
	}

	[Fact]
	public void AnEmptyCellOrLettersAreRefusedWithTheStatusText()
	{
		var status = Field<Label>(sheet, "statusLabel2");
		var lines = NearStarts();
		Type(lines, "");
		Assert.Equal(new[] { 10f, 0f }, Starts());
		Assert.True(status.Visible && status.Text == "6472");
		// Letters (in a unit column they are unit names): the cell gets its text back, here the "642"
		// of FormatDouble, which the appliers then store as with any commit.
		Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 0;
		status.Visible = false;
		Select(grid, 2, 0, 0);
		Type(grid, "abc");
		Assert.True(status.Visible && status.Text == "6472");
		Assert.Equal("642", grid[2, 0].Value);
	}
}
