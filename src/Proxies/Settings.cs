using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pencil4_Spreadsheet_IF.Data;

// Calls of the sheet on the material and line-set settings it shows and edits.

internal static class LabelKeyReader
{
	public static IHighlightSetting Read(IMtlBasicSetting basic) => basic.Highlight;
}

internal static class TitleSourceReader
{
	public static IBumpSetting Read(IMtlBasicSetting basic) => basic.Bump;
}

internal static class DetailKeyReader
{
	public static IReflectionSetting Read(IMtlBasicSetting basic) => basic.Reflection;
}

internal static class DetailSourceReader
{
	public static IStrokeAnimationSetting Read(IMtlBasicSetting basic) => basic.StrokeAnm;
}

internal static class SummaryKeyReader
{
	public static IOtherSetting Read(IMtlBasicSetting basic) => basic.Other;
}

internal static class SummarySourceReader
{
	public static INitrousViewportSetting Read(IMtlBasicSetting basic) => basic.NitrousViewport;
}

internal static class FooterKeyReader
{
	public static IGradationOffsetSetting lgv(IMtlAdvancedSetting advanced) => advanced.GradationOffset;

	public static IGradationOffsetSetting Read(IMtlAdvancedSetting advanced) => advanced.GradationOffset;
}

internal static class AltKeyReader
{
	public static IHighlightDesignSetting lgz(IMtlAdvancedSetting advanced) => advanced.HighlightDesign;

	public static IHighlightDesignSetting Read(IMtlAdvancedSetting advanced) => advanced.HighlightDesign;
}

internal static class AltSourceReader
{
	public static IShadowBlendSetting lhd(IMtlAdvancedSetting advanced) => advanced.ShadowBlend;

	public static IShadowBlendSetting Read(IMtlAdvancedSetting advanced) => advanced.ShadowBlend;
}

internal static class HeaderKeyReader
{
	public static ILightColorSetting lhh(IMtlAdvancedSetting advanced) => advanced.LightColor;

	public static ILightColorSetting Read(IMtlAdvancedSetting advanced) => advanced.LightColor;
}

internal static class HeaderSourceReader
{
	public static ILightInfluenceSetting lhl(IMtlAdvancedSetting advanced) => advanced.LightInfluence;

	public static ILightInfluenceSetting Read(IMtlAdvancedSetting advanced) => advanced.LightInfluence;
}

internal static class GroupKeyReader
{
	public static ITransparentMtlSetting lhp(IMtlAdvancedSetting advanced) => advanced.TransparentMtl;

	public static ITransparentMtlSetting Read(IMtlAdvancedSetting advanced) => advanced.TransparentMtl;
}

internal static class GroupSourceReader
{
	public static IZoneAntialiasingSetting lht(IMtlAdvancedSetting advanced) => advanced.ZoneAntialiasing;

	public static IZoneAntialiasingSetting Read(IMtlAdvancedSetting advanced) => advanced.ZoneAntialiasing;
}

internal static class RecordKeyResolver
{
	public static IReplaceLineColorSetting lhz(ILineFuncSetting lineFunc) => lineFunc.ReplaceLineColor;

	public static IReplaceLineColorSetting Resolve(ILineFuncSetting lineFunc) => lineFunc.ReplaceLineColor;
}

internal static class FlagKeyReader
{
	public static IMtlEdgeDetectionSetting lid(ILineFuncSetting lineFunc) => lineFunc.MtlEdgeDetection;

	public static IMtlEdgeDetectionSetting Read(ILineFuncSetting lineFunc) => lineFunc.MtlEdgeDetection;
}

internal static class PrimarySettingReader
{
	public static IBlendSetting Read(IHighlightSetting highlight) => highlight.Blend;
}

internal static class SecondarySettingReader
{
	public static IAmountMapSetting Read(IHighlightSetting highlight) => highlight.Map;
}

internal static class DateValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.SpecularLevel = value;
}

internal static class DateValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.SpecularLevel;
}

internal static class NoteValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Glossiness = value;
}

internal static class NoteValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Glossiness;
}

internal static class CodeValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Anisolrpic = value;
}

internal static class CodeValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Anisolrpic;
}

internal static class NameValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Orientation = value;
}

internal static class NameValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Orientation;
}

internal static class AddressValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Sharpness = value;
}

internal static class AddressValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Sharpness;
}

internal static class CeilValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Squash = value;
}

internal static class CeilValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Squash;
}

internal static class ClampValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.DiffractionEffect = value;
}

internal static class ClampValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.DiffractionEffect;
}

internal static class CountValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Range = value;
}

internal static class CountValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Range;
}

internal static class ToggleValueSetter
{
	public static void Set(IHighlightSetting highlight, bool value) => highlight.ApplyMapChToNomal = value;
}

internal static class DepthValueSetter
{
	public static void Set(IHighlightSetting highlight, int value) => highlight.Channel = value;
}

internal static class DepthValueReader
{
	public static int Read(IHighlightSetting highlight) => highlight.Channel;
}

internal static class StepValueSetter
{
	public static void Set(IZoneListSetting zoneList, double value) => zoneList.Shading = value;
}

internal static class StepValueReader
{
	public static double Read(IZoneListSetting zoneList) => zoneList.Shading;
}

internal static class ZoneListReader
{
	public static List<IZone> hus(IZoneListSetting zoneList) => zoneList.ZoneList;

	public static List<IZone> Read(IZoneListSetting zoneList) => zoneList.ZoneList;
}

internal static class ZoneListCreator
{
	public static List<IZone> hwo() => new List<IZone>();
}

internal static class ZoneCountReader2
{
	public static int hwm(List<IZone> zones) => zones.Count;

	public static int Count(List<IZone> zones) => zones.Count;

	public static int Read(List<IZone> zones) => zones.Count;
}

internal static class ZoneParamsLookup
{
	public static IZone huu(List<IZone> zones, int index) => zones[index];

	public static IZone At(List<IZone> zones, int index) => zones[index];

	public static IZone Get(List<IZone> zones, int index) => zones[index];
}

internal static class ZoneValueSetter
{
	public static void Set(IZone zone, int value) => zone.ID = value;
}

internal static class ZoneLabelReader
{
	public static int Read(IZone zone) => zone.ID;
}

internal static class ZoneSettingReader
{
	public static IAmountMapSetting Read(IZone zone) => zone.Map;
}

// The zone's map, as GG.28's four calls need; GG.13's one call wants the ID (ZoneLabelReader).
internal static class ZoneValueReader
{
	public static IAmountMapSetting Read(IZone zone) => zone.Map;
}

internal static class TitleTargetReader
{
	public static IIntegerMapSetting Read(IBumpSetting bump) => bump.Map;
}

internal static class TitleVisibilitySetter
{
	public static void Set(IBumpSetting bump, bool value) => bump.DisableForHighlight = value;
}

internal static class DetailTargetReader
{
	public static IIntegerMapSetting Read(IReflectionSetting reflection) => reflection.Map;
}

internal static class DetailVisibilitySetter
{
	public static void Set(IStrokeAnimationSetting strokeAnm, bool value) => strokeAnm.On = value;
}

internal static class DetailTextWriter
{
	public static void Write(IStrokeAnimationSetting strokeAnm, int value) => strokeAnm.Intervals = value;
}

internal static class DetailTextReader
{
	public static int Read(IStrokeAnimationSetting strokeAnm) => strokeAnm.Intervals;
}

internal static class DetailFlagSetter
{
	public static void Set(IStrokeAnimationSetting strokeAnm, bool value) => strokeAnm.ApplyInMotionOnly = value;
}

internal static class SummaryVisibilitySetter
{
	public static void Set(IOtherSetting other, bool value) => other.RenderStrokesOnly = value;
}

internal static class SummaryValueWriter
{
	public static void Write(IOtherSetting other, double value) => other.StrokeScale = value;
}

internal static class SummaryValueReader
{
	public static double Read(IOtherSetting other) => other.StrokeScale;
}

internal static class ShadingTypeWriter
{
	public static void Write(INitrousViewportSetting viewport, ShadingType value) => viewport.Shading = value;
}

internal static class ViewportModeAccessor
{
	public static ShadingType GetMode(INitrousViewportSetting viewport) => viewport.Shading;
}

internal static class ShadingFlagSetter
{
	public static void Set(INitrousViewportSetting viewport, bool value) => viewport.TexOn = value;
}

internal static class ShadingTypeReader
{
	public static bool Read(INitrousViewportSetting viewport) => viewport.TexOn;
}

internal static class ViewportFlagAccessor
{
	public static bool GetEnabled(INitrousViewportSetting viewport) => viewport.TexOn;
}

internal static class FooterTargetReader
{
	public static IIntegerMapSetting Read(IGradationOffsetSetting offset) => offset.Map;
}

internal static class FooterValueWriter
{
	public static void Write(IGradationOffsetSetting offset, double value) => offset.OutputOffset = value;
}

internal static class FooterValueReader
{
	public static double Read(IGradationOffsetSetting offset) => offset.OutputOffset;
}

internal static class HighlightEnabledAccessor
{
	public static bool Get(IHighlightDesignSetting design) => design.On;
}

internal static class HighlightFirstAmountAccessor
{
	public static double Get(IHighlightDesignSetting design) => design.Influence;
}

internal static class HighlightSecondAmountAccessor
{
	public static double Get(IHighlightDesignSetting design) => design.Rotate;
}

internal static class ShadowBlendEnabledAccessor
{
	public static bool Get(IShadowBlendSetting shadowBlend) => shadowBlend.On;
}

internal static class ShadowBlendModeAccessor
{
	public static IBlendSetting Get(IShadowBlendSetting shadowBlend) => shadowBlend.Blend;
}

internal static class ShadowBlendMapAccessor
{
	public static IAmountMapSetting Get(IShadowBlendSetting shadowBlend) => shadowBlend.Map;
}

internal static class LightColorEnabledAccessor
{
	public static bool Get(ILightColorSetting lightColor) => lightColor.On;
}

// The blend whose mode is shown (GG.15 edits mode and amount of Blend).
internal static class LightColorModeAccessor
{
	public static IBlendSetting Get(ILightColorSetting lightColor) => lightColor.Blend;
}

internal static class LightColorSecondEnabledAccessor
{
	public static bool Get(ILightColorSetting lightColor) => lightColor.ReplaceOn;
}

// The blend whose colour is shown (GG.15 edits colour and amount of the second blend).
internal static class LightColorAmountAccessor
{
	public static IBlendSetting Get(ILightColorSetting lightColor) => lightColor.ReplaceBlend;
}

internal static class LightColorFlagsAccessor
{
	public static List<bool> Get(ILightColorSetting lightColor) => lightColor.ZoneIDList;
}

internal static class LightInfluenceEnabledAccessor
{
	public static bool Get(ILightInfluenceSetting lightInfluence) => lightInfluence.On;
}

internal static class TransparentMtlEnabledAccessor
{
	public static bool Get(ITransparentMtlSetting transparent) => transparent.On;
}

internal static class TransparentMtlMapAccessor
{
	public static IAmountMapSetting Get(ITransparentMtlSetting transparent) => transparent.Map;
}

internal static class ZoneAntialiasingEnabledAccessor
{
	public static bool Get(IZoneAntialiasingSetting antialiasing) => antialiasing.On;
}

internal static class EnabledWriter
{
	public static void Write(IZoneAntialiasingSetting antialiasing, bool value) => antialiasing.On = value;
}

internal static class ZoneAntialiasingAmountAccessor
{
	public static double Get(IZoneAntialiasingSetting antialiasing) => antialiasing.Amount;
}

internal static class AmountReader
{
	public static double Read(IZoneAntialiasingSetting antialiasing) => antialiasing.Amount;
}

internal static class AmountWriter
{
	public static void Write(IZoneAntialiasingSetting antialiasing, double value) => antialiasing.Amount = value;
}

internal static class ReplaceLineFirstAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.Outline;
}

internal static class EdgeSettingReader1
{
	public static IEdgeColorSetting Read(IReplaceLineColorSetting replace) => replace.Outline;
}

internal static class ReplaceLineSecondAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.Object;
}

internal static class ReplaceLineThirdAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.Intersection;
}

internal static class ReplaceLineFourthAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.SmoothingGroupBoundary;
}

internal static class ReplaceLineFifthAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.MtlIDBoundary;
}

internal static class ReplaceLineSixthAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.SelectedEdge;
}

internal static class ReplaceLineSeventhAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.NormalAngle;
}

internal static class ReplaceLineEighthAccessor
{
	public static IEdgeColorSetting Get(IReplaceLineColorSetting replace) => replace.Wireframe;
}

internal static class GroupEnabledWriter
{
	public static void Write(IEdgeColorSetting edgeColor, bool value) => edgeColor.On = value;
}

internal static class GroupAmountWriter
{
	public static void Write(IEdgeColorSetting edgeColor, double value) => edgeColor.Amount = value;
}

internal static class GroupAmountReader
{
	public static double Read(IEdgeColorSetting edgeColor) => edgeColor.Amount;
}

internal static class ColorAssigner
{
	public static void Assign(IEdgeColorSetting edgeColor, Color color) => edgeColor.Color = color;
}

internal static class EdgeDetectionEnabledAccessor
{
	public static bool Get(IMtlEdgeDetectionSetting detection) => detection.DisableIntersection;
}

internal static class EdgeDetectionFirstAccessor
{
	public static bool Get(IMtlEdgeDetectionSetting detection) => detection.DrawHiddenLinesAsVisibleLines;
}

internal static class EdgeDetectionSecondAccessor
{
	public static bool Get(IMtlEdgeDetectionSetting detection) => detection.DrawHiddenLinesOfTargetsAsVisibleLines;
}

internal static class EdgeDetectionThirdAccessor
{
	public static bool Get(IMtlEdgeDetectionSetting detection) => detection.MaskHiddenLinesOfTargets;
}

internal static class BlendModeReader
{
	public static int mck(object value) => Convert.ToInt32(value);

	public static int Read(object value) => Convert.ToInt32(value);
}

internal static class BlendModeSetter
{
	public static void mcm(IBlendSetting blend, BlendMode mode) => blend.BMode = mode;

	public static void Set(IBlendSetting blend, BlendMode mode) => blend.BMode = mode;
}

internal static class IndexValueConverter
{
	public static BlendMode Convert(IBlendSetting blend) => blend.BMode;
}

internal static class ValueSetter
{
	public static void mco(IBlendSetting blend, double value) => blend.Amount = value;

	public static void Set(IBlendSetting blend, double value) => blend.Amount = value;
}

internal static class ValidationWrapper
{
	public static double lmr(IBlendSetting blend) => blend.Amount;

	public static double Wrap(IBlendSetting blend) => blend.Amount;

	public static double GetValue(IBlendSetting blend) => blend.Amount;

	public static double GetParameter(IBlendSetting blend) => blend.Amount;
}

internal static class ColorSetter
{
	public static void mcs(IBlendSetting blend, Color color) => blend.Color = color;

	public static void Set(IBlendSetting blend, Color color) => blend.Color = color;
}

internal static class VisibilitySetter
{
	public static void mcu(IMapSetting map, bool value) => map.On = value;

	public static void Set(IMapSetting map, bool value) => map.On = value;

	// GG.25 hides a label through the same class.
	public static void SetVisible(Control control, bool value) => control.Visible = value;
}

internal static class BoolValueConverter
{
	public static bool Convert(IMapSetting map) => map.On;
}

internal static class ButtonHandler
{
	public static void mda(IMapSetting map, string text) => map.Text = text;

	public static void Apply(IMapSetting map, string text) => map.Text = text;

	public static void Set(IMapSetting map, string text) => map.Text = text;
}

internal static class ButtonTextFormatter
{
	public static string Format(IMapSetting map) => map.Text;
}

internal static class MapSettingText
{
	public static string GetText(IMapSetting map) => map.Text;
}

internal static class MapSettingCopier
{
	public static bool Copy(IMapSetting target, IMapSetting source) => target.SetTexmap(source);
}

internal static class cry
{
	public static bool msu(IMapSetting map) => map.HasTexmap();
}

internal static class OpacitySetter
{
	public static void mcw(IAmountMapSetting map, double value) => map.Amount = value;

	public static void Set(IAmountMapSetting map, double value) => map.Amount = value;
}

internal static class TextWrapper
{
	public static double lmx(IAmountMapSetting map) => map.Amount;

	public static double Wrap(IAmountMapSetting map) => map.Amount;

	public static double Get(IAmountMapSetting map) => map.Amount;

	public static double GetValue(IAmountMapSetting map) => map.Amount;
}

internal static class NameTextWriter
{
	public static void Write(IIntegerMapSetting map, int value) => map.Amount = value;

	// GG.2.Designer writes the edge detection's Min (read back by ItemTitleReader) through this name.
	public static void Set(IEdgeDetection detection, double value) => detection.Min = value;
}

internal static class NameTextReader
{
	public static int Read(IIntegerMapSetting map) => map.Amount;
}

internal static class ValueUnwrapper
{
	public static Color hem(IUserDefinedSetting userDef) => userDef.Label;

	public static Color Unwrap(IUserDefinedSetting userDef) => userDef.Label;
}

internal static class ValueWrapperReader
{
	public static IUserDefinedSetting Read(ILinesetSettings lineset) => lineset.UserDef;
}

internal static class cac
{
	public static ILineBrushSetting ljb(ILinesetSettings lineset) => lineset.VisibleLineBrushSetting;
}

internal static class BindingUnwrapper
{
	public static ILineBrushSetting Unwrap(ILinesetSettings lineset) => lineset.HiddenLineBrushSetting;
}

internal static class SettingsResolver
{
	public static IEdgeDetection Resolve(ILinesetSettings lineset) => lineset.VisibleLineEdgeDetection;
}

internal static class ParamBlockReader
{
	public static IEdgeDetection Read(ILinesetSettings lineset) => lineset.HiddenLineEdgeDetection;
}

internal static class CellOwnerResolver
{
	public static IAttenuationSetting Resolve(ILinesetSettings lineset) => lineset.VisibleAttenuationSetting;
}

internal static class CellLookup
{
	public static IAttenuationSetting Lookup(ILinesetSettings lineset) => lineset.HiddenAttenuationSetting;
}

internal static class CellValueTarget
{
	public static IAttenuationRange Get(IAttenuationSetting attenuation) => attenuation.SizeReduction;

	public static IAttenuationRange Resolve(IAttenuationSetting attenuation) => attenuation.SizeReduction;
}

internal static class CellOwnerLookup
{
	public static IAttenuationRange Lookup(IAttenuationSetting attenuation) => attenuation.AlphaReduction;
}

internal static class ListSetter
{
	public static void Set(IAttenuationRange range, bool value) => range.On = value;
}

internal static class ListAppender
{
	public static void Append(IAttenuationRange range, bool value) => range.RenderObject = value;
}

internal static class IntegerSetter
{
	public static void Set(IAttenuationRange range, string value) => range.Object = value;
}

internal static class BindingWrapper
{
	public static IBlendSetting lmn(ILineBrushSetting brush) => brush.Blend;

	public static IBlendSetting GetBlendSetting(ILineBrushSetting brush) => brush.Blend;
}

internal static class ValueWrapper2
{
	public static IAmountMapSetting lmt(ILineBrushSetting brush) => brush.Map;

	public static IAmountMapSetting Get(ILineBrushSetting brush) => brush.Map;
}

internal static class LockWrapper
{
	public static IAmountMapSetting lnd(ILineBrushSetting brush) => brush.SizeMap;

	public static IAmountMapSetting Get(ILineBrushSetting brush) => brush.SizeMap;
}

internal static class TextSetter
{
	public static void mhk(ILineBrushSetting brush, double value) => brush.Size = value;

	public static void Set(ILineBrushSetting brush, double value) => brush.Size = value;
}

internal static class NameWrapper
{
	public static double lnb(ILineBrushSetting brush) => brush.Size;

	public static double Get(ILineBrushSetting brush) => brush.Size;
}

internal static class CaptionSetter
{
	public static void mhm(ILineBrushSetting brush, double value) => brush.Stretch = value;

	public static void Set(ILineBrushSetting brush, double value) => brush.Stretch = value;
}

internal static class CaptionWrapper
{
	public static double lnf(ILineBrushSetting brush) => brush.Stretch;

	public static double Get(ILineBrushSetting brush) => brush.Stretch;
}

internal static class TooltipSetter
{
	public static void mho(ILineBrushSetting brush, double value) => brush.Angle = value;

	public static void Set(ILineBrushSetting brush, double value) => brush.Angle = value;
}

internal static class TooltipWrapper
{
	public static double lnh(ILineBrushSetting brush) => brush.Angle;

	public static double Get(ILineBrushSetting brush) => brush.Angle;
}

internal static class ccg
{
	public static string lnj(ILineBrushSetting brush) => brush.GetBrushDetailName();
}

internal static class ItemNameReader
{
	public static IEdgeBrushSetting lnl(IEdgeDetection detection) => detection.Outline;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.Outline;
}

internal static class ItemOwnerReader
{
	public static IEdgeBrushSetting lnx(IEdgeDetection detection) => detection.Object;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.Object;
}

internal static class ItemDateReader
{
	public static IEdgeBrushSetting lob(IEdgeDetection detection) => detection.Intersection;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.Intersection;
}

internal static class ItemCountReader
{
	public static IEdgeBrushSetting lof(IEdgeDetection detection) => detection.SmoothingGroupBoundary;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.SmoothingGroupBoundary;
}

internal static class ItemStatusReader
{
	public static IEdgeBrushSetting loh(IEdgeDetection detection) => detection.MtlIDBoundary;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.MtlIDBoundary;
}

internal static class ItemPathReader
{
	public static IEdgeBrushSetting loj(IEdgeDetection detection) => detection.SelectedEdge;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.SelectedEdge;
}

internal static class ItemSizeReader
{
	public static IEdgeBrushSetting lol(IEdgeDetection detection) => detection.NormalAngle;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.NormalAngle;
}

internal static class ItemFlagReader
{
	public static IEdgeBrushSetting lon(IEdgeDetection detection) => detection.Wireframe;

	public static IEdgeBrushSetting Read(IEdgeDetection detection) => detection.Wireframe;
}

internal static class ItemOnWriter
{
	public static void Set(IEdgeBrushSetting brush, bool value) => brush.On = value;
}

internal static class PrimaryFlagSetter
{
	public static void Set(IEdgeBrushSetting brush, bool value) => brush.On = value;
}

internal static class ItemEnableWriter
{
	public static void Set(IEdgeBrushSetting brush, bool value) => brush.Individual = value;
}

internal static class SecondaryFlagSetter
{
	public static void Set(IEdgeBrushSetting brush, bool value) => brush.Individual = value;
}

internal static class RejectFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.OutlineOpenEdge = value;
}

internal static class HoldFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.OutlineGroup = value;
}

internal static class PinFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.ObjectOpenEdge = value;
}

internal static class ShareFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.EdgeSelfIsect = value;
}

internal static class NoteFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.On = value;
}

internal static class DetailsFlagWriter
{
	public static void Set(IEdgeDetection detection, bool value) => detection.OnSecondary = value;
}

internal static class RowIndexReader
{
	public static IMtlBasicSetting lgr(IMtlNode node) => node.MtlBasic;

	public static IMtlBasicSetting Read(IMtlNode node) => node.MtlBasic;
}

internal static class RowHandleReader
{
	public static IMtlAdvancedSetting lgt(IMtlNode node) => node.Advanced;

	public static IMtlAdvancedSetting Read(IMtlNode node) => node.Advanced;
}

internal static class RecordKeyReader
{
	public static ILineFuncSetting lhx(IMtlNode node) => node.LineFunc;

	public static ILineFuncSetting Read(IMtlNode node) => node.LineFunc;
}

internal static class ItemHandleReader
{
	public static IUserDefinedSetting lih(IMtlNode node) => node.UserDef;

	public static IUserDefinedSetting Read(IMtlNode node) => node.UserDef;

	public static IUserDefinedSetting GetHandle(IMtlNode node) => node.UserDef;
}

// The text of the new row's tree cell (RowSelector.Select = PageRenderer.CreateNode).
internal static class RowIndexLookup
{
	public static string Lookup(IMtlNode node) => node.Name;
}

internal static class BindingResolver
{
	public static ILinesetSettings liv(ILinesetNode node) => node.Lineset;

	public static ILinesetSettings Resolve(ILinesetNode node) => node.Lineset;
}

internal static class RecordSource
{
	public static List<INode> gwg(INode node) => node.Children;

	public static List<INode> GetNodes(INode node) => node.Children;
}

internal static class EnumeratorCurrent4
{
	public static INode GetCurrent(ref List<INode>.Enumerator enumerator) => enumerator.Current;
}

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

// FillEdgeColorCells (GG.9) hands the replacement colour setting on as object.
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
