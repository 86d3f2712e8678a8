using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// Calls of the sheet on the values and tags of its cells, rows and columns.

internal static class CellValueWriter
{
	public static void jqw(DataGridViewCell cell, object value) => cell.Value = value;

	public static void Write(DataGridViewCell cell, object value) => cell.Value = value;

	public static void SetValue(DataGridViewCell cell, object value) => cell.Value = value;
}

internal static class CellStyleApplier
{
	public static void kze(DataGridViewCell cell, object tag) => cell.Tag = tag;

	public static void Apply(DataGridViewCell cell, object tag) => cell.Tag = tag;
}

internal static class StyleResolver
{
	public static object kyy(DataGridViewCell cell) => cell.Tag;

	public static object GetTag(DataGridViewCell cell) => cell.Tag;
}

internal static class ColumnValueSetter
{
	public static void kss(DataGridViewBand band, object tag) => band.Tag = tag;

	public static void Apply(DataGridViewBand band, object tag) => band.Tag = tag;

	public static void Set(DataGridViewBand band, object tag) => band.Tag = tag;
}

internal static class RowTagReader
{
	public static object GetTag(DataGridViewRow row) => row.Tag;
}

internal static class ModelFactory
{
	public static IMtlManager GetMtlManager(IApplicationContext context) => context.MtlManager;
}

internal static class ExportFactory
{
	public static ILineManager GetLineManager(IApplicationContext context) => context.LineManager;
}

internal static class SessionFactory
{
	public static IUndoManager GetUndoManager(IApplicationContext context) => context.UndoManager;
}

internal static class FontMetricsReader
{
	public static IUnitConverter lpb(IApplicationContext context) => context.UnitConverter;

	public static IUnitConverter Read(IApplicationContext context) => context.UnitConverter;
}

internal static class ValueComputer
{
	public static float mim(IUnitConverter converter, string text) => converter.ParseValue(text);

	public static float Compute(IUnitConverter converter, string text) => converter.ParseValue(text);
}

internal static class FloatConverter
{
	public static string lpf(IUnitConverter converter, float value) => converter.FormatValue(value);

	public static string Convert(IUnitConverter converter, float value) => converter.FormatValue(value);

	public static string Format(IUnitConverter converter, float value) => converter.FormatValue(value);
}

// IsMetric carries ParseValue's success flag (ParameterSet.IsEnabled).
internal static class con
{
	public static bool mly(IUnitConverter converter) => converter.IsValid;
}

internal static class GridBindingResolver
{
	public static IColorPickerDialog kxu(IApplicationContext context) => context.ColorPicker;

	public static IColorPickerDialog GetDialog(IApplicationContext context) => context.ColorPicker;
}

internal static class DialogStateReader
{
	public static bool IsOpen(IColorPickerDialog picker) => picker.IsDisplaying;
}

internal static class CurrentRowResolver
{
	public static object muj(IColorPickerDialog picker) => picker.Sender;
}

internal static class RowCountReader
{
	public static int lxh(IColorPickerDialog picker) => picker.ModifingColumnIndex;

	public static int GetColumnIndex(IColorPickerDialog picker) => picker.ModifingColumnIndex;
}

internal static class DialogColorWriter
{
	public static void SetColor(IColorPickerDialog picker, Color color) => picker.SetCurrentColor(color);
}

internal static class ColorMapWriter
{
	public static void mul(IColorPickerDialog picker, Dictionary<IntPtr, Color> colors) => picker.SelectionChangeProcess(colors);
}

internal static class ContextReader
{
	public static IMapPicker GetContext(IApplicationContext context) => context.MapPicker;
}

internal static class MapSettingDialog
{
	/// <summary>The picker's flag tells a changed map; the caller's flag tells a cancelled pick.</summary>
	public static IMapSetting Show(IMapPicker picker, IMapSetting current, ref bool canceled)
	{
		bool changed = false;
		current = picker.GetMap(current, ref changed);
		canceled = !changed;
		return current;
	}
}

internal static class BarCommitter
{
	public static void Commit(IApplicationContext context) => context.RedrawViewport();
}

internal static class ReportValueProvider
{
	public static IHostAppInfo lcc(IApplicationContext context) => context.HostAppInfo;
}

internal static class ReportValueChecker
{
	public static bool lce(IHostAppInfo info) => info.IsHostAppSupported();
}

internal static class EditorCheck
{
	public static bool lwt(IGradationBarDialog editor) => editor.IsShown;

	public static bool IsActive(IGradationBarDialog editor) => editor.IsShown;

	public static bool IsOpen(IGradationBarDialog editor) => editor.IsShown;
}

internal static class RowSetFactory
{
	public static IRootNode Create(IMtlManager manager) => manager.MtlRoot;
}

internal static class HostResetter
{
	public static void Reset(IMtlManager manager) => manager.LoadMtlsFromScene();
}

internal static class HostPopulator
{
	public static void Populate(IMtlManager manager, List<INode> nodes, INode activeNode) => manager.Select(nodes, activeNode);
}

internal static class HostStateChecker
{
	public static bool HasState(IMtlManager manager) => manager.HasSelectedMaxObject();
}

internal static class AccentApplier
{
	public static void Apply(IMtlManager manager, bool on) => manager.Filter(on);
}

internal static class HostCountReader
{
	public static int GetCount(IMtlManager manager) => manager.ZoneMax;
}

internal static class ScrollValueReader
{
	public static int Read(IMtlManager manager) => manager.ZoneMax;
}

internal static class GridCountUpdater
{
	public static bool kxo(ILineManager manager) => manager.LoadLineFormScene();

	public static bool Update(ILineManager manager) => manager.LoadLineFormScene();
}

internal static class GridSourceProvider
{
	public static IRootNode kxq(ILineManager manager) => manager.LineRoot;
}

internal static class HandleCacheBuilder
{
	public static void Build(ILineManager manager, List<IntPtr> linePtrs, List<IntPtr> linesetPtrs, List<IntPtr> childPtrs, IntPtr activePtr, List<IntPtr> parentPtrs, IntPtr ownerPtr) => manager.OpenAndSelect(linePtrs, linesetPtrs, childPtrs, activePtr, parentPtrs, ownerPtr);
}

internal static class cqv
{
	public static bool mqo(ILineManager manager) => manager.CheckLineTree();
}

internal static class cra
{
	public static void mqy(ILineManager manager, List<ILineNode> nodes, INode target, bool after) => manager.MoveLineNode(nodes, target, after);
}

internal static class crd
{
	public static void mre(ILineManager manager, List<ILinesetNode> nodes, INode target, bool after) => manager.MoveLinesetNode(nodes, target, after);
}

internal static class cre
{
	public static void mrg(ILineManager manager, List<INode> nodes, INode target, bool after) => manager.MoveObjectAndMtlNode(nodes, target, after);
}

internal static class crf
{
	public static void mri(ILineManager manager) => manager.Update();
}

internal static class bkt
{
	public static void kei(IUndoManager undo) => undo.Begin();
}

internal static class bkx
{
	public static void keq(IUndoManager undo, string tag) => undo.Accept(tag);
}
