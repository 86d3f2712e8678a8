using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Max;
using Xunit;

/// <summary>
/// The sheet lists the scene: the rows of the target materials and of the line tree, filled from the
/// stand-in's sample scene and refreshed when the host notifies a change.
/// </summary>
public partial class SheetFormTests
{
	static object[] Values(DataGridView grid, int row, GradationGrid sheet, params string[] columns) => columns.Select(c => grid[Field<DataGridViewColumn>(sheet, c).Index, row].Value).ToArray();

	/// <summary>The colour painted in the middle of a cell.</summary>
	static Color Painted(DataGridView grid, int row, int column)
	{
		using (var bitmap = new Bitmap(grid.Width, grid.Height))
		{
			grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
			Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
			return bitmap.GetPixel(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
		}
	}

	/// <summary>A click on a button that never takes the focus (PerformClick needs one that can).</summary>
	static void Click(Button button) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });

	[Fact]
	public void MaterialPageShowsEachTargetMaterialWithItsSettings()
	{
		using (var form = new Sheet())
		{
			var sheet = form.Controls.OfType<GradationGrid>().Single();
			var grid = form.Grids[0];
			form.RaiseActivated();
			Assert.Equal(new[] { "Pencil Material A", "Pencil Material B", "Pencil Material C" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
			// Material A's highlight: blend choice (value of the choice), amount, map on, map name; an integer setting; the label text.
			Assert.Equal(new object[] { "2", sheet.FormatDouble(0.75), true, "Highlight Gradient", 40, "hero material" },
				Values(grid, 0, sheet, "highlightBlendModeColumn", "highlightBlendAmountColumn", "highlightMapOnColumn", "highlightMapColumn", "specularLevelColumn", "labelTextColumn"));
			Assert.Equal(Color.FromArgb(255, 127, 0), Painted(grid, 0, Field<DataGridViewColumn>(sheet, "colKey").Index));
			Assert.Equal(Color.FromArgb(0, 127, 255), Painted(grid, 0, Field<DataGridViewColumn>(sheet, "colStatus").Index));
			// The zone page: slot 2 holds material A's second zone (ID, blend choice, amount, map on, map name, colour).
			form.Tabs.SelectedIndex = 6;
			Assert.Equal(new object[] { 2, "1", sheet.FormatDouble(0.5), true, "Zone Checker" },
				new[] { "amountColumns", "dropdownColumns", "noteColumns", "checkColumns", "buttonColumns" }.Select(c => grid[Field<DataGridViewColumn[]>(sheet, c)[1].Index, 0].Value));
			Assert.Equal(Color.FromArgb(153, 153, 153), Painted(grid, 0, Field<DataGridViewColumn[]>(sheet, "labelColumns")[1].Index));
		}
	}

	[Fact]
	public void LinePageShowsTheLineTreeWithEachLineSetsSettings()
	{
		using (var form = new Sheet())
		{
			var sheet = form.Controls.OfType<GradationGrid>().Single();
			Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
			var grid = form.Grids[1];
			Assert.True(grid.Visible && !form.Grids[0].Visible);
			((PageNode)grid.Rows[1]).Expand();
			Assert.Equal(new[] { "1 Line Effect 1", "2 Outline Set", "3 Box001", "3 Sphere001", "3 Pencil Material A", "2 Detail Set" },
				grid.Rows.Cast<PageNode>().Select(r => r.Level + " " + r.Cells[0].Value));
			// Visible brush (detail, size map on, size map), edge detection (on, brush), size attenuation (on, start, end, object).
			string[] columns = { "actionColumn2", "enabledColumn", "pickColumn", "SelectColumn", "buttonColumnA", "SelectColumn2", "NameColumn2", "FormulaColumn2", "AmountColumn" };
			Assert.Equal(new object[] { "Brush Detail A", true, "Size Falloff", true, "Edge Brush A", true, "10.0", "200.0", "Plane001" }, Values(grid, 1, sheet, columns));
			Assert.Equal(new object[] { "", false, "None", false, "Edge Brush B", false, "0.0", "0.0" }, Values(grid, 5, sheet, columns).Take(8));
		}
	}

	[Fact]
	public void TheLineRowShowsTheLineEffectsOwnSettings()
	{
		using (var form = new Sheet())
		{
			var sheet = form.Controls.OfType<GradationGrid>().Single();
			Field<ComboBox>(sheet, "columnIndexSource").SelectedIndex = 3;
			// Size type (value of the choice), animation, interval, motion only, render elements, oversampling, antialiasing, offscreen distance, seed, multithread.
			Assert.Equal(new object[] { "1", true, 3, false, true, 2, sheet.FormatDouble(1.5), sheet.FormatDouble(20), 42, true },
				Values(form.Grids[1], 0, sheet, "lineSizeColumn", "animationOnColumn", "intervalColumn", "applyInMotionOnlyColumn", "outputRenderElementsColumn", "overSamplingColumn", "antialiasingColumn", "offscreenDistanceColumn", "randomSeedColumn", "multithreadColumn"));
		}
	}

	[Fact]
	public void SceneNotificationsRefreshSaveReloadOrLeaveTheSheet()
	{
		using (var form = new Sheet())
		{
			var sheet = form.Controls.OfType<GradationGrid>().Single();
			var grid = form.Grids[0];
			void Send(SystemNotificationCode code) => GlobalInterface.Instance.BroadcastNotification(code);
			string[] Names() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();

			// Undo saves the open line sets of the line page, which the next refresh restores.
			var mode = Field<ComboBox>(sheet, "columnIndexSource");
			mode.SelectedIndex = 3;
			var set = (PageNode)form.Grids[1].Rows[1];
			set.Expand();
			Send(SystemNotificationCode.SceneUndo);
			set.Collapse();
			Send(SystemNotificationCode.FileLoadComplete);
			Assert.True(((PageNode)form.Grids[1].Rows[1]).IsExpanded());
			mode.SelectedIndex = 0;

			// A material added to the scene: left alone until a refresh.
			StandIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "added.scene.xml"));
			Send(SystemNotificationCode.SceneAdded);
			Send(SystemNotificationCode.SelectionsetChanged);
			Send(SystemNotificationCode.TimeRangeChanged);
			Assert.Equal(new[] { "Pencil Material A", "Pencil Material B", "Pencil Material C" }, Names());
			Send(SystemNotificationCode.FileLoadComplete);
			Assert.Equal(new[] { "Pencil Material A", "Pencil Material B", "Pencil Material C", "Pencil Material D" }, Names());

			// A file opened ends the selection; a refresh keeps the selected rows, a reload (redo, scene cleared) starts afresh.
			grid.Rows[3].Selected = true;
			Send(SystemNotificationCode.FileChanged);
			Assert.Empty(grid.SelectedRows);
			grid.Rows[3].Selected = true;
			Send(SystemNotificationCode.FileLoadComplete);
			Assert.True(grid.Rows[3].Selected);
			Send(SystemNotificationCode.SceneRedo);
			Assert.False(grid.Rows[3].Selected);
			grid.Rows[3].Selected = true;
			Send(SystemNotificationCode.SceneClear);
			Assert.False(grid.Rows[3].Selected);
		}
	}

	[Fact]
	public void PageButtonsShowTheNextAndPreviousZonesOfEveryMaterial()
	{
		using (var form = new Sheet())
		{
			var sheet = form.Controls.OfType<GradationGrid>().Single();
			var grid = form.Grids[0];
			form.Tabs.SelectedIndex = 6;
			var ids = Field<DataGridViewColumn[]>(sheet, "amountColumns");
			object[] Ids(int row) => ids.Select(c => grid[c.Index, row].Value).ToArray();
			// A page holds eight zones: material A has 3, material C 10.
			Click(Field<Button>(sheet, "NextButton"));
			// .NET raises CellValueChanged with row -1 for each header that ShowPage numbers anew.
			typeof(DataGridView).GetMethod("OnCellValueChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(Field<DataGridViewColumn[]>(sheet, "labelColumns")[0].Index, -1) });
			Assert.Equal(new object[8], Ids(0));
			Assert.Equal(new object[] { 9, 10, null, null, null, null, null, null }, Ids(2));
			Assert.Equal("61759", Field<DataGridViewColumn[]>(sheet, "labelColumns")[0].HeaderText);
			// Paging back leaves the grid where it is: it is not resized, even for a moment.
			int resized = 0;
			grid.Resize += (sender, e) => resized++;
			Click(Field<Button>(sheet, "PrevButton"));
			Assert.Equal(0, resized);
			Assert.Equal(new object[] { 1, 2, 3, null, null, null, null, null }, Ids(0));
			Assert.Equal(Enumerable.Range(1, 8).Cast<object>(), Ids(2));
			// Showing the pages changed no zone of the selected material A.
			Assert.Equal(1, StandIn.Find("zoneA2").GetParamBlock(0).GetInt(7, 0, 0));
		}
	}
}
