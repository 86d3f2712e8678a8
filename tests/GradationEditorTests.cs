/*
 * Builds a form holding a GradationGrid, opens a GradationForm on it through a MaxPencilManager,
 * and checks the bars the editor draws for each pencil material's zone list. The constructor's
 * order matters: the scene is loaded before the manager reads it, the grid is initialised and the
 * sheet shown before the editor is shown modeless, and the bars are filled only once the editor is
 * open. Tests act on the graph through Control's protected mouse handlers, then read the result
 * back as zone text and as float parameters on the scene's objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;
using Pencil4_Spreadsheet_Max.UI;
using Xunit;
using static SheetFormTests;

/// <summary>
/// The gradation bar editor over the zones of the sample scene's target materials, wired to the
/// sheet as SheetForm wires it.
/// </summary>
public class GradationEditorTests : IDisposable
{
	readonly Form sheet = new Form();
	readonly GradationGrid grid = new GradationGrid();
	readonly GradationForm editor;
	readonly MaxPencilManager app;
	readonly List<IMtlNode> mtls;
	readonly SheetView view;

	public GradationEditorTests()
	{
		StandIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.scene.xml"));
		sheet.Controls.Add(grid);
		editor = new GradationForm(grid);
		app = new MaxPencilManager(sheet.Handle);
		grid.Initialize(app, editor);
		sheet.Show();
		// Only materials for which IsPencilMtl holds are kept, in MtlRoot's order, and that order
		// decides which bar belongs to which material, so index m means the same material in
		// Zones, Bars and mtls.
		mtls = app.MtlManager.MtlRoot.Children.Cast<IMtlNode>().Where(m => m.IsPencilMtl()).ToList();
		view = Field<SheetView>(editor, "_sheetView");
		editor.ShowModeless();
		ShowBars();
	}

	/// <summary>
	/// Each material's zone list is passed in mtls order, so bar m is built from mtls[m].
	/// </summary>
	void ShowBars() => editor.UpdateGradationBarList(mtls.Select(m => m.MtlBasic.ZoneList.ZoneList).ToList(), true);

	public void Dispose()
	{
		editor.Dispose();
		sheet.Dispose();
	}

	List<CellGrid> Bars => Field<List<CellGrid>>(view, "grids");

	/// <summary>
	/// Formats every zone as start-end with two decimals, joined by spaces, for example "0.00-0.50
	/// 0.50-0.90 0.90-1.00" for three zones, so one assert checks a whole list.
	/// </summary>
	string Zones(int m) => string.Join(" ", mtls[m].MtlBasic.ZoneList.ZoneList.Select(z => $"{z.Start:0.00}-{z.End:0.00}"));

	/// <summary>
	/// Reads parameter id at time 0 and index 0 from parameter block 0 of the scene object with
	/// that name.
	/// </summary>
	static float Block(string zone, short id) => StandIn.Find(zone).GetParamBlock(0).GetFloat(id, 0, 0);

	/// <summary>Presses, moves and releases the left button on the graph, as the user drags.</summary>
	void Drag(int x, int y, int toX, int toY)
	{
		PictureBox graph = Field<PictureBox>(view, "pictureBoxGraph");
		// The first move puts the pointer over the press point before the button goes down, as a
		// real drag would; then come press, move to the target and release.
		foreach (var (name, px, py) in new[] { ("OnMouseMove", x, y), ("OnMouseDown", x, y), ("OnMouseMove", toX, toY), ("OnMouseUp", toX, toY) })
		{
			// The mouse handlers are protected, so they are reached by reflection with the left
			// button, one click and no wheel delta.
			typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(graph, new object[] { new MouseEventArgs(MouseButtons.Left, 1, px, py, 0) });
		}
		// Repaints at once, so stop positions and pixels read afterwards come from the finished
		// drag.
		graph.Refresh();
	}

	[Fact]
	public void EachMaterialGetsABarWithItsZoneStopsAndColours()
	{
		PictureBox graph = Field<PictureBox>(view, "pictureBoxGraph");
		var image = new Bitmap(graph.Width, graph.Height);
		graph.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
		Assert.Equal(mtls.Count, Bars.Count);
		for (int m = 0; m < mtls.Count; m++)
		{
			List<IZone> zones = mtls[m].MtlBasic.ZoneList.ZoneList;
			List<GradientStop> stops = Bars[m].Stops;
			Assert.Equal(zones.Count * 2, stops.Count);
			// The sample row is the vertical middle of bar m, taken from its origin and height.
			int row = Field<Point>(Bars[m], "origin").Y + Field<Size>(Bars[m], "size").Height / 2;
			for (int z = 0; z < zones.Count; z++)
			{
				int start = stops[2 * z].GetRoundedValue(), end = stops[2 * z + 1].GetRoundedValue();
				// A stop's pixel is the base extent plus the zone value times the bar length; with
				// a base of 10, a total of 210 and End 0.5, that gives 110, compared to whole
				// pixels.
				Assert.Equal(CellGrid.GetBaseExtent() + zones[z].End * (CellGrid.GetTotalExtent() - CellGrid.GetBaseExtent()), end, 0);
				// The pixel halfway between a zone's two stops must be that zone's blend colour
				// after gamma conversion.
				Assert.Equal(app.GammaConverter.Convert(zones[z].Blend.Color).ToArgb(), image.GetPixel((start + end) / 2, row).ToArgb());
			}
		}
	}

	[Fact]
	public void DraggingStopsOrTheRangeMovesTheZonesBetweenTheirNeighbours()
	{
		// left is the pixel for value 0, length spans values 0 to 1, and y is the row of the first
		// bar's stops.
		int left = CellGrid.GetBaseExtent(), length = CellGrid.GetTotalExtent() - left, y = Bars[0].Stops[0].GetCenter().Y;
		// Three pixels below sliderTop is where the selection range is grabbed; one step is a
		// tenth of the bar.
		int slider = Field<int>(view, "sliderTop") + 3, step = length / 10;
		// A box around the stops at 0.4 and 0.8 selects the middle of the first material's zones.
		Drag(left + length / 5, y - 5, left + length * 9 / 10, y + 5);
		// Grabbing the range at 0.6, inside the 0.4 to 0.8 selection, and moving it one step right
		// shifts both boundaries by 0.1, to 0.5 and 0.9.
		Drag(left + length * 6 / 10, slider, left + length * 6 / 10 + step, slider);
		Assert.Equal("0.00-0.50 0.50-0.90 0.90-1.00", Zones(0));
		// The end handle stretches the selection from its start.
		Drag(left + length * 9 / 10, slider, left + length * 8 / 10, slider);
		Assert.Equal("0.00-0.50 0.50-0.80 0.80-1.00", Zones(0));
		// A click beside the stops clears the selection; a stop dragged past its neighbours pushes
		// them along, so the zones stay in order.
		Drag(left + length / 2, y - 30, left + length / 2, y - 30);
		// Moving the end of the first zone to 0.95 pushes the later boundaries at 0.5 and 0.8 up
		// to 0.95, which leaves an empty middle zone.
		Drag(Bars[0].Stops[1].GetCenter().X, y, left + length * 95 / 100, y);
		Assert.Equal("0.00-0.95 0.95-0.95 0.95-1.00", Zones(0));
		// The scene object zoneA2 holds the pushed value in parameter 1.
		Assert.Equal(0.95f, Block("zoneA2", 1), 2);
		// The second material's single zone is unchanged, because only the first bar was dragged.
		Assert.Equal("0.00-1.00", Zones(1));
	}

	[Fact]
	public void PasteSetsTheCopiedZonesOfTheCurrentMaterialOnEveryBar()
	{
		var copy = Field<Button>(view, "buttonCopy");
		var paste = Field<Button>(view, "buttonPaste");
		// Paste stays disabled until something has been copied.
		Assert.False(paste.Enabled);
		GridView rows = Field<GridView>(grid, "gridView");
		// The row whose first cell holds the second material's name becomes current, and the bars
		// are rebuilt so that Copy takes that material's zones.
		rows.SetCurrentIndex(rows.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[0].Value, mtls[1].Name)).Index);
		ShowBars();
		copy.PerformClick();
		Assert.True(paste.Enabled);
		paste.PerformClick();
		// The first material keeps its three zones: the first now spans 0 to 1 and the other two
		// collapse at 1.
		Assert.Equal("0.00-1.00 1.00-1.00 1.00-1.00", Zones(0));
		Assert.Equal(1f, Block("zoneA2", 0));
	}

	[Fact]
	public void EditorOpensBesideTheSheetAndAUserCloseOnlyHidesIt()
	{
		Assert.True(editor.Visible);
		// The editor is owned by the sheet that holds the grid.
		Assert.Same(sheet, editor.Owner);
		// A close only hides the editor, so the same instance can be shown again without
		// rebuilding it.
		editor.Close();
		Assert.False(editor.Visible);
		Assert.False(editor.IsDisposed);
		editor.ShowModeless();
		Assert.True(editor.Visible);
	}
}
