/*
 * Builds the spreadsheet control with two grids, a tool bar, a tab strip and a footer, plus the
 * lists and scale values the other partial files read. InitializeComponent adds the columns to
 * both grids and wires their events. Each CellValueChanged chain runs between an undo Begin and an
 * Accept. Initialize must follow construction: it hooks the colour picker callbacks, prepares
 * settings and columns, then loads the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// Builds the controls, then the lists and sizes the partial files read but never assign.
	/// </summary>
	public GradationGrid()
	{
		InitializeComponent();
		Names = new List<string>();
		rows = new List<DataGridViewRow>();
		gridRows = new List<DataGridViewRow>();
		gradientColors = new List<Color>();
		colors = new List<Color>();
		cellModels = new List<PageNode>();
		pendingHandles = new List<IntPtr>();
		cellHandles = new List<IntPtr>();
		formulaHandles = new List<IntPtr>();
		cachedHandles = new List<IntPtr>();
		columnIndexMap = new Dictionary<int, string>();
		// A page shows one slot per zone column set, and each slot spans the eight zone arrays.
		pageSize = rowCount2;
		columnsPerRow = 8;
		// A Graphics made for the zero window handle reads the screen's DPI; the using block
		// disposes it afterwards.
		using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
		{
			// The scale is relative to 96 DPI, so 144 DPI gives 1.5.
			horizontalScale = graphics.DpiX / 96f;
			scaleFactor = graphics.DpiY / 96f;
		}
		arrowWidth = 9;
		arrowHeight = 5;
		baseSize = new Size(8, 8);
		defaultZoom = 1;
		downScrollDelta = 1;
		// Each individual-brush check is followed by its brush button; PaintMergedHeaders draws one header
		// over the pair.
		sixteenthSectionColumns = new List<DataGridViewColumn> { visibleOutlineIndividualColumn, visibleObjectIndividualColumn, visibleIntersectionIndividualColumn, visibleSmoothingGroupBoundaryIndividualColumn, visibleMtlIdBoundaryIndividualColumn, visibleSelectedEdgeIndividualColumn, visibleNormalAngleIndividualColumn, visibleWireframeIndividualColumn };
	}

	/// <summary>
	/// Keeps the scene context and the gradation dialog, sets up texts, combo tables and column
	/// groups (ApplyDpiScaling2), shows the first tab group and loads the rows.
	/// </summary>
	public void Initialize(IApplicationContext context, IGradationBarDialog dialog)
	{
		sheet = context;
		activeEditor = dialog;
		sheet.ColorPicker.UpdateFunc = OnColorPickerUpdate;
		sheet.ColorPicker.ConfirmFunc = OnColorPickerConfirm;
		sheet.ColorPicker.CancelFunc = OnColorPickerCancel;
		InitSettingsPath();
		BuildColumnMap();
		// RebuildGrid runs last, after the settings path, column map and scaling are set.
		ApplyDpiScaling2();
		RebuildGrid();
	}

	protected override void Dispose(bool disposing)
	{
		// The components container disposes the image lists, the tooltip and the four timers.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.toolPanel = new Panel { Dock = DockStyle.Top, Height = 28 };
		this.TabHost = new ToolboxTabControl { Dock = DockStyle.Top, Height = 24 };
		this.contentPanel = new Panel { Dock = DockStyle.Fill };
		this.footerPanel = new Panel { Dock = DockStyle.Bottom, Height = 22 };
		this.gridView = new GridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
		this.lineGrid = new GridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowDrop = true, Visible = false };
		this.iconList = new ImageList(this.components) { ColorDepth = ColorDepth.Depth32Bit };
		this.thumbnailList = new ImageList(this.components) { ColorDepth = ColorDepth.Depth32Bit };
		this.toolTip = new ToolTip(this.components);
		this.refreshTimer = new Timer(this.components);
		this.refreshTimer2 = new Timer(this.components);
		this.refreshTimer3 = new Timer(this.components);
		this.blinkTimer = new Timer(this.components);
		this.toolPanel.SuspendLayout();
		this.contentPanel.SuspendLayout();
		this.footerPanel.SuspendLayout();
		((ISupportInitialize)this.gridView).BeginInit();
		((ISupportInitialize)this.lineGrid).BeginInit();
		this.SuspendLayout();

		// The partial files' handlers (which fits which event: h10's table). ColumnAdded comes first,
		// so it sees every column.
		foreach (GridView grid in new[] { this.gridView, this.lineGrid })
		{
			grid.ColumnAdded += this.OnColumnAdded;
			// Columns sort only through SortByColumn, which a header click starts.
			grid.ColumnAdded += (sender, e) => e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
			grid.ColumnHeaderMouseClick += (sender, e) => { if (e.Button == MouseButtons.Left) this.OnSortRequested((GridView)sender, e.ColumnIndex, false); };
			grid.CellClick += this.HandleCellClick;
			grid.CellContentClick += this.OnCellContentClickSelectText;
			grid.CellMouseDown += this.HandleCellMouseDown;
			grid.CellMouseEnter += this.TrackHoveredCell;
			grid.CellMouseLeave += this.ClearHoveredCell;
			grid.CellPainting += this.PaintSwatchCell;
			grid.CellEnter += this.HandleCellEnterReleaseEditor;
			grid.CurrentCellChanged += this.HandleCurrentCellChanged;
			grid.EditingControlShowing += this.OnEditingControlShowing;
			grid.Scroll += this.OnGridScrolled;
			grid.MouseClick += this.HandleCellClick;
			grid.MouseDown += this.SelectCellsOnMouseDown;
			grid.MouseUp += this.SelectCellsOnMouseUp;
			grid.SortCompare += this.HandleSortCompare;
			grid.KeyDown += this.OnGridKeyDown;
		}
		this.gridView.SelectionChanged += this.HandleMaterialGridSelectionChanged;
		this.gridView.ColumnWidthChanged += this.OnColumnWidthChanged;
		this.gridView.Resize += this.OnGridResized;
		// A value change is one undo step. HandleCellValueChanged comes first: it turns a typed entry
		// into the values of the selected rows' cells (or restores the cell), which the appliers store.
		DataGridViewCellEventHandler begin = (sender, e) => this.GetUndoManager().Begin(), accept = (sender, e) => this.GetUndoManager().Accept(this.Names[0]);
		foreach (DataGridViewCellEventHandler handler in new DataGridViewCellEventHandler[] { begin, this.HandleCellValueChanged, this.ApplyHighlightEdit, this.ApplyZoneListEdit, this.ApplyBumpEdit, this.ApplyReflectionEdit, this.ApplyStrokeAnimationEdit, this.ApplyOtherSettingEdit, this.ApplyViewportEdit, this.ApplyGradationOffsetEdit, this.ApplyHighlightDesignEdit, this.ApplyShadowBlendEdit, this.ApplyLightColorEdit, this.ApplyLightInfluenceEdit, this.ApplyTransparentMtlEdit, this.ApplyZoneAntialiasingEdit, this.ApplyReplaceLineColorEdit, this.ApplyMtlEdgeDetectionEdit, accept })
		{
			this.gridView.CellValueChanged += handler;
		}
		foreach (DataGridViewCellEventHandler handler in new DataGridViewCellEventHandler[] { begin, this.HandleCellValueChanged, this.ApplyLineBasicSettingEdit, this.ApplyLinesetIdEdit, this.ApplyVisibleLineBrushEdit, this.ApplyVisibleLineEdgeDetectionEdit, this.ApplyHiddenLineBrushEdit, this.ApplyHiddenLineEdgeDetectionEdit, this.ApplyVisibleLineAttenuationEdit, this.ApplyHiddenLineAttenuationEdit, accept })
		{
			this.lineGrid.CellValueChanged += handler;
		}
		this.lineGrid.SelectionChanged += this.HandleLineGridSelectionChanged;
		this.lineGrid.Paint += this.PaintMergedHeaders;
		this.lineGrid.DragEnter += this.OnGridDragEnter;
		this.lineGrid.DragLeave += this.OnGridDragLeave;
		this.lineGrid.DragOver += this.OnDragOver;
		this.lineGrid.DragDrop += this.OnGridDragDrop;
		this.lineGrid.MouseUp += this.ResetDragRow;
		this.lineGrid.Sorted += this.SecondaryGrid_Sorted;
		this.TabHost.Selecting += this.OnTabSelecting;
		this.footerPanel.Paint += this.PaintPanel;
		this.refreshTimer.Tick += this.OnRefreshTick;
		this.refreshTimer3.Tick += this.CommitAndRefresh;
		this.blinkTimer.Tick += this.OnDragScrollTick;

		// Icons 0 and 1 are the primaryButton and ApplyButton images that ApplyDpiScaling2 scales.
		this.iconList.Images.AddRange(new Image[] { Pencil4_Spreadsheet.Properties.Resources.PrimaryBitmap(), Pencil4_Spreadsheet.Properties.Resources.SecondaryBitmap() });
		// The rows' images, one per node kind at NType - 2: object, material, line, line set.
		this.thumbnailList.Images.AddRange(Array.ConvertAll(new[] { "node-object", "node-material", "node-line", "node-lineset" }, name => (Image)Pencil4_Spreadsheet.Properties.Resources.ResourceManager().GetObject(name)));

		// The Tag of a page is the index of its category in allColumnGroups; OnTabSelected shows
		// the column group of that category at the page's position.
		TabPage[][] tabPages =
		{
			new[] { this.highlightTab = new TabPage(), this.bumpTab = new TabPage(), this.reflectionTab = new TabPage(), this.strokeAnimationTab = new TabPage(), this.otherTab = new TabPage(), this.zoneColorTab = new TabPage(), this.zoneListTab = new TabPage(), this.conditionTab = new TabPage(), this.viewportTab = new TabPage() },
			new[] { this.gradationOffsetTab = new TabPage(), this.highlightDesignTab = new TabPage(), this.shadowBlendTab = new TabPage(), this.lightColorTab = new TabPage(), this.zoneAntialiasingTab = new TabPage(), this.lightInfluenceTab = new TabPage(), this.transparentMtlTab = new TabPage() },
			new[] { this.replaceLineColorTab = new TabPage(), this.mtlEdgeDetectionTab = new TabPage() },
			new[] { this.lineBasicTab = new TabPage(), this.linesetIdTab = new TabPage(), this.visibleLineBrushTab = new TabPage(), this.visibleLineEdgeDetectionTab = new TabPage(), this.visibleLineAttenuationTab = new TabPage(), this.hiddenLineBrushTab = new TabPage(), this.hiddenLineEdgeDetectionTab = new TabPage(), this.hiddenLineAttenuationTab = new TabPage(), this.dataTabH = new TabPage() },
		};
		for (int i = 0; i < tabPages.Length; i++)
		{
			foreach (TabPage page in tabPages[i])
			{
				page.Tag = i.ToString();
			}
		}
		this.TabHost.TabPages.AddRange(tabPages[0]);

		this.rowCountLabel = new Label { AutoSize = true, Location = new Point(4, 7) };
		// ApplyLocalizedTexts captions items 0 to 3; item 3 is the line set mode.
		this.columnIndexSource = new BindingTable { Location = new Point(60, 3), Width = 110 };
		this.columnIndexSource.Items.AddRange(new object[] { string.Empty, string.Empty, string.Empty, string.Empty });
		this.columnLabel = new Label { AutoSize = true, Location = new Point(180, 7) };
		// The label colours: a list of swatches (BindingTable draws them).
		this.Document = new BindingTable { Location = new Point(236, 3), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed };
		this.nameLabel = new Label { AutoSize = true, Location = new Point(356, 7) };
		this.FilterBox = new TextBox { Location = new Point(412, 3), Width = 120 };
		this.primaryButton = new Button { Location = new Point(540, 2), Size = new Size(24, 24) };
		this.ApplyButton = new Button { Location = new Point(566, 2), Size = new Size(24, 24) };
		this.StatusLabel = new Label { AutoSize = true, Location = new Point(600, 7) };
		this.PrevButton = new StyledButton { Location = new Point(660, 2), Size = new Size(20, 24) };
		this.NextButton = new StyledButton { Location = new Point(682, 2), Size = new Size(20, 24) };
		this.FilterBox.KeyDown += this.OnFilterKeyDown;
		// Typing in the name box restarts refreshTimer, whose tick lists the rows of its words.
		this.FilterBox.TextChanged += (sender, e) => { this.refreshTimer.Stop(); this.refreshTimer.Start(); };
		// primaryButton opens the gradation editor on the selected materials (the unused
		// OpenCurrentItem_Click repeats the tree icon's second click).
		this.primaryButton.Click += (sender, e) => { this.activeEditor.ShowModeless(); this.UpdateGradationEditor(); };
		this.ApplyButton.Click += this.ToggleButtonClick;
		this.PrevButton.Paint += this.PaintScrollLeftButton;
		this.NextButton.Paint += this.PaintScrollRightButton;
		this.PrevButton.Click += this.ScrollLeft;
		this.NextButton.Click += this.ScrollRight;
		this.toolPanel.Controls.AddRange(new Control[] { this.rowCountLabel, this.columnIndexSource, this.columnLabel, this.Document, this.nameLabel, this.FilterBox, this.primaryButton, this.ApplyButton, this.StatusLabel, this.PrevButton, this.NextButton });

		this.materialCountLabel = new Label { AutoSize = true, Location = new Point(4, 4) };
		this.lineCountLabel = new Label { AutoSize = true, Location = new Point(100, 4) };
		this.linesetCountLabel = new Label { AutoSize = true, Location = new Point(196, 4) };
		this.selectedLinesetCountLabel = new Label { AutoSize = true, Location = new Point(292, 4) };
		this.selectedMaterialCountLabel = new Label { AutoSize = true, Location = new Point(388, 4) };
		this.statusLabel = new Label { AutoSize = true, Location = new Point(484, 4) };
		this.statusLabel2 = new Label { AutoSize = true, Location = new Point(580, 4), Visible = false };
		this.footerPanel.Controls.AddRange(new Control[] { this.materialCountLabel, this.lineCountLabel, this.linesetCountLabel, this.selectedLinesetCountLabel, this.selectedMaterialCountLabel, this.statusLabel, this.statusLabel2 });

		// Captioned by ApplyLocalizedTexts but in no column group or grid.
		this.idColumn = new DataGridViewTextBoxColumn();
		this.titleColumn = new DataGridViewTextBoxColumn();
		this.unitComboColumn = new DataGridViewComboBoxColumn();
		this.dateColumn = new DataGridViewTextBoxColumn();
		this.checkedColumn = new DataGridViewCheckBoxColumn();
		this.descriptionColumn = new DataGridViewTextBoxColumn();
		this.editButtonColumn = new DataGridViewButtonColumn();

		// Columns are in declaration order; only one column group is visible at a time. A Name is
		// set where a reader looks the column up by that string id.
		this.gridView.Columns.AddRange(new DataGridViewColumn[]
		{
			this.materialTreeColumn = new DefaultPage { Name = EncodedStringTable.GetString(6471), ReadOnly = true },
			this.highlightBlendModeColumn = new LookupComboBoxColumn(),
			this.highlightBlendAmountColumn = new DataGridViewTextBoxColumn(),
			this.colKey = new DataGridViewTextBoxColumn(),
			this.highlightMapOnColumn = new DataGridViewCheckBoxColumn(),
			this.highlightMapAmountColumn = new DataGridViewTextBoxColumn(),
			this.highlightMapColumn = new DataGridViewButtonColumn(),
			this.specularLevelColumn = new DataGridViewTextBoxColumn(),
			this.glossinessColumn = new DataGridViewTextBoxColumn(),
			this.anisotropicColumn = new DataGridViewTextBoxColumn(),
			this.orientationColumn = new DataGridViewTextBoxColumn(),
			this.sharpnessColumn = new DataGridViewTextBoxColumn(),
			this.squashColumn = new DataGridViewTextBoxColumn(),
			this.diffractionEffectColumn = new DataGridViewTextBoxColumn(),
			this.rangeColumn = new DataGridViewTextBoxColumn(),
			this.applyMapChToNormalColumn = new DataGridViewCheckBoxColumn(),
			this.channelColumn = new DataGridViewTextBoxColumn(),
			this.headerLabelColumn = new DataGridViewTextBoxColumn(),
			this.sortColumn2 = new DataGridViewTextBoxColumn(),
			this.zoneShadingColumn = new DataGridViewTextBoxColumn(),
		});

		// Zone slots: each slot's eight columns sit side by side in the order the zone editor
		// decodes (column - first detail column) % columnsPerRow: detail, colour, ID, blend mode,
		// amount, map on, map amount, map.
		this.detailColumns = new DataGridViewTextBoxColumn[rowCount2];
		this.labelColumns = new DataGridViewTextBoxColumn[rowCount2];
		this.amountColumns = new DataGridViewTextBoxColumn[rowCount2];
		this.dropdownColumns = new LookupComboBoxColumn[rowCount2];
		this.noteColumns = new DataGridViewTextBoxColumn[rowCount2];
		this.checkColumns = new DataGridViewCheckBoxColumn[rowCount2];
		this.zoneMapAmountColumns = new DataGridViewTextBoxColumn[rowCount2];
		this.buttonColumns = new DataGridViewButtonColumn[rowCount2];
		for (int i = 0; i < rowCount2; i++)
		{
			this.gridView.Columns.AddRange(new DataGridViewColumn[]
			{
				this.detailColumns[i] = new DataGridViewTextBoxColumn(),
				this.labelColumns[i] = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(31) },
				this.amountColumns[i] = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(7) },
				this.dropdownColumns[i] = new LookupComboBoxColumn(),
				this.noteColumns[i] = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(3) },
				this.checkColumns[i] = new DataGridViewCheckBoxColumn(),
				this.zoneMapAmountColumns[i] = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(3) },
				this.buttonColumns[i] = new DataGridViewButtonColumn { Tag = ConstantProvider.GetInt(54) },
			});
		}

		this.gridView.Columns.AddRange(new DataGridViewColumn[]
		{
			this.bumpMapOnColumn = new DataGridViewCheckBoxColumn(),
			this.bumpMapAmountColumn = new DataGridViewTextBoxColumn(),
			this.bumpMapColumn = new DataGridViewButtonColumn(),
			this.disableForHighlightColumn = new DataGridViewCheckBoxColumn(),
			this.reflectionMapOnColumn = new DataGridViewCheckBoxColumn(),
			this.reflectionMapAmountColumn = new DataGridViewTextBoxColumn(),
			this.reflectionMapColumn = new DataGridViewButtonColumn(),
			this.strokeAnimationOnColumn = new DataGridViewCheckBoxColumn(),
			this.strokeAnimationIntervalsColumn = new DataGridViewTextBoxColumn(),
			this.strokeAnimationInMotionOnlyColumn = new DataGridViewCheckBoxColumn(),
			this.renderStrokesOnlyColumn = new DataGridViewCheckBoxColumn(),
			this.removeHiddenSurfaceColumn = new DataGridViewCheckBoxColumn(),
			this.strokeScaleColumn = new DataGridViewTextBoxColumn(),
			this.viewportShadingColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(4135) },
			this.viewportTextureOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4137) },
			this.gradationOffsetMapOnColumn = new DataGridViewCheckBoxColumn(),
			this.gradationOffsetMapAmountColumn = new DataGridViewTextBoxColumn(),
			this.gradationOffsetMapColumn = new DataGridViewButtonColumn(),
			this.outputOffsetColumn = new DataGridViewTextBoxColumn(),
			this.highlightDesignOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4270) },
			this.highlightDesignInfluenceColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4934) },
			this.highlightDesignRotateColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4952) },
			this.shadowBlendOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4976) },
			this.shadowBlendModeColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(5087) },
			this.shadowBlendAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5113) },
			this.shadowBlendColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4897) },
			this.shadowBlendMapOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4922) },
			this.shadowBlendMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4876) },
			this.shadowBlendMapButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(5097) },
			this.lightColorOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5010) },
			this.lightColorBlendModeColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(4677) },
			this.lightColorBlendAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4612) },
			this.lightColorReplaceOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5039) },
			this.lightColorReplaceColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4633) },
			this.lightColorReplaceAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4699) },
			this.lightColorZoneColumn1 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn2 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn3 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn4 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn5 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn6 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn7 = new DataGridViewCheckBoxColumn(),
			this.lightColorZoneColumn8 = new DataGridViewCheckBoxColumn(),
			this.lightInfluenceOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4818) },
			this.transparentMtlOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4843) },
			this.transparentMtlMapOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4750) },
			this.transparentMtlMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4774) },
			this.transparentMtlMapButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(4797) },
			this.zoneAntialiasingOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7511) },
			this.zoneAntialiasingAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7521) },
			this.replaceOutlineOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7545) },
			this.replaceOutlineColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7390) },
			this.replaceOutlineAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7366) },
			this.replaceObjectOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7951) },
			this.replaceObjectColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7952) },
			this.replaceObjectAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8019) },
			this.replaceIntersectionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7991) },
			this.replaceIntersectionColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7242) },
			this.replaceIntersectionAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8044) },
			this.replaceSmoothingGroupBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7477) },
			this.replaceSmoothingGroupBoundaryColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7627) },
			this.replaceSmoothingGroupBoundaryAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7412) },
			this.replaceMtlIdBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7275) },
			this.replaceMtlIdBoundaryColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7336) },
			this.replaceMtlIdBoundaryAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8130) },
			this.replaceSelectedEdgeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7582) },
			this.replaceSelectedEdgeColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7593) },
			this.replaceSelectedEdgeAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7317) },
			this.replaceNormalAngleOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7671) },
			this.replaceNormalAngleColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7204) },
			this.replaceNormalAngleAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7168) },
			this.replaceWireframeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7433) },
			this.replaceWireframeColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7452) },
			this.replaceWireframeAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7555) },
			this.disableIntersectionColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8175) },
			this.drawHiddenLinesAsVisibleColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8075) },
			this.drawHiddenLinesOfTargetsAsVisibleColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8097) },
			this.maskHiddenLinesOfTargetsColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7748) },
			this.colStatus = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(31) },
			this.labelTextColumn = new DataGridViewTextBoxColumn(),
			this.materialOrderColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6060) },
		});

		// FillLightColor finds zone flag n (from 1) under the name of ids 4668 and 4809 around n.
		DataGridViewCheckBoxColumn[] rangeColumns = { this.lightColorZoneColumn1, this.lightColorZoneColumn2, this.lightColorZoneColumn3, this.lightColorZoneColumn4, this.lightColorZoneColumn5, this.lightColorZoneColumn6, this.lightColorZoneColumn7, this.lightColorZoneColumn8 };
		for (int i = 0; i < rangeColumns.Length; i++)
		{
			rangeColumns[i].Name = EncodedStringTable.GetString(4668) + (i + 1) + EncodedStringTable.GetString(4809);
		}

		this.lineGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.lineTreeColumn = new DefaultPage { Name = EncodedStringTable.GetString(6531), ReadOnly = true },
			this.lineSizeColumn = new LookupComboBoxColumn(),
			this.animationOnColumn = new DataGridViewCheckBoxColumn(),
			this.intervalColumn = new DataGridViewTextBoxColumn(),
			this.applyInMotionOnlyColumn = new DataGridViewCheckBoxColumn(),
			this.outputRenderElementsColumn = new DataGridViewCheckBoxColumn(),
			this.overSamplingColumn = new DataGridViewTextBoxColumn(),
			this.antialiasingColumn = new DataGridViewTextBoxColumn(),
			this.offscreenDistanceColumn = new DataGridViewTextBoxColumn(),
			this.randomSeedColumn = new DataGridViewTextBoxColumn(),
			this.multithreadColumn = new DataGridViewCheckBoxColumn(),
			this.linesetIdOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3503) },
			this.linesetIdColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3142) },
			this.visibleLineBlendModeColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(3158) },
			this.visibleLineBlendAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3308) },
			this.visibleLineColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3099) },
			this.visibleLineMapOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3198) },
			this.visibleLineMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3281) },
			this.visibleLineMapButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(3125) },
			this.visibleLineSizeColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3237) },
			this.enabledColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3270) },
			this.visibleLineSizeMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3085) },
			this.pickColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(3221) },
			this.visibleLineStretchColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3169) },
			this.visibleLineAngleColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3206) },
			this.actionColumn2 = new DataGridViewButtonColumn(),
			this.SelectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3253) },
			this.visibleOutlineIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3857) },
			this.buttonColumnA = new DataGridViewButtonColumn(),
			this.visibleOutlineOpenEdgeColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3950) },
			this.visibleOutlineGroupColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3846) },
			this.visibleObjectOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3669) },
			this.visibleObjectIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3684) },
			this.visibleObjectBrushColumn = new DataGridViewButtonColumn(),
			this.visibleObjectOpenEdgeColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3812) },
			this.visibleIntersectionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3888) },
			this.visibleIntersectionIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4041) },
			this.visibleIntersectionBrushColumn = new DataGridViewButtonColumn(),
			this.visibleEdgeSelfIntersectionColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3771) },
			this.visibleSmoothingGroupBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3981) },
			this.visibleSmoothingGroupBoundaryIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4004) },
			this.visibleSmoothingGroupBoundaryBrushColumn = new DataGridViewButtonColumn(),
			this.visibleMtlIdBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3777) },
			this.visibleMtlIdBoundaryIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2389) },
			this.visibleMtlIdBoundaryBrushColumn = new DataGridViewButtonColumn(),
			this.visibleSelectedEdgeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2306) },
			this.visibleSelectedEdgeIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2333) },
			this.visibleSelectedEdgeBrushColumn = new DataGridViewButtonColumn(),
			this.visibleNormalAngleOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3837) },
			this.visibleNormalAngleIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3735) },
			this.visibleNormalAngleBrushColumn = new DataGridViewButtonColumn(),
			this.visibleEdgeMaxColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4095) },
			this.visibleEdgeMinColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3614) },
			this.visibleWireframeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3597) },
			this.visibleWireframeIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3907) },
			this.visibleWireframeBrushColumn = new DataGridViewButtonColumn(),
			this.visibleEdgeDetectionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3628) },
			this.visibleEdgeDetectionOnSecondaryColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2498) },
			this.hiddenLineBlendModeColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(2521) },
			this.hiddenLineBlendAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2119) },
			this.hiddenLineColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2558) },
			this.hiddenLineMapOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2139) },
			this.hiddenLineMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2260) },
			this.hiddenLineMapButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(2476) },
			this.hiddenLineSizeColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2106) },
			this.hiddenLineSizeMapOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2060) },
			this.hiddenLineSizeMapAmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2164) },
			this.hiddenLineSizeMapButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(2450) },
			this.hiddenLineStretchColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2281) },
			this.hiddenLineAngleColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2081) },
			this.hiddenLineBrushButtonColumn = new DataGridViewButtonColumn(),
			this.hiddenOutlineOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2176) },
			this.hiddenOutlineIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3016) },
			this.hiddenOutlineBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenOutlineOpenEdgeColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2707) },
			this.hiddenOutlineGroupColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2741) },
			this.hiddenObjectOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2200) },
			this.hiddenObjectIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2225) },
			this.hiddenObjectBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenObjectOpenEdgeColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5426) },
			this.hiddenIntersectionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3057) },
			this.hiddenIntersectionIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2964) },
			this.hiddenIntersectionBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenEdgeSelfIntersectionColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2628) },
			this.hiddenSmoothingGroupBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2940) },
			this.hiddenSmoothingGroupBoundaryIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2845) },
			this.hiddenSmoothingGroupBoundaryBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenMtlIdBoundaryOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2592) },
			this.hiddenMtlIdBoundaryIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5579) },
			this.hiddenMtlIdBoundaryBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenSelectedEdgeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5450) },
			this.hiddenSelectedEdgeIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5487) },
			this.hiddenSelectedEdgeBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenNormalAngleOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5406) },
			this.hiddenNormalAngleIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2789) },
			this.hiddenNormalAngleBrushColumn = new DataGridViewButtonColumn(),
			this.hiddenEdgeMaxColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2916) },
			this.hiddenEdgeMinColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2765) },
			this.hiddenWireframeOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2656) },
			this.hiddenWireframeIndividualColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2683) },
			this.hiddenWireframeBrushColumn = new DataGridViewButtonColumn(),
			this.SelectColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5506) },
			this.NameColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5345) },
			this.FormulaColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5532) },
			this.visibleSizeReductionRenderObjectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5185) },
			this.AmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5160) },
			this.visibleAlphaReductionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5209) },
			this.visibleAlphaReductionStartColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5312) },
			this.visibleAlphaReductionEndColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5149) },
			this.visibleAlphaReductionRenderObjectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5232) },
			this.visibleAlphaReductionObjectColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5546) },
			this.hiddenSizeReductionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5373) },
			this.hiddenSizeReductionStartColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5941) },
			this.hiddenSizeReductionEndColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6036) },
			this.hiddenSizeReductionRenderObjectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(6014) },
			this.hiddenSizeReductionObjectColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6130) },
			this.hiddenAlphaReductionOnColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5298) },
			this.hiddenAlphaReductionStartColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5971) },
			this.hiddenAlphaReductionEndColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5904) },
			this.hiddenAlphaReductionRenderObjectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(6091) },
			this.hiddenAlphaReductionObjectColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5265) },
			this.linesetLabelColorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6633), Tag = ConstantProvider.GetInt(31) },
			this.linesetCommentColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6149) },
			this.textColumnB = new DataGridViewTextBoxColumn(),
			this.textColumnC = new DataGridViewTextBoxColumn(),
			this.lineOrderColumn = new DataGridViewTextBoxColumn(),
		});

		this.contentPanel.Controls.AddRange(new Control[] { this.gridView, this.lineGrid });
		// Docked in reverse order: footer, tool bar, tab strip, then the grids fill the rest.
		this.Controls.AddRange(new Control[] { this.contentPanel, this.TabHost, this.toolPanel, this.footerPanel });
		this.Size = new Size(800, 600);
		((ISupportInitialize)this.gridView).EndInit();
		((ISupportInitialize)this.lineGrid).EndInit();
		this.toolPanel.ResumeLayout(false);
		this.toolPanel.PerformLayout();
		this.contentPanel.ResumeLayout(false);
		this.footerPanel.ResumeLayout(false);
		this.footerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
