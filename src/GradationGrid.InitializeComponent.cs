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
		using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
		{
			horizontalScale = graphics.DpiX / 96f;
			scaleFactor = graphics.DpiY / 96f;
		}
		arrowWidth = 9;
		arrowHeight = 5;
		baseSize = new Size(8, 8);
		defaultZoom = 1;
		downScrollDelta = 1;
		// Each individual-brush check is followed by its brush button; PaintCells draws one header
		// over the pair.
		sixteenthSectionColumns = new List<DataGridViewColumn> { ApproveColumn, FlagColumn, StarColumn, PrintColumn, LockColumn, CommentColumn, ResolveColumn, DueDateColumn };
	}

	/// <summary>
	/// Keeps the scene context and the gradation dialog, sets up texts, combo tables and column
	/// groups (ApplyDpiScaling2), shows the first tab group and loads the rows.
	/// </summary>
	public void Initialize(IApplicationContext context, IGradationBarDialog dialog)
	{
		sheet = context;
		activeEditor = dialog;
		sheet.ColorPicker.UpdateFunc = HandleMouseDown;
		sheet.ColorPicker.ConfirmFunc = HandleEditToggle;
		sheet.ColorPicker.CancelFunc = HandleSelectionChanged;
		InitSettingsPath();
		BuildColumnMap();
		ApplyDpiScaling2();
		RebuildGrid();
	}

	protected override void Dispose(bool disposing)
	{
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
		this.secondaryGrid = new GridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowDrop = true, Visible = false };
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
		((ISupportInitialize)this.secondaryGrid).BeginInit();
		this.SuspendLayout();

		// The partial files' handlers (which fits which event: h10's table). ColumnAdded comes first,
		// so it sees every column.
		foreach (GridView grid in new[] { this.gridView, this.secondaryGrid })
		{
			grid.ColumnAdded += this.OnColumnHeaderClick;
			// Columns sort only through SortByColumn, which a header click starts.
			grid.ColumnAdded += (sender, e) => e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
			grid.ColumnHeaderMouseClick += (sender, e) => { if (e.Button == MouseButtons.Left) this.OnSortRequested((GridView)sender, e.ColumnIndex, false); };
			grid.CellClick += this.HandleCellClick;
			grid.CellContentClick += this.HandleCellMouseUp;
			grid.CellMouseDown += this.HandleCellMouseDown;
			grid.CellMouseEnter += this.TrackHoveredCell;
			grid.CellMouseLeave += this.ClearHoveredCell;
			grid.CellPainting += this.PaintSwatchCell;
			grid.CellEnter += this.HandleCellEnterReleaseEditor;
			grid.CurrentCellChanged += this.HandleSelectionChanged;
			grid.EditingControlShowing += this.OnEditingControlShowing;
			grid.Scroll += this.OnGridScrolled;
			grid.MouseClick += this.HandleCellClick;
			grid.MouseDown += this.SelectCellsOnMouseDown;
			grid.MouseUp += this.SelectCellsOnMouseUp;
			grid.SortCompare += this.fcm;
			grid.KeyDown += this.OnGridKeyDown;
		}
		this.gridView.SelectionChanged += this.HandleSelectionChanged2;
		this.gridView.ColumnWidthChanged += this.OnColumnWidthChanged;
		this.gridView.Resize += this.OnGridResized;
		// A value change is one undo step. HandleCellValueChanged comes first: it turns a typed entry
		// into the values of the selected rows' cells (or restores the cell), which the appliers store.
		DataGridViewCellEventHandler begin = (sender, e) => this.GetUndoManager().Begin(), accept = (sender, e) => this.GetUndoManager().Accept(this.Names[0]);
		foreach (DataGridViewCellEventHandler handler in new DataGridViewCellEventHandler[] { begin, this.HandleCellValueChanged, this.GridCellValueChanged, this.ZoneGridCellValueChanged, this.HandleSelectCellClick, this.HandleNameCellClick, this.HandleEditCellClick, this.HandleVisibilityCellClick, this.HandleShadingCellClick, this.HandleButtonCellClick, this.HandleFirstCellClick, this.HandleSecondCellClick, this.HandleThirdCellClick, this.HandleFourthCellClick, this.HandleFifthCellClick, this.HandleFirstColumnClick, this.PropagateCellValue, this.ApplyColumnUpdates, accept })
		{
			this.gridView.CellValueChanged += handler;
		}
		foreach (DataGridViewCellEventHandler handler in new DataGridViewCellEventHandler[] { begin, this.HandleCellValueChanged, this.ApplyCellChange, this.ApplyToggleChange, this.HandleCellContentClick2, this.OnCellContentClick, this.HandleCellContentClick3, this.HandleCellContentClick4, this.ApplyPrimaryColumnEdit, this.ApplySecondaryColumnEdit, accept })
		{
			this.secondaryGrid.CellValueChanged += handler;
		}
		this.secondaryGrid.SelectionChanged += this.HandleCellClick;
		this.secondaryGrid.Paint += this.PaintCells;
		this.secondaryGrid.DragEnter += this.OnDragLeave;
		this.secondaryGrid.DragLeave += this.OnDragEnd;
		this.secondaryGrid.DragOver += this.OnDragOver;
		this.secondaryGrid.DragDrop += this.OnContextMenuAction;
		this.secondaryGrid.MouseUp += this.ResetDragRow;
		this.secondaryGrid.Sorted += this.SecondaryGrid_Sorted;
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
			new[] { this.styleTab = new TabPage(), this.fillTab = new TabPage(), this.alignTab = new TabPage(), this.numberTab = new TabPage(), this.protectTab = new TabPage(), this.GridTab = new TabPage(), this.ChartTab = new TabPage(), this.conditionTab = new TabPage(), this.lockedTab = new TabPage() },
			new[] { this.chartTabA = new TabPage(), this.chartTabB = new TabPage(), this.chartTabC = new TabPage(), this.chartTabG = new TabPage(), this.chartTabF = new TabPage(), this.chartTabD = new TabPage(), this.chartTabE = new TabPage() },
			new[] { this.viewTabA = new TabPage(), this.viewTabB = new TabPage() },
			new[] { this.dataTabA = new TabPage(), this.dataTabB = new TabPage(), this.dataTabC = new TabPage(), this.dataTabD = new TabPage(), this.dataTabI = new TabPage(), this.dataTabE = new TabPage(), this.dataTabF = new TabPage(), this.dataTabG = new TabPage(), this.dataTabH = new TabPage() },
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
		// primaryButton opens the gradation editor on the selected materials (OpenCurrentItem_Click,
		// a leftover of GG.27, repeats the tree icon's second click).
		this.primaryButton.Click += (sender, e) => { this.activeEditor.ShowModeless(); this.ReleaseEditor(); };
		this.ApplyButton.Click += this.ToggleButtonClick;
		this.PrevButton.Paint += this.PaintScrollLeftButton;
		this.NextButton.Paint += this.PaintScrollRightButton;
		this.PrevButton.Click += this.ScrollLeft;
		this.NextButton.Click += this.ScrollRight;
		this.toolPanel.Controls.AddRange(new Control[] { this.rowCountLabel, this.columnIndexSource, this.columnLabel, this.Document, this.nameLabel, this.FilterBox, this.primaryButton, this.ApplyButton, this.StatusLabel, this.PrevButton, this.NextButton });

		this.PositionLabel = new Label { AutoSize = true, Location = new Point(4, 4) };
		this.SelectionLabel = new Label { AutoSize = true, Location = new Point(100, 4) };
		this.PageLabel = new Label { AutoSize = true, Location = new Point(196, 4) };
		this.RowsLabel = new Label { AutoSize = true, Location = new Point(292, 4) };
		this.TotalLabel = new Label { AutoSize = true, Location = new Point(388, 4) };
		this.statusLabel = new Label { AutoSize = true, Location = new Point(484, 4) };
		this.statusLabel2 = new Label { AutoSize = true, Location = new Point(580, 4), Visible = false };
		this.footerPanel.Controls.AddRange(new Control[] { this.PositionLabel, this.SelectionLabel, this.PageLabel, this.RowsLabel, this.TotalLabel, this.statusLabel, this.statusLabel2 });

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
			this.fallbackColumn = new DefaultPage { Name = EncodedStringTable.GetString(6471), ReadOnly = true },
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
		this.textColumnsFourth = new DataGridViewTextBoxColumn[rowCount2];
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
				this.textColumnsFourth[i] = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(3) },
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
			this.ShadingColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(4135) },
			this.ShadingTypeColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4137) },
			this.gradationOffsetMapOnColumn = new DataGridViewCheckBoxColumn(),
			this.gradationOffsetMapAmountColumn = new DataGridViewTextBoxColumn(),
			this.gradationOffsetMapColumn = new DataGridViewButtonColumn(),
			this.outputOffsetColumn = new DataGridViewTextBoxColumn(),
			this.enabledColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4270) },
			this.textColumnD = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4934) },
			this.ColumnSecondText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4952) },
			this.hiddenColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4976) },
			this.blendModeColumn3 = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(5087) },
			this.ColumnThirdText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5113) },
			this.ColumnFourthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4897) },
			this.ColumnFlagCheck = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4922) },
			this.ColumnFifthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4876) },
			this.ColumnActionButton = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(5097) },
			this.boldColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5010) },
			this.secondBlendModeColumn = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(4677) },
			this.ColumnSixthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4612) },
			this.italicColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5039) },
			this.ColumnSeventhText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4633) },
			this.ColumnEighthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4699) },
			this.firstRangeColumn = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn1 = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn2 = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn3 = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn4 = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn5 = new DataGridViewCheckBoxColumn(),
			this.middleRangeColumn6 = new DataGridViewCheckBoxColumn(),
			this.lastRangeColumn = new DataGridViewCheckBoxColumn(),
			this.wrapColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4818) },
			this.indentColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4843) },
			this.marginColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4750) },
			this.ColumnNinthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4774) },
			this.ColumnOptionButton = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(4797) },
			this.CheckColumnOne = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7511) },
			this.ColumnTenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7521) },
			this.CheckColumnTwo = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7545) },
			this.ColumnEleventhText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7390) },
			this.ColumnTwelfthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7366) },
			this.CheckColumnThree = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7951) },
			this.ColumnThirteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7952) },
			this.ColumnFourteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8019) },
			this.CheckColumnFour = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7991) },
			this.ColumnFifteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7242) },
			this.ColumnSixteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8044) },
			this.CheckColumnFive = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7477) },
			this.ColumnSeventeenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7627) },
			this.ColumnEighteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7412) },
			this.CheckColumnSix = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7275) },
			this.ColumnNineteenthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7336) },
			this.ColumnTwentiethText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(8130) },
			this.CheckColumnSeven = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7582) },
			this.ColumnTwentyFirstText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7593) },
			this.ColumnTwentySecondText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7317) },
			this.CheckColumnEight = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7671) },
			this.ColumnTwentyThirdText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7204) },
			this.ColumnTwentyFourthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7168) },
			this.CheckColumnNine = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7433) },
			this.ColumnTwentyFifthText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7452) },
			this.ColumnLastText = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(7555) },
			this.ApprovedColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8175) },
			this.HiddenColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8075) },
			this.ColorColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(8097) },
			this.ReadOnlyColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(7748) },
			this.colStatus = new DataGridViewTextBoxColumn { Tag = ConstantProvider.GetInt(31) },
			this.labelTextColumn = new DataGridViewTextBoxColumn(),
			this.commentTextColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6060) },
		});

		// FillPriceRows finds zone flag n (from 1) under the name of ids 4668 and 4809 around n.
		DataGridViewCheckBoxColumn[] rangeColumns = { this.firstRangeColumn, this.middleRangeColumn1, this.middleRangeColumn2, this.middleRangeColumn3, this.middleRangeColumn4, this.middleRangeColumn5, this.middleRangeColumn6, this.lastRangeColumn };
		for (int i = 0; i < rangeColumns.Length; i++)
		{
			rangeColumns[i].Name = EncodedStringTable.GetString(4668) + (i + 1) + EncodedStringTable.GetString(4809);
		}

		this.secondaryGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.columnSource = new DefaultPage { Name = EncodedStringTable.GetString(6531), ReadOnly = true },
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
			this.VisibleColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3503) },
			this.ExportColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3142) },
			this.cellKeyProvider = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(3158) },
			this.nameColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3308) },
			this.gradientColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3099) },
			this.visibleColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3198) },
			this.stringColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3281) },
			this.actionColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(3125) },
			this.tagColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3237) },
			this.enabledColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3270) },
			this.fontColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3085) },
			this.pickColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(3221) },
			this.labelColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3169) },
			this.captionColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3206) },
			this.actionColumn2 = new DataGridViewButtonColumn(),
			this.SelectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3253) },
			this.ApproveColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3857) },
			this.buttonColumnA = new DataGridViewButtonColumn(),
			this.RejectColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3950) },
			this.HoldColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3846) },
			this.ArchiveColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3669) },
			this.FlagColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3684) },
			this.buttonColumnB = new DataGridViewButtonColumn(),
			this.PinColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3812) },
			this.MuteColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3888) },
			this.StarColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4041) },
			this.buttonColumnC = new DataGridViewButtonColumn(),
			this.ShareColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3771) },
			this.ExportColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3981) },
			this.PrintColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(4004) },
			this.buttonColumnD = new DataGridViewButtonColumn(),
			this.NotifyColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3777) },
			this.LockColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2389) },
			this.buttonColumnE = new DataGridViewButtonColumn(),
			this.TagColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2306) },
			this.CommentColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2333) },
			this.buttonColumnF = new DataGridViewButtonColumn(),
			this.checkColumnA = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3837) },
			this.ResolveColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3735) },
			this.buttonColumnG = new DataGridViewButtonColumn(),
			this.TitleColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(4095) },
			this.NameColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(3614) },
			this.OwnerColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3597) },
			this.DueDateColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3907) },
			this.buttonColumnH = new DataGridViewButtonColumn(),
			this.NoteColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3628) },
			this.DetailsColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2498) },
			this.actionColumn3 = new LookupComboBoxColumn { Name = EncodedStringTable.GetString(2521) },
			this.blendModeColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2119) },
			this.colorColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2558) },
			this.visibleColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2139) },
			this.opacityColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2260) },
			this.applyButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(2476) },
			this.nameColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2106) },
			this.lockedColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2060) },
			this.textColumnA = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2164) },
			this.resetButtonColumn = new DataGridViewButtonColumn { Name = EncodedStringTable.GetString(2450) },
			this.captionColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2281) },
			this.tooltipColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2081) },
			this.deleteColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckA = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2176) },
			this.ColumnCheckB = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3016) },
			this.detailButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckD = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2707) },
			this.ColumnCheckE = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2741) },
			this.checkColumnB = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2200) },
			this.ColumnCheckG = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2225) },
			this.flagButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckI = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5426) },
			this.ColumnCheckJ = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(3057) },
			this.ColumnCheckK = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2964) },
			this.enableButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckM = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2628) },
			this.ColumnCheckN = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2940) },
			this.ColumnCheckO = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2845) },
			this.reviewButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckQ = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2592) },
			this.ColumnCheckR = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5579) },
			this.exportButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckT = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5450) },
			this.ColumnCheckU = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5487) },
			this.archiveButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnCheckW = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5406) },
			this.ColumnCheckX = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2789) },
			this.publishButtonColumn = new DataGridViewButtonColumn(),
			this.ColumnTextZ = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2916) },
			this.ColumnTextPa = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(2765) },
			this.ColumnCheckPb = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2656) },
			this.ColumnCheckPc = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(2683) },
			this.deleteButtonColumn = new DataGridViewButtonColumn(),
			this.SelectColumn2 = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5506) },
			this.NameColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5345) },
			this.FormulaColumn2 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5532) },
			this.ApprovedColumn = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5185) },
			this.AmountColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5160) },
			this.SelectColumnAlt = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5209) },
			this.LabelColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5312) },
			this.QuantityColumnAlt = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5149) },
			this.ApprovedColumnAlt = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5232) },
			this.AmountColumnAlt = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5546) },
			this.SelectColumnB = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5373) },
			this.NameColumnB = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5941) },
			this.QuantityColumnB = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6036) },
			this.ApprovedColumnB = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(6014) },
			this.AmountColumnB = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6130) },
			this.SelectColumnC = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(5298) },
			this.CodeColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5971) },
			this.NameColumn3 = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5904) },
			this.ApprovedColumnC = new DataGridViewCheckBoxColumn { Name = EncodedStringTable.GetString(6091) },
			this.AmountColumnC = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(5265) },
			this.colName = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6633), Tag = ConstantProvider.GetInt(31) },
			this.codeColumn = new DataGridViewTextBoxColumn { Name = EncodedStringTable.GetString(6149) },
			this.textColumnB = new DataGridViewTextBoxColumn(),
			this.textColumnC = new DataGridViewTextBoxColumn(),
			this.ascendingColumn = new DataGridViewTextBoxColumn(),
		});

		this.contentPanel.Controls.AddRange(new Control[] { this.gridView, this.secondaryGrid });
		// Docked in reverse order: footer, tool bar, tab strip, then the grids fill the rest.
		this.Controls.AddRange(new Control[] { this.contentPanel, this.TabHost, this.toolPanel, this.footerPanel });
		this.Size = new Size(800, 600);
		((ISupportInitialize)this.gridView).EndInit();
		((ISupportInitialize)this.secondaryGrid).EndInit();
		this.toolPanel.ResumeLayout(false);
		this.toolPanel.PerformLayout();
		this.contentPanel.ResumeLayout(false);
		this.footerPanel.ResumeLayout(false);
		this.footerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
