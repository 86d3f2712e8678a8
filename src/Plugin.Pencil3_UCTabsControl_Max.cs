/*
 * Holds the state of a Windows Forms user control that is laid out as many tab pages and grid
 * columns, and gives other code access to the host application context and to a per-user INI
 * settings file. The accessor methods read the sheet field on every call, so sheet must be
 * assigned before any of them runs. Settings go through InitSettingsPath, which builds the file
 * path, creates its folder and stores the path. WriteSetting and ReadSetting then both hand that
 * stored path to the native profile-string functions. GetThemeSuffix picks one of two table
 * strings from the host's current frame color theme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Autodesk.Max;

public sealed partial class GradationGrid : UserControl
{
    #region Variables

    /// <summary>
    /// Tab pages kept as four separate lists, apart from the single tab page fields declared under
    /// Controls, so one page can be reached both by name and through a list.
    /// </summary>
    List<TabPage> primaryTabPages;
    List<TabPage> secondaryTabPages;
    List<TabPage> tertiaryTabPages;
    List<TabPage> extraTabPages;

    /// <summary>
    /// A list whose items are themselves column lists. The nine numbered lists that carry the
    /// letter A are declared right after it.
    /// </summary>
    List<List<DataGridViewColumn>> columnGroupsA;
    List<DataGridViewColumn> columnsA1;
    List<DataGridViewColumn> columnsA2;
    List<DataGridViewColumn> columnsA3;
    List<DataGridViewColumn> columnsA4;
    List<DataGridViewColumn> columnsA5;
    List<DataGridViewColumn> columnsA6;
    List<DataGridViewColumn> columnsA7;
    List<DataGridViewColumn> columnsA8;
    List<DataGridViewColumn> columnsA9;

    /// <summary>
    /// Same shape as columnGroupsA, with seven lettered lists for B.
    /// </summary>
    List<List<DataGridViewColumn>> columnGroupsB;
    List<DataGridViewColumn> columnsB1;
    List<DataGridViewColumn> columnsB2;
    List<DataGridViewColumn> columnsB3;
    List<DataGridViewColumn> columnsB4;
    List<DataGridViewColumn> columnsB5;
    List<DataGridViewColumn> columnsB6;
    List<DataGridViewColumn> columnsB7;

    /// <summary>
    /// Same shape again, with only two lettered lists for C.
    /// </summary>
    List<List<DataGridViewColumn>> columnGroupsC;
    List<DataGridViewColumn> columnsC1;
    List<DataGridViewColumn> columnsC2;

    /// <summary>
    /// Same shape again, with nine lettered lists for D.
    /// </summary>
    List<List<DataGridViewColumn>> columnGroupsD;
    List<DataGridViewColumn> columnsD1;
    List<DataGridViewColumn> columnsD2;
    List<DataGridViewColumn> columnsD3;
    List<DataGridViewColumn> columnsD4;
    List<DataGridViewColumn> columnsD5;
    List<DataGridViewColumn> columnsD6;
    List<DataGridViewColumn> columnsD7;
    List<DataGridViewColumn> columnsD8;
    List<DataGridViewColumn> columnsD9;

    /// <summary>
    /// Three levels deep: an outer list whose items have the type of columnGroupsA through
    /// columnGroupsD, each of which holds column lists, each of which holds columns.
    /// </summary>
    List<List<List<DataGridViewColumn>>> allColumnGroups;

    /// <summary>
    /// Host application context that every manager accessor below reads through. If it is null when
    /// one of them is called, the member access throws NullReferenceException.
    /// </summary>
    IApplicationContext sheet;
    IGradationBarDialog activeEditor;
    /// <summary>
    /// Full path of the INI file, folder and file name together, written by InitSettingsPath and
    /// passed unchanged to both the native read and the native write.
    /// </summary>
    string settingsFilePath;

    /// <summary>
    /// The caption, footer and empty texts and the two colors are static, so they are shared by
    /// every instance of this control and are not held per grid.
    /// </summary>
    static string CaptionText;
    static string FooterText;
    static string EmptyText;
    static Color HeaderBackColor;
    static Color AccentColor;

    bool isReady;
    Point lastClickPoint;

    /// <summary>
    /// Seventeen column lists, numbered first through seventeenth, separate from the lettered
    /// groups above.
    /// </summary>
    List<DataGridViewColumn> firstSectionColumns;
    List<DataGridViewColumn> secondSectionColumns;
    List<DataGridViewColumn> thirdSectionColumns;
    List<DataGridViewColumn> fourthSectionColumns;
    List<DataGridViewColumn> fifthSectionColumns;
    List<DataGridViewColumn> sixthSectionColumns;
    List<DataGridViewColumn> seventhSectionColumns;
    List<DataGridViewColumn> eighthSectionColumns;
    List<DataGridViewColumn> ninthSectionColumns;
    List<DataGridViewColumn> tenthSectionColumns;
    List<DataGridViewColumn> eleventhSectionColumns;
    List<DataGridViewColumn> twelfthSectionColumns;
    List<DataGridViewColumn> thirteenthSectionColumns;
    List<DataGridViewColumn> fourteenthSectionColumns;
    List<DataGridViewColumn> fifteenthSectionColumns;
    List<DataGridViewColumn> sixteenthSectionColumns;
    List<DataGridViewColumn> seventeenthSectionColumns;

    int columnsPerRow;

    /// <summary>
    /// Column arrays split by cell type: text box, lookup combo box, check box and button columns
    /// each get their own array.
    /// </summary>
    DataGridViewTextBoxColumn[] detailColumns;
    DataGridViewTextBoxColumn[] labelColumns;
    DataGridViewTextBoxColumn[] amountColumns;
    LookupComboBoxColumn[] dropdownColumns;
    DataGridViewTextBoxColumn[] noteColumns;
    DataGridViewCheckBoxColumn[] checkColumns;
    DataGridViewTextBoxColumn[] zoneMapAmountColumns;
    DataGridViewButtonColumn[] buttonColumns;

    /// <summary>
    /// Public mutable list, so code outside the class can add to, remove from or replace it
    /// directly.
    /// </summary>
    public List<string> Names;

    float horizontalScale;
    float scaleFactor;
    int activeColumnIndex;
    int CurrentIndex;

    Point lastPosition;

    int currentPage;
    int colorStepCount;
    bool isReadOnly;

    List<Color> gradientColors;
    List<Color> colors;
    List<DataGridViewRow> gridRows;
    DataGridViewCellEventArgs lastCellArgs;
    bool cellEventRaised;

    Dictionary<int, string> columnIndexMap;

    int rowOffset;
    int rowCount;
    int rowCounter;
    int LastSelection;

    /// <summary>
    /// Native window handles stored as IntPtr values. Holding one in a list neither keeps its
    /// window alive nor releases it; each is only a number.
    /// </summary>
    List<IntPtr> pendingHandles;
    List<IntPtr> cellHandles;
    List<IntPtr> formulaHandles;
    List<IntPtr> cachedHandles;
    IntPtr rootHandle;
    IntPtr cellHandle;

    bool hasPendingRows;
    string editText;
    List<DataGridViewRow> rows;

    /// <summary>
    /// Static, so one border width applies to every instance of the control.
    /// </summary>
    static int BorderWidth;

    List<PageNode> cellModels;
    bool UseAccent;

    int dragRowIndex;
    int dropRowIndex;
    int dropMode;

    List<string> clipboardItems;

    double defaultZoom;
    bool upScrolling;
    double downScrollDelta;
    bool downScrolling;
    int dragTicks;

    /// <summary>
    /// Declared as byte, so the grid line width and arrow size can only hold values from 0 through
    /// 255.
    /// </summary>
    byte gridLineWidth;
    byte arrowWidth;
    byte arrowHeight;

    int dragStartX;
    int dragStartY;
    int hoverColumnIndex;

    bool isBusy;
    bool IsDirty;
    IntPtr activeHandle;

    /// <summary>
    /// C# is case-sensitive, so scrollOffset here and ScrollOffset below are two distinct fields
    /// that each keep their own value.
    /// </summary>
    int scrollOffset;
    int PageNumber;
    DataGridViewColumn sortColumn;
    int clickedColumn;
    int ScrollOffset;
    int pageSize;
    int selectedIndex;
    int savedOffset;
    SortOrder sortDirection;
    bool isLoaded;
    Size baseSize;
    int highlightedColumnIndex;
    int highlightedRowIndex;
    bool autoFit;

    /// <summary>
    /// References to grid editing controls, one for combo box cells and one for text box cells,
    /// kept beside the selected combo index.
    /// </summary>
    DataGridViewComboBoxEditingControl comboEditor;
    DataGridViewTextBoxEditingControl textEditor;
    int comboSelectedIndex;

    #endregion

    #region Controls

    IContainer components;
    /// <summary>
    /// Static and separate from the instance field rowCount, so its value is shared across all
    /// instances.
    /// </summary>
    static int rowCount2;

    /// <summary>
    /// Host tab control; the TabPage fields that follow are the pages it can show.
    /// </summary>
    ToolboxTabControl TabHost;
    TabPage highlightTab;
    TabPage zoneColorTab;
    TabPage zoneListTab;
    TabPage bumpTab;
    GridView gridView;
    Button primaryButton;
    Button ApplyButton;
    Label rowCountLabel;
    Label columnLabel;
    Label nameLabel;
    TextBox FilterBox;
    ImageList iconList;
    Label statusLabel;
    TabPage reflectionTab;
    TabPage strokeAnimationTab;
    TabPage otherTab;
    TabPage conditionTab;
    TabPage viewportTab;
    TabPage gradationOffsetTab;
    TabPage highlightDesignTab;
    TabPage shadowBlendTab;
    TabPage lightInfluenceTab;
    TabPage transparentMtlTab;
    TabPage zoneAntialiasingTab;
    TabPage replaceLineColorTab;
    TabPage mtlEdgeDetectionTab;
    TabPage lineBasicTab;
    TabPage linesetIdTab;
    TabPage visibleLineBrushTab;
    TabPage visibleLineEdgeDetectionTab;
    TabPage hiddenLineBrushTab;
    TabPage hiddenLineEdgeDetectionTab;
    TabPage hiddenLineAttenuationTab;
    TabPage dataTabH;
    Label materialCountLabel;
    Panel contentPanel;
    Label selectedMaterialCountLabel;
    GridView lineGrid;
    ImageList thumbnailList;
    Timer refreshTimer;
    DataGridViewTextBoxColumn idColumn;
    DataGridViewTextBoxColumn titleColumn;
    DataGridViewComboBoxColumn unitComboColumn;
    DataGridViewTextBoxColumn dateColumn;
    DataGridViewCheckBoxColumn checkedColumn;
    DataGridViewTextBoxColumn descriptionColumn;
    DataGridViewButtonColumn editButtonColumn;
    TabPage visibleLineAttenuationTab;
    StyledButton PrevButton;
    StyledButton NextButton;
    Timer refreshTimer2;
    TabPage lightColorTab;
    Timer blinkTimer;
    ToolTip toolTip;
    Label selectedLinesetCountLabel;
    Label linesetCountLabel;
    Label lineCountLabel;
    Panel footerPanel;
    /// <summary>
    /// Two BindingTable fields, columnIndexSource and Document, held alongside the Dictionary-based
    /// columnIndexMap declared among the variables.
    /// </summary>
    BindingTable columnIndexSource;
    BindingTable Document;
    Panel toolPanel;
    Label StatusLabel;
    Label statusLabel2;
    Timer refreshTimer3;
    DefaultPage lineTreeColumn;
    LookupComboBoxColumn lineSizeColumn;
    DataGridViewCheckBoxColumn animationOnColumn;
    DataGridViewTextBoxColumn intervalColumn;
    DataGridViewCheckBoxColumn applyInMotionOnlyColumn;
    DataGridViewCheckBoxColumn outputRenderElementsColumn;
    DataGridViewTextBoxColumn overSamplingColumn;
    DataGridViewTextBoxColumn antialiasingColumn;
    DataGridViewTextBoxColumn offscreenDistanceColumn;
    DataGridViewTextBoxColumn randomSeedColumn;
    DataGridViewCheckBoxColumn multithreadColumn;
    DataGridViewCheckBoxColumn linesetIdOnColumn;
    DataGridViewTextBoxColumn linesetIdColumn;
    LookupComboBoxColumn visibleLineBlendModeColumn;
    DataGridViewTextBoxColumn visibleLineBlendAmountColumn;
    DataGridViewTextBoxColumn visibleLineColorColumn;
    DataGridViewCheckBoxColumn visibleLineMapOnColumn;
    DataGridViewTextBoxColumn visibleLineMapAmountColumn;
    DataGridViewButtonColumn visibleLineMapButtonColumn;
    DataGridViewTextBoxColumn visibleLineSizeColumn;
    DataGridViewCheckBoxColumn enabledColumn;
    DataGridViewTextBoxColumn visibleLineSizeMapAmountColumn;
    DataGridViewButtonColumn pickColumn;
    DataGridViewTextBoxColumn visibleLineStretchColumn;
    DataGridViewTextBoxColumn visibleLineAngleColumn;
    DataGridViewButtonColumn actionColumn2;
    DataGridViewCheckBoxColumn SelectColumn;
    DataGridViewCheckBoxColumn visibleOutlineIndividualColumn;
    DataGridViewButtonColumn buttonColumnA;
    DataGridViewCheckBoxColumn visibleOutlineOpenEdgeColumn;
    DataGridViewCheckBoxColumn visibleOutlineGroupColumn;
    DataGridViewCheckBoxColumn visibleObjectOnColumn;
    DataGridViewCheckBoxColumn visibleObjectIndividualColumn;
    DataGridViewButtonColumn visibleObjectBrushColumn;
    DataGridViewCheckBoxColumn visibleObjectOpenEdgeColumn;
    DataGridViewCheckBoxColumn visibleIntersectionOnColumn;
    DataGridViewCheckBoxColumn visibleIntersectionIndividualColumn;
    DataGridViewButtonColumn visibleIntersectionBrushColumn;
    DataGridViewCheckBoxColumn visibleEdgeSelfIntersectionColumn;
    DataGridViewCheckBoxColumn visibleSmoothingGroupBoundaryOnColumn;
    DataGridViewCheckBoxColumn visibleSmoothingGroupBoundaryIndividualColumn;
    DataGridViewButtonColumn visibleSmoothingGroupBoundaryBrushColumn;
    DataGridViewCheckBoxColumn visibleMtlIdBoundaryOnColumn;
    DataGridViewCheckBoxColumn visibleMtlIdBoundaryIndividualColumn;
    DataGridViewButtonColumn visibleMtlIdBoundaryBrushColumn;
    DataGridViewCheckBoxColumn visibleSelectedEdgeOnColumn;
    DataGridViewCheckBoxColumn visibleSelectedEdgeIndividualColumn;
    DataGridViewButtonColumn visibleSelectedEdgeBrushColumn;
    DataGridViewCheckBoxColumn visibleNormalAngleOnColumn;
    DataGridViewCheckBoxColumn visibleNormalAngleIndividualColumn;
    DataGridViewButtonColumn visibleNormalAngleBrushColumn;
    DataGridViewTextBoxColumn visibleEdgeMaxColumn;
    DataGridViewTextBoxColumn visibleEdgeMinColumn;
    DataGridViewCheckBoxColumn visibleWireframeOnColumn;
    DataGridViewCheckBoxColumn visibleWireframeIndividualColumn;
    DataGridViewButtonColumn visibleWireframeBrushColumn;
    DataGridViewCheckBoxColumn visibleEdgeDetectionOnColumn;
    DataGridViewCheckBoxColumn visibleEdgeDetectionOnSecondaryColumn;
    LookupComboBoxColumn hiddenLineBlendModeColumn;
    DataGridViewTextBoxColumn hiddenLineBlendAmountColumn;
    DataGridViewTextBoxColumn hiddenLineColorColumn;
    DataGridViewCheckBoxColumn hiddenLineMapOnColumn;
    DataGridViewTextBoxColumn hiddenLineMapAmountColumn;
    DataGridViewButtonColumn hiddenLineMapButtonColumn;
    DataGridViewTextBoxColumn hiddenLineSizeColumn;
    DataGridViewCheckBoxColumn hiddenLineSizeMapOnColumn;
    DataGridViewTextBoxColumn hiddenLineSizeMapAmountColumn;
    DataGridViewButtonColumn hiddenLineSizeMapButtonColumn;
    DataGridViewTextBoxColumn hiddenLineStretchColumn;
    DataGridViewTextBoxColumn hiddenLineAngleColumn;
    DataGridViewButtonColumn hiddenLineBrushButtonColumn;
    DataGridViewCheckBoxColumn hiddenOutlineOnColumn;
    DataGridViewCheckBoxColumn hiddenOutlineIndividualColumn;
    DataGridViewButtonColumn hiddenOutlineBrushColumn;
    DataGridViewCheckBoxColumn hiddenOutlineOpenEdgeColumn;
    DataGridViewCheckBoxColumn hiddenOutlineGroupColumn;
    DataGridViewCheckBoxColumn hiddenObjectOnColumn;
    DataGridViewCheckBoxColumn hiddenObjectIndividualColumn;
    DataGridViewButtonColumn hiddenObjectBrushColumn;
    DataGridViewCheckBoxColumn hiddenObjectOpenEdgeColumn;
    DataGridViewCheckBoxColumn hiddenIntersectionOnColumn;
    DataGridViewCheckBoxColumn hiddenIntersectionIndividualColumn;
    DataGridViewButtonColumn hiddenIntersectionBrushColumn;
    DataGridViewCheckBoxColumn hiddenEdgeSelfIntersectionColumn;
    DataGridViewCheckBoxColumn hiddenSmoothingGroupBoundaryOnColumn;
    DataGridViewCheckBoxColumn hiddenSmoothingGroupBoundaryIndividualColumn;
    DataGridViewButtonColumn hiddenSmoothingGroupBoundaryBrushColumn;
    DataGridViewCheckBoxColumn hiddenMtlIdBoundaryOnColumn;
    DataGridViewCheckBoxColumn hiddenMtlIdBoundaryIndividualColumn;
    DataGridViewButtonColumn hiddenMtlIdBoundaryBrushColumn;
    DataGridViewCheckBoxColumn hiddenSelectedEdgeOnColumn;
    DataGridViewCheckBoxColumn hiddenSelectedEdgeIndividualColumn;
    DataGridViewButtonColumn hiddenSelectedEdgeBrushColumn;
    DataGridViewCheckBoxColumn hiddenNormalAngleOnColumn;
    DataGridViewCheckBoxColumn hiddenNormalAngleIndividualColumn;
    DataGridViewButtonColumn hiddenNormalAngleBrushColumn;
    DataGridViewTextBoxColumn hiddenEdgeMaxColumn;
    DataGridViewTextBoxColumn hiddenEdgeMinColumn;
    DataGridViewCheckBoxColumn hiddenWireframeOnColumn;
    DataGridViewCheckBoxColumn hiddenWireframeIndividualColumn;
    DataGridViewButtonColumn hiddenWireframeBrushColumn;
    DataGridViewCheckBoxColumn SelectColumn2;
    DataGridViewTextBoxColumn NameColumn2;
    DataGridViewTextBoxColumn FormulaColumn2;
    DataGridViewCheckBoxColumn visibleSizeReductionRenderObjectColumn;
    DataGridViewTextBoxColumn AmountColumn;
    DataGridViewCheckBoxColumn visibleAlphaReductionOnColumn;
    DataGridViewTextBoxColumn visibleAlphaReductionStartColumn;
    DataGridViewTextBoxColumn visibleAlphaReductionEndColumn;
    DataGridViewCheckBoxColumn visibleAlphaReductionRenderObjectColumn;
    DataGridViewTextBoxColumn visibleAlphaReductionObjectColumn;
    DataGridViewCheckBoxColumn hiddenSizeReductionOnColumn;
    DataGridViewTextBoxColumn hiddenSizeReductionStartColumn;
    DataGridViewTextBoxColumn hiddenSizeReductionEndColumn;
    DataGridViewCheckBoxColumn hiddenSizeReductionRenderObjectColumn;
    DataGridViewTextBoxColumn hiddenSizeReductionObjectColumn;
    DataGridViewCheckBoxColumn hiddenAlphaReductionOnColumn;
    DataGridViewTextBoxColumn hiddenAlphaReductionStartColumn;
    DataGridViewTextBoxColumn hiddenAlphaReductionEndColumn;
    DataGridViewCheckBoxColumn hiddenAlphaReductionRenderObjectColumn;
    DataGridViewTextBoxColumn hiddenAlphaReductionObjectColumn;
    DataGridViewTextBoxColumn linesetLabelColorColumn;
    DataGridViewTextBoxColumn linesetCommentColumn;
    DataGridViewTextBoxColumn textColumnB;
    DataGridViewTextBoxColumn textColumnC;
    DataGridViewTextBoxColumn lineOrderColumn;
    DefaultPage materialTreeColumn;
    LookupComboBoxColumn highlightBlendModeColumn;
    DataGridViewTextBoxColumn highlightBlendAmountColumn;
    DataGridViewTextBoxColumn colKey;
    DataGridViewCheckBoxColumn highlightMapOnColumn;
    DataGridViewTextBoxColumn highlightMapAmountColumn;
    DataGridViewButtonColumn highlightMapColumn;
    DataGridViewTextBoxColumn specularLevelColumn;
    DataGridViewTextBoxColumn glossinessColumn;
    DataGridViewTextBoxColumn anisotropicColumn;
    DataGridViewTextBoxColumn orientationColumn;
    DataGridViewTextBoxColumn sharpnessColumn;
    DataGridViewTextBoxColumn squashColumn;
    DataGridViewTextBoxColumn diffractionEffectColumn;
    DataGridViewTextBoxColumn rangeColumn;
    DataGridViewCheckBoxColumn applyMapChToNormalColumn;
    DataGridViewTextBoxColumn channelColumn;
    DataGridViewTextBoxColumn headerLabelColumn;
    DataGridViewTextBoxColumn sortColumn2;
    DataGridViewTextBoxColumn zoneShadingColumn;
    DataGridViewCheckBoxColumn bumpMapOnColumn;
    DataGridViewTextBoxColumn bumpMapAmountColumn;
    DataGridViewButtonColumn bumpMapColumn;
    DataGridViewCheckBoxColumn disableForHighlightColumn;
    DataGridViewCheckBoxColumn reflectionMapOnColumn;
    DataGridViewTextBoxColumn reflectionMapAmountColumn;
    DataGridViewButtonColumn reflectionMapColumn;
    DataGridViewCheckBoxColumn strokeAnimationOnColumn;
    DataGridViewTextBoxColumn strokeAnimationIntervalsColumn;
    DataGridViewCheckBoxColumn strokeAnimationInMotionOnlyColumn;
    DataGridViewCheckBoxColumn renderStrokesOnlyColumn;
    DataGridViewCheckBoxColumn removeHiddenSurfaceColumn;
    DataGridViewTextBoxColumn strokeScaleColumn;
    LookupComboBoxColumn viewportShadingColumn;
    DataGridViewCheckBoxColumn viewportTextureOnColumn;
    DataGridViewCheckBoxColumn gradationOffsetMapOnColumn;
    DataGridViewTextBoxColumn gradationOffsetMapAmountColumn;
    DataGridViewButtonColumn gradationOffsetMapColumn;
    DataGridViewTextBoxColumn outputOffsetColumn;
    DataGridViewCheckBoxColumn highlightDesignOnColumn;
    DataGridViewTextBoxColumn highlightDesignInfluenceColumn;
    DataGridViewTextBoxColumn highlightDesignRotateColumn;
    DataGridViewCheckBoxColumn shadowBlendOnColumn;
    LookupComboBoxColumn shadowBlendModeColumn;
    DataGridViewTextBoxColumn shadowBlendAmountColumn;
    DataGridViewTextBoxColumn shadowBlendColorColumn;
    DataGridViewCheckBoxColumn shadowBlendMapOnColumn;
    DataGridViewTextBoxColumn shadowBlendMapAmountColumn;
    DataGridViewButtonColumn shadowBlendMapButtonColumn;
    DataGridViewCheckBoxColumn lightColorOnColumn;
    LookupComboBoxColumn lightColorBlendModeColumn;
    DataGridViewTextBoxColumn lightColorBlendAmountColumn;
    DataGridViewCheckBoxColumn lightColorReplaceOnColumn;
    DataGridViewTextBoxColumn lightColorReplaceColorColumn;
    DataGridViewTextBoxColumn lightColorReplaceAmountColumn;
    DataGridViewCheckBoxColumn lightColorZoneColumn1;
    DataGridViewCheckBoxColumn lightColorZoneColumn2;
    DataGridViewCheckBoxColumn lightColorZoneColumn3;
    DataGridViewCheckBoxColumn lightColorZoneColumn4;
    DataGridViewCheckBoxColumn lightColorZoneColumn5;
    DataGridViewCheckBoxColumn lightColorZoneColumn6;
    DataGridViewCheckBoxColumn lightColorZoneColumn7;
    DataGridViewCheckBoxColumn lightColorZoneColumn8;
    DataGridViewCheckBoxColumn lightInfluenceOnColumn;
    DataGridViewCheckBoxColumn transparentMtlOnColumn;
    DataGridViewCheckBoxColumn transparentMtlMapOnColumn;
    DataGridViewTextBoxColumn transparentMtlMapAmountColumn;
    DataGridViewButtonColumn transparentMtlMapButtonColumn;
    DataGridViewCheckBoxColumn zoneAntialiasingOnColumn;
    DataGridViewTextBoxColumn zoneAntialiasingAmountColumn;
    DataGridViewCheckBoxColumn replaceOutlineOnColumn;
    DataGridViewTextBoxColumn replaceOutlineColorColumn;
    DataGridViewTextBoxColumn replaceOutlineAmountColumn;
    DataGridViewCheckBoxColumn replaceObjectOnColumn;
    DataGridViewTextBoxColumn replaceObjectColorColumn;
    DataGridViewTextBoxColumn replaceObjectAmountColumn;
    DataGridViewCheckBoxColumn replaceIntersectionOnColumn;
    DataGridViewTextBoxColumn replaceIntersectionColorColumn;
    DataGridViewTextBoxColumn replaceIntersectionAmountColumn;
    DataGridViewCheckBoxColumn replaceSmoothingGroupBoundaryOnColumn;
    DataGridViewTextBoxColumn replaceSmoothingGroupBoundaryColorColumn;
    DataGridViewTextBoxColumn replaceSmoothingGroupBoundaryAmountColumn;
    DataGridViewCheckBoxColumn replaceMtlIdBoundaryOnColumn;
    DataGridViewTextBoxColumn replaceMtlIdBoundaryColorColumn;
    DataGridViewTextBoxColumn replaceMtlIdBoundaryAmountColumn;
    DataGridViewCheckBoxColumn replaceSelectedEdgeOnColumn;
    DataGridViewTextBoxColumn replaceSelectedEdgeColorColumn;
    DataGridViewTextBoxColumn replaceSelectedEdgeAmountColumn;
    DataGridViewCheckBoxColumn replaceNormalAngleOnColumn;
    DataGridViewTextBoxColumn replaceNormalAngleColorColumn;
    DataGridViewTextBoxColumn replaceNormalAngleAmountColumn;
    DataGridViewCheckBoxColumn replaceWireframeOnColumn;
    DataGridViewTextBoxColumn replaceWireframeColorColumn;
    DataGridViewTextBoxColumn replaceWireframeAmountColumn;
    DataGridViewCheckBoxColumn disableIntersectionColumn;
    DataGridViewCheckBoxColumn drawHiddenLinesAsVisibleColumn;
    DataGridViewCheckBoxColumn drawHiddenLinesOfTargetsAsVisibleColumn;
    DataGridViewCheckBoxColumn maskHiddenLinesOfTargetsColumn;
    DataGridViewTextBoxColumn colStatus;
    DataGridViewTextBoxColumn labelTextColumn;
    DataGridViewTextBoxColumn materialOrderColumn;
    /// <summary>
    /// Another Timer field, declared last among the controls.
    /// </summary>
    Timer autosaveTimer;

    #endregion

    #region Methods

    /// <summary>
    /// Returns the material manager straight from the context each time. Nothing is cached in this
    /// class, so a caller sees whatever sheet exposes at call time.
    /// </summary>
    internal IMtlManager GetMtlManager()
    {
        return sheet.MtlManager;
    }

    /// <summary>
    /// Works like GetMtlManager but returns the line manager. It is also internal, so it can only
    /// be reached from the same assembly.
    /// </summary>
    internal ILineManager GetLineManager()
    {
        return sheet.LineManager;
    }

    /// <summary>
    /// Public, unlike the two accessors above, so code outside the assembly can reach the undo
    /// manager through this control.
    /// </summary>
    public IUndoManager GetUndoManager()
    {
        return sheet.UndoManager;
    }

    /// <summary>
    /// Hands out the context object itself, so a caller can reach every manager it exposes, not
    /// only the three returned by the methods above.
    /// </summary>
    public IApplicationContext GetContext()
    {
        return sheet;
    }

    /// <summary>
    /// Returns whatever settingsFilePath holds at the time of the call. Once InitSettingsPath has
    /// run, that is the combined folder and file name.
    /// </summary>
    public string GetSettingsPath()
    {
        return settingsFilePath;
    }

    /// <summary>
    /// Reads a static field, so every instance of the control returns the same caption text.
    /// </summary>
    public string GetCaptionText()
    {
        return CaptionText;
    }

    /// <summary>
    /// Writes one key under one section of the file at settingsFilePath. Nothing is returned to the
    /// caller, so a write that does not take effect is not reported through this method.
    /// </summary>
    private void WriteSetting(string section, string key, string value)
    {
        IniFileNative.WritePrivateProfileString(section, key, value, settingsFilePath);
    }

    /// <summary>
    /// Reads one key from the file at settingsFilePath, passing defaultValue for the native call to
    /// use when the key is absent, and returns the filled buffer as a string.
    /// </summary>
    private string ReadSetting(string section, string key, string defaultValue)
    {
        // The initial capacity of the StringBuilder comes from ConstantProvider.
        StringBuilder result = new StringBuilder(ConstantProvider.GetInt(32));
        // The size argument comes from the same ConstantProvider call as the capacity above, so
        // the buffer and the limit given to the native read agree. If the two were changed
        // separately, the stated size could exceed the buffer that was actually allocated.
        IniFileNative.GetPrivateProfileString(section, key, defaultValue, result, ConstantProvider.GetInt(32), settingsFilePath);
        return result.ToString();
    }

    /// <summary>
    /// Builds the path in three steps: a special folder, then a subfolder named by the string table
    /// that is created if absent, then a file name from the same table. It must run before
    /// WriteSetting or ReadSetting, because both use the stored path.
    /// </summary>
    private void InitSettingsPath()
    {
        // The SpecialFolder value is an integer from ConstantProvider cast to the enum, so which
        // folder is used depends entirely on that provider.
        settingsFilePath = Environment.GetFolderPath((Environment.SpecialFolder)ConstantProvider.GetInt(9));
        // The subfolder name is looked up in EncodedStringTable rather than written here.
        settingsFilePath = Path.Combine(settingsFilePath, EncodedStringTable.GetString(8283));
        // The folder has to exist once the file name is joined on, so that later writes have a
        // directory to land in. Directory.CreateDirectory also creates any missing parent folders
        // along the way.
        if (!Directory.Exists(settingsFilePath))
        {
            Directory.CreateDirectory(settingsFilePath);
        }
        // Only this final combined path is kept; the bare folder path is overwritten and not
        // stored anywhere else.
        settingsFilePath = Path.Combine(settingsFilePath, EncodedStringTable.GetString(9055));
    }

    /// <summary>
    /// Picks a suffix from the host frame color theme. A theme value of zero selects one
    /// string-table entry, and every other value selects the second, so any theme beyond those two
    /// also gets the second suffix.
    /// </summary>
    private string GetThemeSuffix()
    {
        // The theme is read from the global interface on every call, so if the host changes theme,
        // the next call picks up the new value.
        if ((int)GlobalInterface.Instance.ColorManager.AppFrameColorTheme == 0)
        {
            return EncodedStringTable.GetString(9014);
        }
        return EncodedStringTable.GetString(9010);
    }

    #endregion
}
