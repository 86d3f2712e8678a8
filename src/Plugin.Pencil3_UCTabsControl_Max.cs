using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.IO;

public sealed partial class GradationGrid : UserControl
{
    #region Variables

    List<TabPage> primaryTabPages;
    List<TabPage> secondaryTabPages;
    List<TabPage> tertiaryTabPages;
    List<TabPage> extraTabPages;

    /// <summary>
    /// Each group list holds the individual column lists declared just below it, so the group and
    /// its members describe the same columns.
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

    List<List<DataGridViewColumn>> columnGroupsB;
    List<DataGridViewColumn> columnsB1;
    List<DataGridViewColumn> columnsB2;
    List<DataGridViewColumn> columnsB3;
    List<DataGridViewColumn> columnsB4;
    List<DataGridViewColumn> columnsB5;
    List<DataGridViewColumn> columnsB6;
    List<DataGridViewColumn> columnsB7;

    List<List<DataGridViewColumn>> columnGroupsC;
    List<DataGridViewColumn> columnsC1;
    List<DataGridViewColumn> columnsC2;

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
    /// A list of column group lists, one level above columnGroupsA through columnGroupsD. Each
    /// entry is itself a list of column lists.
    /// </summary>
    List<List<List<DataGridViewColumn>>> allColumnGroups;

    IApplicationContext sheet;
    IGradationBarDialog activeEditor;
    string settingsFilePath;

    /// <summary>
    /// These static fields are shared by all panel instances rather than held per instance.
    /// </summary>
    static string CaptionText;
    static string FooterText;
    static string EmptyText;
    static Color HeaderBackColor;
    static Color AccentColor;

    bool isReady;
    Point lastClickPoint;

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
    /// These arrays hold typed column instances, one array per column kind.
    /// </summary>
    DataGridViewTextBoxColumn[] detailColumns;
    DataGridViewTextBoxColumn[] labelColumns;
    DataGridViewTextBoxColumn[] amountColumns;
    LookupComboBoxColumn[] dropdownColumns;
    DataGridViewTextBoxColumn[] noteColumns;
    DataGridViewCheckBoxColumn[] checkColumns;
    DataGridViewTextBoxColumn[] textColumnsFourth;
    DataGridViewButtonColumn[] buttonColumns;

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
    /// These are native window handles, not managed objects. Whoever stores a handle here decides
    /// when it is valid, and a stored handle may refer to a window that has already been destroyed.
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
    /// Static, so one border width applies to every panel.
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

    byte gridLineWidth;
    byte arrowWidth;
    byte arrowHeight;

    int dragStartX;
    int dragStartY;
    int hoverColumnIndex;

    bool isBusy;
    bool IsDirty;
    IntPtr activeHandle;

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

    DataGridViewComboBoxEditingControl comboEditor;
    DataGridViewTextBoxEditingControl textEditor;
    int comboSelectedIndex;

    #endregion

    #region Controls

    IContainer components;
    /// <summary>
    /// Static, unlike rowCount, so this count is shared across instances.
    /// </summary>
    static int rowCount2;

    ToolboxTabControl TabHost;
    TabPage styleTab;
    TabPage GridTab;
    TabPage ChartTab;
    TabPage fillTab;
    GridView gridView;
    Button primaryButton;
    Button ApplyButton;
    Label rowCountLabel;
    Label columnLabel;
    Label nameLabel;
    TextBox FilterBox;
    ImageList iconList;
    Label statusLabel;
    TabPage alignTab;
    TabPage numberTab;
    TabPage protectTab;
    TabPage conditionTab;
    TabPage lockedTab;
    TabPage chartTabA;
    TabPage chartTabB;
    TabPage chartTabC;
    TabPage chartTabD;
    TabPage chartTabE;
    TabPage chartTabF;
    TabPage viewTabA;
    TabPage viewTabB;
    TabPage dataTabA;
    TabPage dataTabB;
    TabPage dataTabC;
    TabPage dataTabD;
    TabPage dataTabE;
    TabPage dataTabF;
    TabPage dataTabG;
    TabPage dataTabH;
    Label PositionLabel;
    Panel contentPanel;
    Label TotalLabel;
    GridView secondaryGrid;
    ImageList thumbnailList;
    Timer refreshTimer;
    DataGridViewTextBoxColumn idColumn;
    DataGridViewTextBoxColumn titleColumn;
    DataGridViewComboBoxColumn unitComboColumn;
    DataGridViewTextBoxColumn dateColumn;
    DataGridViewCheckBoxColumn checkedColumn;
    DataGridViewTextBoxColumn descriptionColumn;
    DataGridViewButtonColumn editButtonColumn;
    TabPage dataTabI;
    StyledButton PrevButton;
    StyledButton NextButton;
    Timer refreshTimer2;
    TabPage chartTabG;
    Timer blinkTimer;
    ToolTip toolTip;
    Label RowsLabel;
    Label PageLabel;
    Label SelectionLabel;
    Panel footerPanel;
    BindingTable columnIndexSource;
    BindingTable Document;
    Panel toolPanel;
    Label StatusLabel;
    Label statusLabel2;
    Timer refreshTimer3;
    DefaultPage columnSource;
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
    DataGridViewCheckBoxColumn VisibleColumn;
    DataGridViewTextBoxColumn ExportColumn;
    LookupComboBoxColumn cellKeyProvider;
    DataGridViewTextBoxColumn nameColumn;
    DataGridViewTextBoxColumn gradientColumn;
    DataGridViewCheckBoxColumn visibleColumn;
    DataGridViewTextBoxColumn stringColumn;
    DataGridViewButtonColumn actionColumn;
    DataGridViewTextBoxColumn tagColumn;
    DataGridViewCheckBoxColumn enabledColumn;
    DataGridViewTextBoxColumn fontColumn;
    DataGridViewButtonColumn pickColumn;
    DataGridViewTextBoxColumn labelColumn;
    DataGridViewTextBoxColumn captionColumn;
    DataGridViewButtonColumn actionColumn2;
    DataGridViewCheckBoxColumn SelectColumn;
    DataGridViewCheckBoxColumn ApproveColumn;
    DataGridViewButtonColumn buttonColumnA;
    DataGridViewCheckBoxColumn RejectColumn;
    DataGridViewCheckBoxColumn HoldColumn;
    DataGridViewCheckBoxColumn ArchiveColumn;
    DataGridViewCheckBoxColumn FlagColumn;
    DataGridViewButtonColumn buttonColumnB;
    DataGridViewCheckBoxColumn PinColumn;
    DataGridViewCheckBoxColumn MuteColumn;
    DataGridViewCheckBoxColumn StarColumn;
    DataGridViewButtonColumn buttonColumnC;
    DataGridViewCheckBoxColumn ShareColumn;
    DataGridViewCheckBoxColumn ExportColumn2;
    DataGridViewCheckBoxColumn PrintColumn;
    DataGridViewButtonColumn buttonColumnD;
    DataGridViewCheckBoxColumn NotifyColumn;
    DataGridViewCheckBoxColumn LockColumn;
    DataGridViewButtonColumn buttonColumnE;
    DataGridViewCheckBoxColumn TagColumn;
    DataGridViewCheckBoxColumn CommentColumn;
    DataGridViewButtonColumn buttonColumnF;
    DataGridViewCheckBoxColumn checkColumnA;
    DataGridViewCheckBoxColumn ResolveColumn;
    DataGridViewButtonColumn buttonColumnG;
    DataGridViewTextBoxColumn TitleColumn2;
    DataGridViewTextBoxColumn NameColumn;
    DataGridViewCheckBoxColumn OwnerColumn;
    DataGridViewCheckBoxColumn DueDateColumn;
    DataGridViewButtonColumn buttonColumnH;
    DataGridViewCheckBoxColumn NoteColumn2;
    DataGridViewCheckBoxColumn DetailsColumn;
    LookupComboBoxColumn actionColumn3;
    DataGridViewTextBoxColumn blendModeColumn;
    DataGridViewTextBoxColumn colorColumn;
    DataGridViewCheckBoxColumn visibleColumn2;
    DataGridViewTextBoxColumn opacityColumn;
    DataGridViewButtonColumn applyButtonColumn;
    DataGridViewTextBoxColumn nameColumn2;
    DataGridViewCheckBoxColumn lockedColumn;
    DataGridViewTextBoxColumn textColumnA;
    DataGridViewButtonColumn resetButtonColumn;
    DataGridViewTextBoxColumn captionColumn2;
    DataGridViewTextBoxColumn tooltipColumn;
    DataGridViewButtonColumn deleteColumn;
    DataGridViewCheckBoxColumn ColumnCheckA;
    DataGridViewCheckBoxColumn ColumnCheckB;
    DataGridViewButtonColumn detailButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckD;
    DataGridViewCheckBoxColumn ColumnCheckE;
    DataGridViewCheckBoxColumn checkColumnB;
    DataGridViewCheckBoxColumn ColumnCheckG;
    DataGridViewButtonColumn flagButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckI;
    DataGridViewCheckBoxColumn ColumnCheckJ;
    DataGridViewCheckBoxColumn ColumnCheckK;
    DataGridViewButtonColumn enableButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckM;
    DataGridViewCheckBoxColumn ColumnCheckN;
    DataGridViewCheckBoxColumn ColumnCheckO;
    DataGridViewButtonColumn reviewButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckQ;
    DataGridViewCheckBoxColumn ColumnCheckR;
    DataGridViewButtonColumn exportButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckT;
    DataGridViewCheckBoxColumn ColumnCheckU;
    DataGridViewButtonColumn archiveButtonColumn;
    DataGridViewCheckBoxColumn ColumnCheckW;
    DataGridViewCheckBoxColumn ColumnCheckX;
    DataGridViewButtonColumn publishButtonColumn;
    DataGridViewTextBoxColumn ColumnTextZ;
    DataGridViewTextBoxColumn ColumnTextPa;
    DataGridViewCheckBoxColumn ColumnCheckPb;
    DataGridViewCheckBoxColumn ColumnCheckPc;
    DataGridViewButtonColumn deleteButtonColumn;
    DataGridViewCheckBoxColumn SelectColumn2;
    DataGridViewTextBoxColumn NameColumn2;
    DataGridViewTextBoxColumn FormulaColumn2;
    DataGridViewCheckBoxColumn ApprovedColumn;
    DataGridViewTextBoxColumn AmountColumn;
    DataGridViewCheckBoxColumn SelectColumnAlt;
    DataGridViewTextBoxColumn LabelColumn;
    DataGridViewTextBoxColumn QuantityColumnAlt;
    DataGridViewCheckBoxColumn ApprovedColumnAlt;
    DataGridViewTextBoxColumn AmountColumnAlt;
    DataGridViewCheckBoxColumn SelectColumnB;
    DataGridViewTextBoxColumn NameColumnB;
    DataGridViewTextBoxColumn QuantityColumnB;
    DataGridViewCheckBoxColumn ApprovedColumnB;
    DataGridViewTextBoxColumn AmountColumnB;
    DataGridViewCheckBoxColumn SelectColumnC;
    DataGridViewTextBoxColumn CodeColumn;
    DataGridViewTextBoxColumn NameColumn3;
    DataGridViewCheckBoxColumn ApprovedColumnC;
    DataGridViewTextBoxColumn AmountColumnC;
    DataGridViewTextBoxColumn colName;
    DataGridViewTextBoxColumn codeColumn;
    DataGridViewTextBoxColumn textColumnB;
    DataGridViewTextBoxColumn textColumnC;
    DataGridViewTextBoxColumn ascendingColumn;
    DefaultPage fallbackColumn;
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
    LookupComboBoxColumn ShadingColumn;
    DataGridViewCheckBoxColumn ShadingTypeColumn;
    DataGridViewCheckBoxColumn gradationOffsetMapOnColumn;
    DataGridViewTextBoxColumn gradationOffsetMapAmountColumn;
    DataGridViewButtonColumn gradationOffsetMapColumn;
    DataGridViewTextBoxColumn outputOffsetColumn;
    DataGridViewCheckBoxColumn enabledColumn2;
    DataGridViewTextBoxColumn textColumnD;
    DataGridViewTextBoxColumn ColumnSecondText;
    DataGridViewCheckBoxColumn hiddenColumn;
    LookupComboBoxColumn blendModeColumn3;
    DataGridViewTextBoxColumn ColumnThirdText;
    DataGridViewTextBoxColumn ColumnFourthText;
    DataGridViewCheckBoxColumn ColumnFlagCheck;
    DataGridViewTextBoxColumn ColumnFifthText;
    DataGridViewButtonColumn ColumnActionButton;
    DataGridViewCheckBoxColumn boldColumn;
    LookupComboBoxColumn secondBlendModeColumn;
    DataGridViewTextBoxColumn ColumnSixthText;
    DataGridViewCheckBoxColumn italicColumn;
    DataGridViewTextBoxColumn ColumnSeventhText;
    DataGridViewTextBoxColumn ColumnEighthText;
    DataGridViewCheckBoxColumn firstRangeColumn;
    DataGridViewCheckBoxColumn middleRangeColumn1;
    DataGridViewCheckBoxColumn middleRangeColumn2;
    DataGridViewCheckBoxColumn middleRangeColumn3;
    DataGridViewCheckBoxColumn middleRangeColumn4;
    DataGridViewCheckBoxColumn middleRangeColumn5;
    DataGridViewCheckBoxColumn middleRangeColumn6;
    DataGridViewCheckBoxColumn lastRangeColumn;
    DataGridViewCheckBoxColumn wrapColumn;
    DataGridViewCheckBoxColumn indentColumn;
    DataGridViewCheckBoxColumn marginColumn;
    DataGridViewTextBoxColumn ColumnNinthText;
    DataGridViewButtonColumn ColumnOptionButton;
    DataGridViewCheckBoxColumn CheckColumnOne;
    DataGridViewTextBoxColumn ColumnTenthText;
    DataGridViewCheckBoxColumn CheckColumnTwo;
    DataGridViewTextBoxColumn ColumnEleventhText;
    DataGridViewTextBoxColumn ColumnTwelfthText;
    DataGridViewCheckBoxColumn CheckColumnThree;
    DataGridViewTextBoxColumn ColumnThirteenthText;
    DataGridViewTextBoxColumn ColumnFourteenthText;
    DataGridViewCheckBoxColumn CheckColumnFour;
    DataGridViewTextBoxColumn ColumnFifteenthText;
    DataGridViewTextBoxColumn ColumnSixteenthText;
    DataGridViewCheckBoxColumn CheckColumnFive;
    DataGridViewTextBoxColumn ColumnSeventeenthText;
    DataGridViewTextBoxColumn ColumnEighteenthText;
    DataGridViewCheckBoxColumn CheckColumnSix;
    DataGridViewTextBoxColumn ColumnNineteenthText;
    DataGridViewTextBoxColumn ColumnTwentiethText;
    DataGridViewCheckBoxColumn CheckColumnSeven;
    DataGridViewTextBoxColumn ColumnTwentyFirstText;
    DataGridViewTextBoxColumn ColumnTwentySecondText;
    DataGridViewCheckBoxColumn CheckColumnEight;
    DataGridViewTextBoxColumn ColumnTwentyThirdText;
    DataGridViewTextBoxColumn ColumnTwentyFourthText;
    DataGridViewCheckBoxColumn CheckColumnNine;
    DataGridViewTextBoxColumn ColumnTwentyFifthText;
    DataGridViewTextBoxColumn ColumnLastText;
    DataGridViewCheckBoxColumn ApprovedColumn2;
    DataGridViewCheckBoxColumn HiddenColumn2;
    DataGridViewCheckBoxColumn ColorColumn2;
    DataGridViewCheckBoxColumn ReadOnlyColumn2;
    DataGridViewTextBoxColumn colStatus;
    DataGridViewTextBoxColumn labelTextColumn;
    DataGridViewTextBoxColumn commentTextColumn;
    Timer autosaveTimer;

    #endregion

    #region Methods

    /// <summary>
    /// The material manager is looked up from the scene context on each call and is not cached.
    /// Callers therefore always get the one tied to the current sheet, and sheet must be set before
    /// this is used.
    /// </summary>
    internal IMtlManager GetMtlManager()
    {
        return ModelFactory.GetMtlManager(sheet);
    }

    /// <summary>
    /// Like the material manager, the line manager is resolved from sheet on every call. Nothing
    /// here keeps it between calls.
    /// </summary>
    internal ILineManager GetLineManager()
    {
        return ExportFactory.GetLineManager(sheet);
    }

    /// <summary>
    /// Public so that code outside the panel can record undo steps against the same context this
    /// panel edits. It is resolved fresh from sheet on every call, so it follows any change of
    /// context.
    /// </summary>
    public IUndoManager GetUndoManager()
    {
        return SessionFactory.GetUndoManager(sheet);
    }

    /// <summary>
    /// Exposes the stored scene context as it is, with no copy. Callers share the same instance the
    /// panel uses for its service lookups.
    /// </summary>
    public IApplicationContext GetContext()
    {
        return sheet;
    }

    /// <summary>
    /// Returns the full path to the settings file once InitSettingsPath has run, and null before
    /// that.
    /// </summary>
    public string GetSettingsPath()
    {
        return settingsFilePath;
    }

    /// <summary>
    /// CaptionText is static, so every instance of this panel returns the same caption. Changing it
    /// from one panel changes it for all of them.
    /// </summary>
    public string GetCaptionText()
    {
        return CaptionText;
    }

    /// <summary>
    /// Writes one section and key pair into the same file that ReadSetting reads. It relies on
    /// InitSettingsPath having run first, because with a null path the value does not go to the
    /// per-user file. Writing the same key again replaces the earlier value rather than adding a
    /// duplicate entry.
    /// </summary>
    private void WriteSetting(string section, string key, string value)
    {
        LogWriter.WriteValue(section, key, value, settingsFilePath);
    }

    /// <summary>
    /// Reads one value from the settings file into a fixed-size buffer. The same constant sets both
    /// the builder's initial capacity and the size passed to the reader. The two must stay equal:
    /// if the size passed is larger than the buffer, the reader may write past it, and if it is
    /// smaller, longer values come back cut short. When the key or section is absent, defaultValue
    /// is what ends up in the buffer.
    /// </summary>
    private string ReadSetting(string section, string key, string defaultValue)
    {
        // The capacity set here must match the size argument on the next line. Change both
        // together.
        StringBuilder result = TextBuilderFactory.Create(ConstantProvider.GetInt(32));
        ReportWriter.ReadValue(section, key, defaultValue, result, ConstantProvider.GetInt(32), settingsFilePath);
        // Returns the buffer's contents as they stand after the read. An empty result is a valid
        // answer, and callers cannot tell it apart from a stored empty value.
        return StringBuilderText.GetText(result);
    }

    /// <summary>
    /// Builds the settings file path in two stages: the per-user folder first, then the file name
    /// inside it. The folder must exist before anything writes there, so it is created here. Every
    /// read and write of a setting depends on this method having run, because until then
    /// settingsFilePath is null.
    /// </summary>
    private void InitSettingsPath()
    {
        // The special folder is chosen by a value cast to Environment.SpecialFolder. Whatever that
        // value resolves to must be a defined folder for the current user, or the base path will
        // be empty.
        settingsFilePath = FolderLocator.GetFolderPath((Environment.SpecialFolder)ConstantProvider.GetInt(9));
        settingsFilePath = PathJoiner.Combine(settingsFilePath, EncodedStringTable.GetString(8283));
        // The existence check and the creation apply to the folder path only. This happens before
        // the file name is appended, so the file itself is never created here; it is left to the
        // first write. If the creation throws (for example, on missing rights), the path is left
        // pointing at the folder and the file name is never appended.
        if (!PathChecker.Exists(settingsFilePath))
        {
            DirectoryCreator.Create(settingsFilePath);
        }
        // Only after this line does settingsFilePath name the file rather than the folder. Moving
        // the directory check below it would make the code try to create a directory with the
        // file's name.
        settingsFilePath = PathJoiner.Combine(settingsFilePath, EncodedStringTable.GetString(9055));
    }

    /// <summary>
    /// Chooses between two string table entries based on the current theme. Only theme value 0
    /// selects the first entry; every other value, including any future theme, falls through to the
    /// second. Add a branch here if a further theme needs its own suffix.
    /// </summary>
    private string GetThemeSuffix()
    {
        if (ThemeProvider.GetCurrentTheme() == 0)
        {
            return EncodedStringTable.GetString(9014);
        }
        return EncodedStringTable.GetString(9010);
    }

    #endregion
}
