using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Max;

// Calls of the sheet on its buttons, labels, tab pages, timers, tool tips, keys, message boxes and
// combo-box bindings (data tables bound to the combo columns and the colour filter's combo box).

// Not Enabled: GG.4 sets it on both flat toolbar buttons, and only OnModeChanged enables and
// disables ApplyButton (primaryButton would never be enabled).
internal static class ControlEnabler
{
	public static void gdh(ButtonBase button, bool value) => button.UseVisualStyleBackColor = value;
}

internal static class ButtonStyleSetter
{
	public static void knc(ButtonBase button, FlatStyle style) => button.FlatStyle = style;
}

internal static class ButtonHandleProvider
{
	public static FlatButtonAppearance kmy(ButtonBase button) => button.FlatAppearance;
}

internal static class ButtonPaddingSetter
{
	public static void law(FlatButtonAppearance appearance, int size) => appearance.BorderSize = size;
}

// Guess: which flat-appearance colour gets the transparent colour is not decided by the caller.
internal static class ButtonImageSetter
{
	public static void kna(FlatButtonAppearance appearance, Color color) => appearance.BorderColor = color;
}

// Tag, not Text: ApplyButton's Tag keeps the scaled icon that EnableButton tints (GG.10).
internal static class ButtonTextSetter
{
	public static void lba(Control control, object tag) => control.Tag = tag;
}

internal static class ButtonTextReader
{
	public static Image lbc(ButtonBase button) => button.Image;
}

// Guess: an int property of the label.
internal static class LabelTextSetter
{
	public static void lbe(Label label, int index) => label.ImageIndex = index;
}

internal static class LabelRefresher
{
	public static void lbg(Control control) => control.Refresh();
}

internal static class TabPageSelector
{
	public static void gcz(Control control, Color color) => control.ForeColor = color;
}

internal static class jx
{
	public static void gcv(Control control, Color color) => control.BackColor = color;
}

internal static class BackColorSetter
{
	public static void SetBackColor(Control control, Color color) => control.BackColor = color;
}

internal static class ns
{
	public static void gkm(Control control, bool visible) => control.Visible = visible;
}

internal static class cgo
{
	public static void lvz(TextBoxBase textBox) => textBox.Clear();
}

internal static class cgu
{
	public static int lwl(TabControl tabControl) => tabControl.SelectedIndex;
}

internal static class SelectedTabReader
{
	public static TabPage Read(TabControl tabControl) => tabControl.SelectedTab;
}

internal static class DataBindingWriter
{
	public static void SetToolTip(ToolTip toolTip, Control control, string text) => toolTip.SetToolTip(control, text);
}

internal static class TimerHelper
{
	public static void Stop(Timer timer) => timer.Stop();
}

internal static class KeyCodeReader
{
	public static Keys Read(KeyEventArgs e) => e.KeyCode;

	public static Keys GetKeyCode(KeyEventArgs e) => e.KeyCode;
}

internal static class KeyHandledSetter
{
	public static void SetHandled(KeyEventArgs e, bool handled) => e.Handled = handled;
}

internal static class KeyHandledWriter
{
	public static void Set(KeyEventArgs e, bool handled) => e.Handled = handled;
}

internal static class KeyPressSuppressor
{
	public static void Set(KeyEventArgs e, bool suppress) => e.SuppressKeyPress = suppress;

	public static void SetSuppress(KeyEventArgs e, bool suppress) => e.SuppressKeyPress = suppress;
}

internal static class PrimaryModifierChecker
{
	public static bool IsDown(KeyEventArgs e) => e.Control;
}

internal static class SecondaryModifierChecker
{
	public static bool IsDown(KeyEventArgs e) => e.Shift;
}

internal static class ErrorReporter
{
	public static void Show(string text, string caption) => MessageBox.Show(text, caption);
}

internal static class hk
{
	public static void fyb(string text, string caption) => MessageBox.Show(text, caption);
}

// Guess: Write(Read()) at the start of a rebuild.
internal static class GlobalStateReader
{
	public static Cursor Read() => Cursors.WaitCursor;
}

internal static class GlobalStateWriter
{
	public static void Write(Cursor cursor) => Cursor.Current = cursor;
}

// Guess: a no-argument call before each edit batch and each rebuild.
internal static class DataLoader
{
	public static void Load() => Application.DoEvents();

	public static void Prepare() => Application.DoEvents();

	public static void kek() => Application.DoEvents();
}

// Guess: a no-argument call before the selection is captured.
internal static class SelectionCacheResetter
{
	public static void Reset() => Application.DoEvents();
}

// Guess: the user's pick (not the programmatic position resets) applies the colour filter.
internal static class ItemsBinder
{
	public static void lci(ComboBox comboBox, EventHandler handler) => comboBox.SelectionChangeCommitted += handler;
}

internal static class BindingCurrentReader
{
	public static object GetCurrent(ComboBox comboBox) => comboBox.SelectedItem;
}

internal static class bxs
{
	public static void leg(IList items) => items.Clear();
}

internal static class bxt
{
	public static void lei(Control control) => control.ResetText();
}

internal static class bxu
{
	public static void lek(IList items, string text) => items.Add(text);
}

internal static class ColumnBinder
{
	public static void ldu(DataGridViewComboBoxColumn column, DataTable table) => column.DataSource = table;
}

internal static class ColumnLabelSetter
{
	public static void ldw(DataGridViewComboBoxColumn column, string member) => column.DisplayMember = member;
}

internal static class ColumnTextSetter
{
	public static void ldy(DataGridViewComboBoxColumn column, string member) => column.ValueMember = member;
}

internal static class ComboColumnSource
{
	public static IList GetSource(DataGridViewComboBoxColumn column) => ((IListSource)column.DataSource).GetList();
}

internal static class ComboItemsAccessor
{
	public static IList GetItems(DataGridViewComboBoxColumn column) => ((IListSource)column.DataSource).GetList();
}

internal static class cbe
{
	public static IList llf(DataGridViewComboBoxColumn column) => ((IListSource)column.DataSource).GetList();
}

internal static class SourceIndexer
{
	public static object GetAt(IList list, int index) => list[index];
}

internal static class ComboItemIndexer
{
	public static object GetAt(IList list, int index) => list[index];
}

internal static class DataRowViewReader
{
	public static DataRow GetRow(DataRowView view) => view.Row;
}

internal static class DataRowViewAccessor
{
	public static DataRow GetRow(DataRowView view) => view.Row;
}

internal static class biv
{
	public static DataRow kam(DataRowView view) => view.Row;
}

internal static class DataTableFactory
{
	public static DataTable lda() => new DataTable();
}

internal static class cor
{
	public static object mmg(DataTable table, string expression, string filter) => table.Compute(expression, filter);
}

internal static class RectangleFactory
{
	public static Image kdu(Image image, int width, int height) => GradationGrid.ResizeImage(image, width, height);
}

internal static class OwnerStateWriter
{
	public static void Prepare(IUndoManager undoManager) => undoManager.Begin();
}

internal static class OwnerTitleWriter
{
	public static void SetTitle(IUndoManager undoManager, string name) => undoManager.Accept(name);
}

internal static class bua
{
	public static void kww(IMtlManager manager) => manager.LoadMtlsFromScene();
}

internal static class bym
{
	public static int lfv(IMtlManager manager) => manager.ZoneMax;
}

// 0 is the dark theme.
internal static class ThemeProvider
{
	public static int GetCurrentTheme() => (int)GlobalInterface.Instance.ColorManager.AppFrameColorTheme;

	public static int GetTheme() => (int)GlobalInterface.Instance.ColorManager.AppFrameColorTheme;
}
