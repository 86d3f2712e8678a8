/*
 * Sets up the grid control for the screen's DPI and fills the lookup tables behind its dropdown
 * columns. ApplyDpiScaling2 scales two button icons by the DPI ratio through ResizeImage, then
 * calls the rest of the setup in a fixed order: it fills the lookup tables, builds column groups,
 * tabs and grid columns, and attaches the Document handler last. Each lookup table pairs a display
 * text with its position as a string ("0", "1", ...), and that string becomes the cell value.
 * BuildColumnMap keys a display string by column index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

public sealed partial class GradationGrid: UserControl
{
	/// <summary>
	/// Draws the whole source image stretched into a new width by height bitmap, which the caller
	/// then owns; for example a 16x16 icon at 144 DPI arrives as 24x24.
	/// </summary>
	public static Bitmap ResizeImage( Image image, int width, int height )
	{
		Rectangle destRect = new Rectangle( 0, 0, width, height );

		Bitmap result = new Bitmap( width, height );
		// The source's resolution is copied so the result reports the same DPI as the original
		// image. Mono's ImageList hands out copies without one (0 DPI), which SetResolution refuses.
		if( image.HorizontalResolution > 0 )
			result.SetResolution( image.HorizontalResolution, image.VerticalResolution );

		using( Graphics graphics = Graphics.FromImage( result ) )
		{
			// SourceCopy writes source pixels, alpha included, straight over the empty bitmap
			// instead of blending them onto it.
			graphics.CompositingMode = CompositingMode.SourceCopy;
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

			using( ImageAttributes attributes = new ImageAttributes() )
			{
				// Mirroring the image at its edges gives the bicubic filter real pixels to sample
				// past the border, so the resized edges get no faint fringe.
				attributes.SetWrapMode( WrapMode.TileFlipXY );

				graphics.DrawImage( image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes );
			}
		}

		return result;
	}

	private void ApplyDpiScaling2()
	{
		gridView.AutoSize = false;

		float scaleX = 1.0F;
		float scaleY = 1.0F;

		// A Graphics for the null window handle reads the screen's DPI, and 96 DPI counts as scale
		// 1; at 120 DPI both factors are 1.25.
		using( Graphics graphics = Graphics.FromHwnd( IntPtr.Zero ) )
		{
			scaleX = graphics.DpiX / 96.0F;
			scaleY = graphics.DpiY / 96.0F;
		}

		primaryButton.UseVisualStyleBackColor = false;

		primaryButton.FlatStyle = FlatStyle.Flat;
		primaryButton.FlatAppearance.BorderSize = 0;

		// With alpha 0 the border colour is fully transparent, whatever the RGB parts are.
		primaryButton.FlatAppearance.BorderColor = Color.FromArgb( 0, ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ) );
		// The cast truncates, so a 16 pixel icon at scale 1.25 becomes 20 pixels and at 1.3
		// becomes 20 as well.
		primaryButton.Image = GradationGrid.ResizeImage(iconList.Images[ 0 ], (int)( iconList.Images[ 0 ].Width * scaleX ), (int)( iconList.Images[ 0 ].Height * scaleY ));

		primaryButton.Tag = 0;
		ApplyButton.UseVisualStyleBackColor = false;

		ApplyButton.FlatStyle = FlatStyle.Flat;
		ApplyButton.FlatAppearance.BorderSize = 0;

		ApplyButton.FlatAppearance.BorderColor = Color.FromArgb( 0, ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ) );
		ApplyButton.Image = GradationGrid.ResizeImage(iconList.Images[ 1 ], (int)( iconList.Images[ 1 ].Width * scaleX ), (int)( iconList.Images[ 1 ].Height * scaleY ));

		// This Tag holds the scaled image itself, while primaryButton's Tag holds 0.
		ApplyButton.Tag = ApplyButton.Image;
		statusLabel.ImageIndex = ConstantProvider.GetInt( 31 );

		statusLabel.Refresh();
		RefreshColorSelection();

		// This runs before the SelectionChangeCommitted handler is attached below; that event is
		// raised only by user changes anyway, so setting the index in code does not call
		// ApplyRowFilters.
		Document.SelectedIndex = 0;
		// The four lookup tables are filled here, before the grid columns are configured.
		WireEvents();

		InitializeColumnGroups();
		BuildTabGroups();

		ConfigureGridColumns();
		ShowTabGroup( 0 );

		// ComboBoxStyle value 2 is DropDownList, so the user can only pick listed entries and
		// cannot type.
		columnIndexSource.DropDownStyle = (ComboBoxStyle)2;
		// The handler is detached before the index is set and attached after, so setting it raises
		// no OnModeChanged.
		columnIndexSource.SelectedIndexChanged -= new EventHandler( OnModeChanged );

		columnIndexSource.SelectedIndex = 0;
		columnIndexSource.SelectedIndexChanged += new EventHandler( OnModeChanged );

		// isReady is set when the host application is not supported, and the locked tab is only
		// selected then.
		isReady = !sheet.HostAppInfo.IsHostAppSupported();
		if( isReady )
		{
			// Only in that case is viewportTab's text drawn in black.
			viewportTab.ForeColor = Color.Black;
		}

		SetPagingEnabled(false);

		// The handler is attached only after every initial value above is set.
		Document.SelectionChangeCommitted += new EventHandler( ApplyRowFilters );
		UpdateLineSelectionCounts();
		UpdateMaterialSelectionCount();
		ApplyLocalizedTexts();
	}

	/// <summary>
	/// Only forwards to RefreshColorSelection.
	/// </summary>
	private void RefreshView()
	{
		RefreshColorSelection();
	}

	private void BuildColumnMap()
	{
		// Every column after colKey and colStatus adds rowOffset to its index, while those two do
		// not; the key for colStatus is also used for linesetLabelColorColumn.
		columnIndexMap.Add(colKey.Index, EncodedStringTable.GetString( 453 ));
		columnIndexMap.Add(colStatus.Index, EncodedStringTable.GetString( 394 ));
		// With rowOffset 2, a column at index 5 is stored under key 7.
		columnIndexMap.Add(lightColorReplaceColorColumn.Index + rowOffset, EncodedStringTable.GetString( 221 ));
		columnIndexMap.Add(replaceIntersectionColorColumn.Index + rowOffset, EncodedStringTable.GetString( 423 ));
		columnIndexMap.Add(replaceMtlIdBoundaryColorColumn.Index + rowOffset, EncodedStringTable.GetString( 81 ));
		columnIndexMap.Add(replaceNormalAngleColorColumn.Index + rowOffset, EncodedStringTable.GetString( 56 ));
		columnIndexMap.Add(replaceObjectColorColumn.Index + rowOffset, EncodedStringTable.GetString( 501 ));
		columnIndexMap.Add(replaceOutlineColorColumn.Index + rowOffset, EncodedStringTable.GetString( 445 ));
		columnIndexMap.Add(replaceSelectedEdgeColorColumn.Index + rowOffset, EncodedStringTable.GetString( 119 ));
		columnIndexMap.Add(replaceSmoothingGroupBoundaryColorColumn.Index + rowOffset, EncodedStringTable.GetString( 12 ));
		columnIndexMap.Add(replaceWireframeColorColumn.Index + rowOffset, EncodedStringTable.GetString( 478 ));
		columnIndexMap.Add(shadowBlendColorColumn.Index + rowOffset, EncodedStringTable.GetString( 33 ));
		columnIndexMap.Add(linesetLabelColorColumn.Index + rowOffset, EncodedStringTable.GetString( 394 ));
	}

	private void WireEvents()
	{
		// Each of the four calls builds its own DataTable, and the bound columns then read from
		// that table.
		FillGridRows();
		FillSummaryRows();
		FillDetailRows();
		FillTotalRows();
	}

	private void FillGridRows()
	{
		// One table is shared by every blend mode column below, so they all show the same list and
		// the same values.
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 243 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 254 ), typeof( string ) ) );

		List< string > items = new List< string >();

		// The count comes from ConstantProvider, and each text is looked up under a key made of a
		// fixed prefix and the loop number, such as the prefix followed by "0".
		for( int i = 0; i < ConstantProvider.GetInt( 6 ); i++ )
		{
			items.Add( ResourceLookup.GetText( string.Concat(EncodedStringTable.GetString( 248 ), i.ToString()) ) );
		}

		int index = 0;

		foreach( string item in items )
		{
			// The postfix increment gives the first item the value "0", the second "1", and so on.
			table.Rows.Add( new object[] { item, index++.ToString() } );
		}

		highlightBlendModeColumn.DataSource = table;
		highlightBlendModeColumn.DisplayMember = EncodedStringTable.GetString( 243 );
		highlightBlendModeColumn.ValueMember = EncodedStringTable.GetString( 254 );

		// dropdownColumns needs at least rowCount2 entries, or indexing it fails here.
		for( int j = 0; j < rowCount2; j++ )
		{
			// The display column shows the localized text, and the value column gives the cell its
			// index string.
			dropdownColumns[ j ].DataSource = table;
			dropdownColumns[ j ].DisplayMember = EncodedStringTable.GetString( 243 );
			dropdownColumns[ j ].ValueMember = EncodedStringTable.GetString( 254 );
		}

		shadowBlendModeColumn.DataSource = table;
		shadowBlendModeColumn.DisplayMember = EncodedStringTable.GetString( 243 );
		shadowBlendModeColumn.ValueMember = EncodedStringTable.GetString( 254 );

		visibleLineBlendModeColumn.DataSource = table;
		visibleLineBlendModeColumn.DisplayMember = EncodedStringTable.GetString( 243 );
		visibleLineBlendModeColumn.ValueMember = EncodedStringTable.GetString( 254 );

		hiddenLineBlendModeColumn.DataSource = table;
		hiddenLineBlendModeColumn.DisplayMember = EncodedStringTable.GetString( 243 );
		hiddenLineBlendModeColumn.ValueMember = EncodedStringTable.GetString( 254 );

		lightColorBlendModeColumn.DataSource = table;
		lightColorBlendModeColumn.DisplayMember = EncodedStringTable.GetString( 243 );
		lightColorBlendModeColumn.ValueMember = EncodedStringTable.GetString( 254 );
	}

	/// <summary>
	/// Two localized choices, with indices 0 and 1, are bound to lineSizeColumn.
	/// </summary>
	private void FillSummaryRows()
	{
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 136 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 142 ), typeof( string ) ) );

		List< string > items = new List< string >();
		items.Add( ResourceLookup.GetText( EncodedStringTable.GetString( 147 ) ) );
		items.Add( ResourceLookup.GetText( EncodedStringTable.GetString( 165 ) ) );

		int index = 0;

		foreach( string item in items )
		{
			// The value strings become "0" and "1" in list order.
			table.Rows.Add( new object[] { item, index++.ToString() } );
		}

		lineSizeColumn.DataSource = table;
		lineSizeColumn.DisplayMember = EncodedStringTable.GetString( 136 );
		lineSizeColumn.ValueMember = EncodedStringTable.GetString( 142 );
	}

	private void FillDetailRows()
	{
		// Builds a two-row table of the same shape as the others, with values "0" and "1". Its two
		// texts are taken from EncodedStringTable directly, not passed through ResourceLookup.
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 177 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 183 ), typeof( string ) ) );

		List< string > items = new List< string >();
		items.Add( EncodedStringTable.GetString( 188 ) );
		items.Add( EncodedStringTable.GetString( 844 ) );

		int index = 0;

		foreach( string item in items )
		{
			table.Rows.Add( new object[] { item, index++.ToString() } );
		}
	}

	/// <summary>
	/// Two localized choices, with indices 0 and 1, are bound to viewportShadingColumn.
	/// </summary>
	private void FillTotalRows()
	{
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 850 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 861 ), typeof( string ) ) );

		List< string > items = new List< string >();
		items.Add( ResourceLookup.GetText( EncodedStringTable.GetString( 871 ) ) );
		items.Add( ResourceLookup.GetText( EncodedStringTable.GetString( 873 ) ) );

		int index = 0;

		foreach( string item in items )
		{
			// As in the other tables, the position in the list decides each row's value string.
			table.Rows.Add( new object[] { item, index++.ToString() } );
		}

		viewportShadingColumn.DataSource = table;
		viewportShadingColumn.DisplayMember = EncodedStringTable.GetString( 850 );
		viewportShadingColumn.ValueMember = EncodedStringTable.GetString( 861 );
	}
}
