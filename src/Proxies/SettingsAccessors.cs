using Pencil4_Spreadsheet_IF.Data;

// The sheet's reads and writes of one member of the line-set and material settings interfaces
// (ILineSettings.cs, IMtlSettings.cs, ICommonSettings.cs). The class names come from the decompile
// and often do not describe the member.

internal static class EdgeSettingReader2
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.Object;
}

internal static class EdgeSettingReader3
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.Intersection;
}

internal static class EdgeSettingReader4
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.SmoothingGroupBoundary;
}

internal static class EdgeSettingReader5
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.MtlIDBoundary;
}

internal static class EdgeSettingReader6
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.SelectedEdge;
}

internal static class EdgeSettingReader7
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.NormalAngle;
}

internal static class EdgeSettingReader8
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting setting) => setting.Wireframe;
}

// FillLineCells (GG.9) hands the replacement colour setting on as object.
internal static class ReplaceLineEnabledReader
{
	public static bool Get(object setting) => ((IEdgeColorSetting)setting).On;
}

internal static class ReplaceLineAmountReader
{
	public static double Get(object setting) => ((IEdgeColorSetting)setting).Amount;
}

internal static class ItemEnabledReader
{
	public static bool Read(IEdgeBrushSetting setting) => setting.On;

	public static bool lnn(IEdgeBrushSetting setting) => setting.On;
}

internal static class ItemBoolReader
{
	public static bool Read(IEdgeBrushSetting setting) => setting.Individual;

	public static bool lnp(IEdgeBrushSetting setting) => setting.Individual;
}

internal static class ButtonTextProvider
{
	public static string GetText(IEdgeBrushSetting setting) => setting.GetBrushName();

	public static string lnr(IEdgeBrushSetting setting) => setting.GetBrushName();
}

internal static class ItemRatingReader
{
	public static bool Read(IEdgeDetection detection) => detection.OutlineOpenEdge;

	public static bool lnt(IEdgeDetection detection) => detection.OutlineOpenEdge;
}

internal static class ItemNotesReader
{
	public static bool Read(IEdgeDetection detection) => detection.OutlineGroup;

	public static bool lnv(IEdgeDetection detection) => detection.OutlineGroup;
}

internal static class ItemLinkReader
{
	public static bool Read(IEdgeDetection detection) => detection.ObjectOpenEdge;

	public static bool lnz(IEdgeDetection detection) => detection.ObjectOpenEdge;
}

internal static class ItemPriorityReader
{
	public static bool Read(IEdgeDetection detection) => detection.EdgeSelfIsect;

	public static bool lod(IEdgeDetection detection) => detection.EdgeSelfIsect;
}

internal static class ItemTagReader
{
	public static double Read(IEdgeDetection detection) => detection.Max;

	public static double lop(IEdgeDetection detection) => detection.Max;
}

internal static class ItemTitleReader
{
	public static double Read(IEdgeDetection detection) => detection.Min;

	public static double lor(IEdgeDetection detection) => detection.Min;
}

internal static class ccy
{
	public static bool lot(IEdgeDetection detection) => detection.On;
}

internal static class ccz
{
	public static bool lov(IEdgeDetection detection) => detection.OnSecondary;
}

internal static class FirstOptionSetter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.OutlineOpenEdge = value;
}

internal static class SecondOptionSetter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.OutlineGroup = value;
}

internal static class ThirdOptionSetter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.ObjectOpenEdge = value;
}

internal static class FourthOptionSetter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.EdgeSelfIsect = value;
}

internal static class TagValueSetter
{
	public static void Set(IEdgeDetection detection, double value) => detection.Max = value;
}

internal static class TitleTextWriter
{
	public static void Set(IEdgeDetection detection, double value) => detection.Max = value;
}

internal static class TitleValueSetter
{
	public static void Set(IEdgeDetection detection, double value) => detection.Min = value;
}

internal static class StateReader
{
	public static bool Read(IAttenuationRange range) => range.On;
}

internal static class ValidatorResolver
{
	public static double Resolve(IAttenuationRange range) => range.Start;
}

internal static class CellValueSetter
{
	public static void Set(IAttenuationRange range, double value) => range.Start = value;
}

internal static class HeightRounder
{
	public static double Round(IAttenuationRange range) => range.End;
}

internal static class CellValueApplier
{
	public static void Apply(IAttenuationRange range, double value) => range.End = value;
}

internal static class StatusLookup
{
	public static bool Lookup(IAttenuationRange range) => range.RenderObject;
}

internal static class SizeFormatter
{
	public static string Format(IAttenuationRange range) => range.Object;
}

internal static class MapEnabledReader
{
	public static bool Read(IMapSetting map) => map.On;
}

internal static class cbz
{
	public static bool lmv(IMapSetting map) => map.On;
}

internal static class MapNameReader
{
	public static string Read(IMapSetting map) => map.Text;
}

internal static class ccb
{
	public static string lmz(IMapSetting map) => map.Text;
}

internal static class ParameterValueReader
{
	public static BlendMode Read(IBlendSetting blend) => blend.BMode;
}

internal static class cbw
{
	public static BlendMode lmp(IBlendSetting blend) => blend.BMode;
}

internal static class SummaryFlagSetter
{
	public static void Set(IOtherSetting setting, bool value) => setting.RemoveHiddenSurface = value;
}

internal static class ValueFormatter
{
	public static string Format(IUserDefinedSetting setting) => setting.Comment;

	public static string lij(IUserDefinedSetting setting) => setting.Comment;
}

internal static class cbt
{
	public static bool lmj(ILinesetId id) => id.On;
}

internal static class cbu
{
	public static int lml(ILinesetId id) => id.ID;
}

internal static class ColorKeyProvider
{
	public static System.IntPtr GetHandle(INode node) => node.NativePtr;

	public static System.IntPtr hcs(INode node) => node.NativePtr;
}

internal static class NodeOwnerReader
{
	public static INode GetOwner(INode node) => node.Parent;
}

internal static class NodeSelectionChecker
{
	public static bool IsSelected(INode node) => node.IsOpen;
}

internal static class NodeVisibilityReader
{
	public static bool IsVisible(INode node) => node.IsVisible;
}

internal static class cqr
{
	public static int mqg(INode node) => node.No;
}

internal static class aeo
{
	public static void hry(INode node, int no) => node.No = no;
}

internal static class tq
{
	public static ILineNode gwe(INode node) => node.GetLineNode();
}

internal static class ub
{
	public static ILinesetNode gxa(INode node) => node.GetLinesetNode();
}
