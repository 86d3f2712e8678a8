using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pencil4_Spreadsheet_Max.Max_IF;
using ValueChangedEventArgs = CSharpUtilities.ValueChangedEventArgs<System.Drawing.Color>;

// Calls of the colour picker (Max_IF.MaxColorPicker) on itself, on the cells it edits and on the
// host's picker form.

internal static class PickerFormFactory
{
	public static ManagedServices.MaxColorPicker Create(IntPtr parent, bool modal, string title) => new ManagedServices.MaxColorPicker(parent, modal, title);
}

internal static class PickerHandleProvider
{
	public static ManagedServices.MaxColorPicker GetForm(MaxColorPicker picker) => picker.ColorPickerForm;
}

internal static class PickerState
{
	public static bool IsDisplaying(MaxColorPicker picker) => picker.IsDisplaying;
}

internal static class ColorApplier
{
	public static void Apply(MaxColorPicker picker, Color color) => picker.SetCurrentColor(color);
}

internal static class PickerCloser
{
	public static void Close(MaxColorPicker picker) => picker.ColorPickerForm.Close();
}

internal static class ControlAccessor
{
	public static ColorCallback GetControl(MaxColorPicker picker) => picker.ConfirmFunc;
}

internal static class PickerOwnerResolver
{
	public static ColorCallback Resolve(MaxColorPicker picker) => picker.UpdateFunc;
}

internal static class PickerOwnerProvider
{
	public static ColorCallback GetOwner(MaxColorPicker picker) => picker.CancelFunc;
}

internal static class ControlRefresher2
{
	public static void Refresh(ColorCallback callback, ColorMapEventArgs e) => callback?.Invoke(e);
}

internal static class SenderResolver
{
	public static object GetSender(ColorMapEventArgs e) => e.GetSender();
}

internal static class ColumnIndexResolver
{
	public static int GetColumnIndex(ColorMapEventArgs e) => e.GetColumnIndex();
}

internal static class NodeWrapper
{
	public static Dictionary<IntPtr, Color> GetColors(ColorMapEventArgs e) => e.GetColors();
}

internal static class NodeLookup
{
	public static object Find(ColorMapEventArgs e) => e.Clone();
}

internal static class NodeReplacer
{
	public static ColorMapEventArgs Replace(object sender, int column, Dictionary<IntPtr, Color> colors) => new ColorMapEventArgs(sender, column, colors);
}

internal static class ColorMapReader
{
	public static Dictionary<IntPtr, Color> Read(Dictionary<IntPtr, Color> colors) => new Dictionary<IntPtr, Color>(colors);
}

internal static class NodeColorWriter
{
	public static void Write(Dictionary<IntPtr, Color> colors, IntPtr key, Color color) => colors[key] = color;
}

internal static class BoundsProvider
{
	public static Rectangle GetBounds(Form form) => form.Bounds;
}

internal static class PositionSetter
{
	public static void SetLocation(Form form, Point location) => form.Location = location;
}

internal static class VisibilityChecker
{
	public static bool IsVisible(Form form) => form.Visible;
}

internal static class CurrentColorSetter
{
	public static void Set(ManagedServices.MaxColorPicker form, Color color) => form.CurrentColor = color;
}

internal static class ColorEventBinder
{
	public static void Add(ManagedServices.MaxColorPicker form, ManagedServices.ConfirmColorEventHandler handler) => form.ColorChanged += handler;
}

internal static class ColorEventSubscriber
{
	public static void Remove(ManagedServices.MaxColorPicker form, ManagedServices.ConfirmColorEventHandler handler) => form.ColorChanged -= handler;
}

internal static class ConfirmEventBinder
{
	public static void Add(ManagedServices.MaxColorPicker form, ManagedServices.ConfirmColorEventHandler handler) => form.ColorConfirmed += handler;
}

internal static class ColorEventUnbinder
{
	public static void Remove(ManagedServices.MaxColorPicker form, ManagedServices.ConfirmColorEventHandler handler) => form.ColorConfirmed -= handler;
}

internal static class SelectionEventBinder
{
	public static void Add(ManagedServices.MaxColorPicker form, EventHandler handler) => form.Cancelled += handler;
}

internal static class SelectionEventUnbinder
{
	public static void Remove(ManagedServices.MaxColorPicker form, EventHandler handler) => form.Cancelled -= handler;
}

internal static class ColorValueConverter
{
	public static Color Convert(ValueChangedEventArgs e) => e.NewValue;
}
