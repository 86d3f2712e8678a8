using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.UI;
using Xunit;

/// <summary>
/// SheetForm over the stand-in's sample scene, opened as the host's menu command does. The settings
/// file goes to a folder of its own (under Mono the sheet's settings folder is relative).
/// </summary>
public partial class SheetFormTests : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	readonly string saved = Environment.CurrentDirectory;

	public SheetFormTests()
	{
		StandIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.scene.xml"));
		Directory.CreateDirectory(folder);
		Environment.CurrentDirectory = folder;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = saved;
		Directory.Delete(folder, true);
	}

	/// <summary>A private field of the plug-in's controls, read as a test needs it.</summary>
	internal static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	/// <summary>A left or right click at a point of a grid, through its protected handlers as Windows Forms delivers it (the click before the release), with the cursor there.</summary>
	internal static void ClickAt(DataGridView grid, Point point, MouseButtons button = MouseButtons.Left)
	{
		var e = new MouseEventArgs(button, 1, point.X, point.Y, 0);
		Cursor.Position = grid.PointToScreen(point);
		foreach (string handler in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
		{
			typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null).Invoke(grid, new object[] { e });
		}
	}

	/// <summary>The form as the host shows it; Activated is raised as the window manager would.</summary>
	internal class Sheet : SheetForm
	{
		public Sheet() => Show();

		public void RaiseActivated() => OnActivated(EventArgs.Empty);

		/// <summary>Closing as Windows Forms raises it for the given reason; true where the sheet cancels it.</summary>
		public bool RaiseClosing(CloseReason reason)
		{
			var e = new FormClosingEventArgs(reason, false);
			OnFormClosing(e);
			return e.Cancel;
		}

		public DataGridView[] Grids => Controls.OfType<GradationGrid>().Single().Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<DataGridView>()).ToArray();

		public TabControl Tabs => Controls.OfType<GradationGrid>().Single().Controls.OfType<TabControl>().Single();

		public string[] VisibleHeaders(DataGridView grid) => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
	}

	[Fact]
	public void OpensWithBothGridsTheirColumnsAndTheTabPages()
	{
		using (var form = new Sheet())
		{
			var grids = form.Grids;
			Assert.Equal(2, grids.Length);
			Assert.True(grids[0].Visible && !grids[1].Visible);
			Assert.Equal(165, grids[0].Columns.Count);
			Assert.Equal(126, grids[1].Columns.Count);
			// The first page's group: the tree column, 16 material settings, label colour and label.
			Assert.Equal(19, form.VisibleHeaders(grids[0]).Length);
			Assert.Equal(9, form.Tabs.TabPages.Count);
			Assert.All(form.Tabs.TabPages.Cast<TabPage>(), page => Assert.Equal("0", page.Tag));
		}
	}

	[Fact]
	public void ChoosingATabPageShowsItsColumnGroup()
	{
		using (var form = new Sheet())
		{
			form.Tabs.SelectedIndex = 1;
			// Header texts are the ids of their hidden strings.
			Assert.Equal(new[] { "15691", "13115", "12709", "12324", "15909", "1392", "12350" }, form.VisibleHeaders(form.Grids[0]));
		}
	}

	[Fact]
	public void AUsersCloseOnlyHidesTheSheetAndAShutdownClosesIt()
	{
		using (var form = new Sheet())
		{
			Assert.True(form.RaiseClosing(CloseReason.UserClosing));
			Assert.False(form.Visible);
			form.Show();
			Assert.False(form.RaiseClosing(CloseReason.WindowsShutDown));
		}
	}

	[Fact]
	public void LayoutIsSavedAndRestoredAndAnOffScreenPositionReplaced()
	{
		using (var form = new Sheet())
		{
			form.Bounds = new Rectangle(100, 120, 640, 480);
			form.RaiseActivated();
		}
		using (var form = new Sheet())
		{
			Assert.Equal(new Rectangle(100, 120, 640, 480), form.Bounds);
			form.Location = new Point(-5000, 130);
			form.RaiseActivated();
		}
		using (var form = new Sheet())
		{
			Assert.Equal(new Point(16, 130), form.Location);
		}
	}
}
