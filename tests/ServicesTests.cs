/*
 * Loads the sample scene into StandIn and builds a MaxPencilManager with no owner window, then
 * checks each host service the manager exposes against StandIn's state: undo steps, display units,
 * display gamma, the host version check, the colour and map pickers, the material and effect
 * dialogs, viewport redraw and keyboard accelerators. Several tests change StandIn's static
 * settings, such as Version, GammaEnabled and BrowseAnswer, before asserting, and the test
 * constructor loads the scene again each time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;
using Xunit;

/// <summary>
/// The host services MaxPencilManager hands to the sheet, over the stand-in's sample scene.
/// </summary>
public class ServicesTests
{
	readonly MaxPencilManager app;

	public ServicesTests()
	{
		StandIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.scene.xml"));
		app = new MaxPencilManager(IntPtr.Zero);
	}

	IMtlNode FirstMaterial()
	{
		// Reloads the materials from the scene so that MtlRoot is filled before its first child is
		// taken.
		app.MtlManager.LoadMtlsFromScene();
		return (IMtlNode)app.MtlManager.MtlRoot.Children[0];
	}

	[Fact]
	public void EachAcceptMakesOneUndoableStep()
	{
		var mtl = FirstMaterial();
		app.UndoManager.Begin();
		mtl.Name = "B";
		// Accept is called once with a number and once with a name; each Begin and Accept pair
		// makes one undo step, so two Undo calls go from C back to B and then to the material's
		// first name.
		app.UndoManager.Accept(1);
		app.UndoManager.Begin();
		mtl.Name = "C";
		app.UndoManager.Accept("rename");
		StandIn.Undo();
		Assert.Equal("B", mtl.Name);
		StandIn.Undo();
		Assert.Equal("Pencil Material A", mtl.Name);
	}

	[Fact]
	public void UnitConverterTakesTheHostsUnits()
	{
		var saved = StandIn.Units;
		StandIn.Units = GlobalInterface.Instance.DispInfo.Create();
		(StandIn.Units.DispType, StandIn.Units.CustomName, StandIn.Units.CustomValue) = (3, "in", 2.54f);
		try
		{
			var units = app.UnitConverter;
			// ResetUnits runs after the host's units change, so the converter reads the new custom
			// unit.
			units.ResetUnits();
			Assert.Equal("in", units.UnitName);
			// 5.08 divided by the unit value 2.54 gives 2, shown with one decimal and the unit
			// name.
			Assert.Equal("2.0in", units.FormatValue(5.08f));
			Assert.Equal(5.08f, units.ParseValue("2in"), 4);
			Assert.True(units.IsValid);
			// Text that cannot be parsed gives 0 and leaves IsValid false, so IsValid reports on
			// the last parse.
			Assert.Equal(0f, units.ParseValue("two"));
			Assert.False(units.IsValid);
		}
		finally
		{
			// The host's units are restored even when an assert fails.
			StandIn.Units = saved;
		}
	}

	[Fact]
	public void GammaConverterAppliesTheDisplayGammaOnlyWhenOn()
	{
		var color = Color.FromArgb(0, 64, 255);
		// The channels at 0 and 255 stay the same and 64 rises to 136.
		Assert.Equal(Color.FromArgb(0, 136, 255), app.GammaConverter.Convert(color));
		StandIn.GammaEnabled = false;
		Assert.Equal(color, app.GammaConverter.Convert(color));
	}

	[Fact]
	public void HostAppInfoRefusesHostsBelowTheMinimumVersion()
	{
		// 2019 is refused and 2020 accepted, so 2020 is the lowest version that passes.
		StandIn.Version = 2019;
		Assert.False(app.HostAppInfo.IsHostAppSupported());
		StandIn.Version = 2020;
		Assert.True(app.HostAppInfo.IsHostAppSupported());
	}

	[Fact]
	public void ColorPickerReportsChangesConfirmAndCancel()
	{
		var picker = app.ColorPicker;
		var (last, colors) = ("", new Dictionary<nint, Color>());
		// Each callback records which call fired and copies the event's colours into a new
		// dictionary, so later edits cannot change what was recorded.
		ColorCallback Log(string call) => e => (last, colors) = (call, new Dictionary<nint, Color>(e.GetColors()));
		(picker.UpdateFunc, picker.ConfirmFunc, picker.CancelFunc) = (Log("update"), Log("confirm"), Log("cancel"));
		ManagedServices.MaxColorPicker Form() => ((Pencil4_Spreadsheet_Max.Max_IF.MaxColorPicker)picker).ColorPickerForm;
		var lime = new Dictionary<nint, Color> { [1] = Color.Lime, [2] = Color.Lime };

		picker.DisplayColorPicker(40, 50, new ColorMapEventArgs("cell", 3, new Dictionary<nint, Color> { [1] = Color.Red }), Color.Red);
		Assert.True(Form().Visible && picker.IsDisplaying);
		Assert.Equal(Color.Red, Form().CurrentColor);
		// The selection now holds handles 1 and 2, so setting Lime reports both of them as Lime in
		// an update.
		picker.SelectionChangeProcess(new Dictionary<IntPtr, Color> { [(IntPtr)1] = Color.Red, [(IntPtr)2] = Color.Blue });
		Form().CurrentColor = Color.Lime;
		Assert.Equal("update", last);
		Assert.Equal(lime, colors);
		// Confirm reports the last colours and closes the picker.
		Form().Confirm();
		Assert.Equal("confirm", last);
		Assert.Equal(lime, colors);
		Assert.False(picker.IsDisplaying);

		picker.DisplayColorPicker(40, 50, new ColorMapEventArgs("cell", 3, new Dictionary<nint, Color> { [1] = Color.Red }), Color.Red);
		Form().CurrentColor = Color.Lime;
		// Cancel reports the colours the picker was opened with, not Lime.
		Form().Cancel();
		Assert.Equal("cancel", last);
		Assert.Equal(new Dictionary<nint, Color> { [1] = Color.Red }, colors);
		Assert.False(picker.IsDisplaying);
	}

	[Fact]
	public void MapPickerSetsThePickedMapAndKeepsTheMapOnCancel()
	{
		var map = FirstMaterial().MtlBasic.Reflection.Map;
		var changed = true;
		// With no browse answer, GetMap returns the same map, sets changed to false and leaves it
		// without a texmap.
		StandIn.BrowseAnswer = null;
		Assert.Same(map, app.MapPicker.GetMap(map, ref changed));
		Assert.False(changed);
		Assert.False(map.HasTexmap());
		StandIn.BrowseAnswer = (IMtlBase)StandIn.Find("bumpMap");
		app.MapPicker.GetMap(map, ref changed);
		Assert.True(changed);
		Assert.Equal("Bump Noise", map.Text);
	}

	[Fact]
	public void EditorsDialogsRedrawAndAcceleratorsGoToTheHost()
	{
		var mtl = FirstMaterial();
		// The counters are captured first, so the assert below requires exactly one more of each.
		var (dialogs, effects, redraws) = (StandIn.MtlDialogOpened, StandIn.EffectsDialogOpened, StandIn.ViewportRedraws);
		StandIn.ActiveMtlSlot = 5;
		// With slot 5 active, showing the material puts pencilA into that slot.
		app.MaterialEditor.ShowMaterial(mtl);
		Assert.Same(StandIn.Find("pencilA"), StandIn.MtlEditorSlots[5]);
		app.EffectWindow.ShowEffectFor(mtl);
		app.RedrawViewport();
		Assert.Equal((dialogs + 1, effects + 1, redraws + 1), (StandIn.MtlDialogOpened, StandIn.EffectsDialogOpened, StandIn.ViewportRedraws));
		app.AccelerationController.DisableAccelerators();
		Assert.False(app.AccelerationController.AcceleratorsEnabled);
		app.AccelerationController.EnableAccelerators();
		Assert.True(GlobalInterface.Instance.COREInterface.AcceleratorsEnabled);
		Assert.Throws<NotSupportedException>(() => app.ShortcutObserver.GetKeys(0));
	}
}
