// Calls of the data layer: parameter blocks, setting objects, host wrappers and tree nodes.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;

internal static class BoolParamReader
{
	public static bool Read(ParamBlock pb, int blockId, short paramId) => pb.GetBoolean(blockId, paramId);
}

internal static class BoolParamWriter
{
	public static void Write(ParamBlock pb, int blockId, short paramId, bool value) => pb.SetValue(blockId, paramId, value);
}

internal static class IntParamReader2
{
	public static int Read(ParamBlock pb, int blockId, short paramId) => pb.GetInt(blockId, paramId);
}

internal static class IntParamWriter
{
	public static void Write(ParamBlock pb, int blockId, short paramId, int value) => pb.SetValue(blockId, paramId, value);
}

internal static class DoubleParamReader
{
	public static double Read(ParamBlock pb, int blockId, short paramId) => pb.GetDouble(blockId, paramId);
}

internal static class DoubleParamWriter
{
	public static void Write(ParamBlock pb, int blockId, short paramId, double value) => pb.SetValue(blockId, paramId, value);
}

internal static class ColorParamReader
{
	public static IColor Read(ParamBlock pb, int blockId, short paramId) => pb.GetColor(blockId, paramId);
}

internal static class ColorParamWriter
{
	public static void Write(ParamBlock pb, int blockId, short paramId, IColor value) => pb.SetValue(blockId, paramId, value);
}

internal static class BoolListParamReader
{
	public static List<bool> Read(ParamBlock pb, int blockId, short paramId) => pb.GetBooleanList(blockId, paramId);
}

internal static class BoolListParamWriter
{
	public static void Write(ParamBlock pb, int blockId, short paramId, List<bool> value) => pb.SetValue(blockId, paramId, value);
}

internal static class ReferenceParamReader
{
	public static List<IReferenceTarget> Read(ParamBlock pb, int blockId, short paramId) => pb.GetRefTargetList(blockId, paramId);
}

internal static class ParamBlockAccessor2
{
	public static IMtl GetMtl(ParamBlock pb, int blockId, short paramId) => pb.GetMtl(blockId, paramId);

	public static IMtl GetReference(ParamBlock pb, int blockId, short paramId) => pb.GetMtl(blockId, paramId);
}

internal static class ParamBlockBuilder
{
	public static ParamBlock Build(SafeIRefTarget target) => new ParamBlock(target);

	public static ParamBlock Create(SafeIRefTarget target) => new ParamBlock(target);
}

internal static class ParamBlockFactory
{
	public static BlendParams CreateBlend(SafeIRefTarget target, int blockId, short modeId, short amountId, short colorId) => new BlendParams(target, blockId, modeId, amountId, colorId);

	public static BlendParams Create(SafeIRefTarget target, int blockId, short modeId, short amountId, short colorId) => new BlendParams(target, blockId, modeId, amountId, colorId);
}

internal static class MapParamsFactory
{
	public static DblMapParams CreateDblMap(SafeIRefTarget target, int blockId, short onId, short amountId, short mapId) => new DblMapParams(target, blockId, onId, amountId, mapId);

	public static DblMapParams Create(SafeIRefTarget target, int blockId, short onId, short amountId, short mapId) => new DblMapParams(target, blockId, onId, amountId, mapId);
}

internal static class BumpParamsFactory
{
	public static IntMapParams Create(SafeIRefTarget target, int blockId, short onId, short amountId, short mapId) => new IntMapParams(target, blockId, onId, amountId, mapId);
}

internal static class MtlSafeFactory
{
	public static SafeIMtl Create(IMtl mtl) => new SafeIMtl(mtl);
}

internal static class SafeRefTargetFactory
{
	public static SafeIRefTarget Create(IReferenceTarget target) => new SafeIRefTarget(target);
}

internal static class NodeHandleFactory
{
	public static SafeIINode Create(IINode node) => new SafeIINode(node);
}

internal static class ZoneListFactory
{
	public static ZoneListParams Create(SafeIMtl mtl) => new ZoneListParams(mtl);
}

internal static class ZoneEntryWrapper
{
	public static ZoneParams Wrap(IReferenceTarget target) => new ZoneParams(target);
}

internal static class MtlEdgeDetectionReader
{
	public static MtlEdgeDetectionParams Read(SafeIMtl mtl) => new MtlEdgeDetectionParams(mtl);
}

internal static class ReplaceLineColorReader
{
	public static ReplaceLineColorParams Read(SafeIMtl mtl) => new ReplaceLineColorParams(mtl);

	public static Color Get(object setting) => ((IEdgeColorSetting)setting).Color;
}

internal static class NodeTypeReader
{
	public static MtlBasicSettings Create(SafeIMtl mtl) => new MtlBasicSettings(mtl);
}

internal static class FlagReader
{
	public static AdvancedSettings Create(SafeIMtl mtl) => new AdvancedSettings(mtl);
}

internal static class ShaderReader
{
	public static LineFuncSettings Create(SafeIMtl mtl) => new LineFuncSettings(mtl);
}

internal static class ParamsFactory
{
	public static UserDefParams Create(SafeIRefTarget owner, int blockId, short colorId, short commentId) => new UserDefParams(owner, blockId, colorId, commentId);
}

internal static class ZoneCountReader
{
	public static IMtlBasicSetting Get(MtlNode node) => node.MtlBasic;
}

internal static class ZoneSourceReader2
{
	public static IMtlAdvancedSetting Get(MtlNode node) => node.Advanced;
}

internal static class ZoneDataReader
{
	public static ILineFuncSetting Get(MtlNode node) => node.LineFunc;
}

internal static class ZoneCopier
{
	public static IUserDefinedSetting Get(MtlNode node) => node.UserDef;
}

internal static class NodeCopier
{
	public static SafeIINode Copy(ObjectNode node) => node.SafeObject;
}

internal static class BlendFormatter
{
	public static string Format(BlendParams blend) => blend.ToCSVString();
}

internal static class MapFormatter
{
	public static string Format(MapParams map) => map.ToCSVString();
}

internal static class ZoneFormatter
{
	public static string Format(ZoneParams zone) => zone.ToCSVString();
}

internal static class MtlBasicFormatter
{
	public static string Format(MtlBasicSettings settings) => settings.ToCSVString();
}

internal static class ReplaceLineColorCsv
{
	public static string ToCSVString(ReplaceLineColorParams settings) => settings.ToCSVString();
}

internal static class MtlEdgeDetectionCsv
{
	public static string ToCSVString(MtlEdgeDetectionParams settings) => settings.ToCSVString();
}

internal static class GetRefTargetHandler
{
	public static SafeIRefTarget GetRef(SafeIRefTarget owner, int index) => owner.GetSafeRefTarget(index);

	public static IReferenceTarget GetRef(IReferenceTarget owner, short index) => owner.GetReference(index);

	public static SafeITexmap GetMapRef(ITexmap map) => new SafeITexmap(map);
}

internal static class NodeValidator
{
	public static bool IsInvalid(SafeIRefTarget target) => target.IsNull;

	public static bool IsDeleted(SafeIRefTarget target) => target.IsNull;
}

internal static class NativeHandles
{
	public static nint GetPointer(SafeIRefTarget target) => target.NativePointer;

	public static nint GetPtr(SafeIRefTarget target) => target.NativePointer;
}

internal static class Ref
{
	public static IReferenceTarget data(SafeIRefTarget target) => target.RefTarget;
}

internal static class G
{
	public static IGlobal Global => GlobalInterface.Instance;
}

internal static class ReferenceUtil
{
	public static void Refresh(IReferenceTarget target) => target.NotifyDependents();
}

internal static class NativeNodeLookup
{
	public static IMtl GetMtl(SafeIMtl mtl) => mtl.Mtl;
}

internal static class NameNodeAccessor
{
	public static IINode GetNode(SafeIINode node) => node.INode;
}

internal static class NameFormatter
{
	public static string GetName(IMtl mtl) => mtl.Name;
}

internal static class NameWriter2
{
	public static void SetName(IMtl mtl, string name) => mtl.Name = name;
}

internal static class NameConverter
{
	public static string GetName(IINode node) => node.Name;
}

internal static class NameWriter
{
	public static void SetName(IINode node, string name) => node.Name = name;
}

internal static class MtlReader
{
	public static IClass_ID GetClassId(IMtl mtl) => mtl.ClassID;
}

internal static class BasicTypeReader
{
	public static uint GetPartA(IClass_ID id) => id.PartA;
}

internal static class MtlFlagReader
{
	public static uint GetPartB(IClass_ID id) => id.PartB;
}

internal static class ResultInspector
{
	public static int GetNodeType(INode node) => node.NType;

	public static int Inspect(INode node) => node.NType;

	public static int gxs(INode node) => node.NType;

	public static int GetNodeKind(INode node) => node.NType;

	public static int GetKind(INode node) => node.NType;

	public static int Kind(INode node) => node.NType;
}

internal static class NodeObjectHelper
{
	public static INode GetParent(INode node) => node.Parent;

	public static INode GetNode(INode node) => node.Parent;
}

internal static class NodeCast
{
	public static INode GetParent(INode node) => node.Parent;

	public static INode Cast(INode node) => node.Parent;
}

/// <summary>
/// Used for a node right below the root, whose root has no line or line set.
/// </summary>
internal static class LineNodeFactory
{
	public static ILineNode Create(INode node) => node.Parent.GetLineNode();

	public static ILineNode Get(INode node) => node.Parent.GetLineNode();
}

internal static class LinesetNodeFactory
{
	public static ILinesetNode Create(INode node) => node.Parent.GetLinesetNode();

	public static ILinesetNode Get(INode node) => node.Parent.GetLinesetNode();
}

internal static class TitleKeyReader
{
	public static IZoneListSetting GetZoneList(IMtlBasicSetting settings) => settings.ZoneList;

	public static IZoneListSetting Read(IMtlBasicSetting settings) => settings.ZoneList;

	public static IZoneListSetting htc(IMtlBasicSetting settings) => settings.ZoneList;
}

internal static class ZoneParamsReader
{
	public static SafeIRefTarget GetSafeMtl(ZoneParams zone) => zone.GetSafeIRefTarget();
}

internal static class ParamCounter
{
	public static int GetLevel(INode node) => node.Depth;
}

internal static class ZoneCounter
{
	public static int GetIndex(INode node) => node.No;
}

internal static class NameResolver
{
	public static string GetName(INode node) => node.Name;
}

internal static class NodeUpdater
{
	public static void Update(INode root) => PencilNode.UpdateParent(root);

	// The sheet's tree: a row kept for a match is shown with its ancestors (ShowWithAncestors).
	public static void Update(PageNode node) => node.Visible = true;
}

internal static class DataExtensions
{
	public static SafeIRefTarget MakeSafe(this IReferenceTarget target) => new SafeIRefTarget(target);

	public static SafeITexmap ToSafe(this ITexmap map) => new SafeITexmap(map);

	public static SafeCustAttrib ToSafe(this ICustAttrib attrib) => new SafeCustAttrib(attrib);

	public static ITexmap ToITexmap(this SafeITexmap map) => map.Texmap;

	public static Color ToColor(this IColor color) => ColorInterop.ColorFromIColor(color);

	public static IColor ToMaxIColor(this Color color) => ColorInterop.IColorFromColor(color);

	public static Dictionary<nint, Color> ShallowCopy(this Dictionary<nint, Color> colors) => new Dictionary<nint, Color>(colors);
}
