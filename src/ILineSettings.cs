/*
 * Describes line render settings as nested get-only groups. A lineset pairs visible and hidden
 * variants of brush, edge detection and attenuation, and adds an ID and user data. Edge detection
 * exposes one IEdgeBrushSetting per edge kind, next to open-edge and grouping flags and a
 * threshold with a minimum and maximum.
 */
using Pencil4_Spreadsheet_IF.Data;

public interface ILineBasicNode
{
    ILineSetting BasicSetting { get; }
}

public interface ILineSetting
{
    LineSizeType LineSize { get; set; }
    bool AnimationOn { get; set; }
    int Interval { get; set; }
    bool ApplyInMotionOnly { get; set; }
    bool OutputRenderElements { get; set; }
    int OverSampling { get; set; }
    double Antialiasing { get; set; }
    double OffscreenDistance { get; set; }
    int RandomSeed { get; set; }
    bool Multithread { get; set; }
}

public interface ILinesetId
{
    bool On { get; set; }
    int ID { get; set; }
}

public interface ILineBrushSetting
{
    /// <summary>
    /// Blend and the two maps have no setter, so callers change their fields in place rather than
    /// replacing the objects.
    /// </summary>
    IBlendSetting Blend { get; }
    IAmountMapSetting Map { get; }
    IAmountMapSetting SizeMap { get; }
    double Size { get; set; }
    double Stretch { get; set; }
    double Angle { get; set; }
    void OpenBrushSettingWindow();
    string GetBrushDetailName();
}

public interface IEdgeDetection
{
    IEdgeBrushSetting Outline { get; }
    bool OutlineOpenEdge { get; set; }
    bool OutlineGroup { get; set; }
    IEdgeBrushSetting Object { get; }
    bool ObjectOpenEdge { get; set; }
    IEdgeBrushSetting Intersection { get; }
    bool EdgeSelfIsect { get; set; }
    IEdgeBrushSetting SmoothingGroupBoundary { get; }
    IEdgeBrushSetting MtlIDBoundary { get; }
    IEdgeBrushSetting SelectedEdge { get; }
    IEdgeBrushSetting NormalAngle { get; }
    IEdgeBrushSetting Wireframe { get; }
    double DrawThreshold { get; set; }
    double Max { get; set; }
    double Min { get; set; }
    bool On { get; set; }
    bool OnSecondary { get; set; }
}

public interface IAttenuationSetting
{
    IAttenuationRange SizeReduction { get; }
    IAttenuationRange AlphaReduction { get; }
}

public interface IEdgeBrushSetting
{
    bool On { get; set; }
    bool Individual { get; set; }
    void OpenBrushSettingWindow();
    string GetBrushName();
}

public interface IAttenuationRange
{
    bool On { get; set; }
    double Start { get; set; }
    double End { get; set; }
    bool RenderObject { get; set; }
    /// <summary>
    /// Object here is a string, unlike the IEdgeBrushSetting named Object in IEdgeDetection.
    /// </summary>
    string Object { get; set; }
}

public interface ILinesetSettings
{
    ILinesetId LinesetID { get; }
    /// <summary>
    /// Each visible and hidden pair shares one interface type, so code written against one side
    /// works unchanged on the other.
    /// </summary>
    ILineBrushSetting VisibleLineBrushSetting { get; }
    ILineBrushSetting HiddenLineBrushSetting { get; }
    IEdgeDetection VisibleLineEdgeDetection { get; }
    IEdgeDetection HiddenLineEdgeDetection { get; }
    IAttenuationSetting VisibleAttenuationSetting { get; }
    IAttenuationSetting HiddenAttenuationSetting { get; }
    IUserDefinedSetting UserDef { get; }
}
