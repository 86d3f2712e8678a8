/*
 * Describes material settings as three groups of get-only sub-settings: basic shading such as
 * highlight, zone list and bump; advanced effects such as shadow blend, light colour and
 * transparency; and line functions that replace edge colours and tune edge detection. A gradation
 * zone has an ID, a start and end, a blend and an amount map. Most leaf settings pair an On switch
 * with a few values, and maps reuse the common IAmountMapSetting or IIntegerMapSetting shapes.
 */
using System.Collections.Generic;
using System.Drawing;
using Pencil4_Spreadsheet_IF.Data;

public interface IHighlightSetting
{
    IBlendSetting Blend { get; }
    IAmountMapSetting Map { get; }
    int SpecularLevel { get; set; }
    int Glossiness { get; set; }
    int Anisolrpic { get; set; }
    int Orientation { get; set; }
    int Sharpness { get; set; }
    int Squash { get; set; }
    int DiffractionEffect { get; set; }
    int Range { get; set; }
    bool ApplyMapChToNomal { get; set; }
    int Channel { get; set; }
}

public interface IZoneListSetting
{
    double Shading { get; set; }
    /// <summary>
    /// The list reference can't be replaced through this interface, but as a List&lt;IZone&gt; its
    /// contents can be added to or removed in place.
    /// </summary>
    List<IZone> ZoneList { get; }
    int ZoneCnt { get; }
}

public interface IBumpSetting
{
    IIntegerMapSetting Map { get; }
    bool DisableForHighlight { get; set; }
}

public interface IReflectionSetting
{
    IIntegerMapSetting Map { get; }
}

/// <summary>
/// Internal, so it is visible only inside this assembly, and none of the group interfaces in this
/// file expose it.
/// </summary>
internal interface IRoundCornerSetting
{
    bool On { get; set; }
    RoundCornerType Type { get; set; }
    double Width { get; set; }
    double Expansion { get; set; }
    bool BlendOtherMtl { get; set; }
}

public interface IStrokeAnimationSetting
{
    bool On { get; set; }
    int Intervals { get; set; }
    bool ApplyInMotionOnly { get; set; }
}

public interface IOtherSetting
{
    bool RenderStrokesOnly { get; set; }
    bool RemoveHiddenSurface { get; set; }
    double StrokeScale { get; set; }
}

public interface INitrousViewportSetting
{
    ShadingType Shading { get; set; }
    bool TexOn { get; set; }
}

public interface IGradationOffsetSetting
{
    IIntegerMapSetting Map { get; }
    double OutputOffset { get; set; }
}

/// <summary>
/// Internal like IRoundCornerSetting, and likewise not exposed by any group interface here.
/// </summary>
internal interface ILightSetting
{
    bool On { get; set; }
}

public interface IHighlightDesignSetting
{
    bool On { get; set; }
    double Influence { get; set; }
    double Rotate { get; set; }
}

public interface IShadowBlendSetting
{
    bool On { get; set; }
    IBlendSetting Blend { get; }
    IAmountMapSetting Map { get; }
}

public interface ILightColorSetting
{
    bool On { get; set; }
    IBlendSetting Blend { get; }
    bool ReplaceOn { get; set; }
    IBlendSetting ReplaceBlend { get; }
    /// <summary>
    /// Unlike ZoneList, this list has a setter, so it can be replaced as a whole as well as edited
    /// in place.
    /// </summary>
    List<bool> ZoneIDList { get; set; }
}

public interface ILightInfluenceSetting
{
    bool On { get; set; }
}

public interface ITransparentMtlSetting
{
    bool On { get; set; }
    IAmountMapSetting Map { get; }
}

public interface IZoneAntialiasingSetting
{
    bool On { get; set; }
    double Amount { get; set; }
}

public interface IReplaceLineColorSetting
{
    /// <summary>
    /// Covers the same eight edge kinds as IEdgeDetection, giving each an On switch, an amount and
    /// a colour.
    /// </summary>
    IEdgeColorSetting Outline { get; }
    IEdgeColorSetting Object { get; }
    IEdgeColorSetting Intersection { get; }
    IEdgeColorSetting SmoothingGroupBoundary { get; }
    IEdgeColorSetting MtlIDBoundary { get; }
    IEdgeColorSetting SelectedEdge { get; }
    IEdgeColorSetting NormalAngle { get; }
    IEdgeColorSetting Wireframe { get; }
}

public interface IMtlEdgeDetectionSetting
{
    bool DisableIntersection { get; set; }
    bool DrawHiddenLinesAsVisibleLines { get; set; }
    bool DrawHiddenLinesOfTargetsAsVisibleLines { get; set; }
    bool MaskHiddenLinesOfTargets { get; set; }
}

public interface IZone
{
    int ID { get; set; }
    /// <summary>
    /// Both bounds are plain doubles, and nothing in this interface requires Start to be less than
    /// End.
    /// </summary>
    double Start { get; set; }
    double End { get; set; }
    IBlendSetting Blend { get; }
    IAmountMapSetting Map { get; }
}

/// <summary>
/// Shaped like IBlendSetting, but with an On switch where IBlendSetting has a BlendMode.
/// </summary>
public interface IEdgeColorSetting
{
    bool On { get; set; }
    double Amount { get; set; }
    Color Color { get; set; }
}

public interface IMtlBasicSetting
{
    IHighlightSetting Highlight { get; }
    IZoneListSetting ZoneList { get; }
    IBumpSetting Bump { get; }
    IReflectionSetting Reflection { get; }
    IStrokeAnimationSetting StrokeAnm { get; }
    IOtherSetting Other { get; }
    INitrousViewportSetting NitrousViewport { get; }
}

public interface IMtlAdvancedSetting
{
    IGradationOffsetSetting GradationOffset { get; }
    IHighlightDesignSetting HighlightDesign { get; }
    IShadowBlendSetting ShadowBlend { get; }
    ILightColorSetting LightColor { get; }
    ILightInfluenceSetting LightInfluence { get; }
    ITransparentMtlSetting TransparentMtl { get; }
    IZoneAntialiasingSetting ZoneAntialiasing { get; }
}

public interface ILineFuncSetting
{
    IReplaceLineColorSetting ReplaceLineColor { get; }
    IMtlEdgeDetectionSetting MtlEdgeDetection { get; }
}
