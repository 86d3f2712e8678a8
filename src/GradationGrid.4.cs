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
	/// Returns a new bitmap of the given size with the whole source drawn stretched into it; the
	/// caller owns and must dispose the result.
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
			// SourceCopy overwrites destination pixels, alpha included, instead of blending them
			// onto the new bitmap's transparent background.
			graphics.CompositingMode = CompositingMode.SourceCopy;
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

			using( ImageAttributes attributes = new ImageAttributes() )
			{
				// TileFlipXY mirrors the source at its edges, so bicubic sampling near the border
				// does not pull in transparent pixels and leave a faint halo.
				attributes.SetWrapMode( WrapMode.TileFlipXY );

				graphics.DrawImage( image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes );
			}
		}

		return result;
	}

	private void ApplyDpiScaling2()
	{
		ControlSizeSetter.lau( gridView, false );

		float scaleX = 1.0F;
		float scaleY = 1.0F;

		// A Graphics built from a zero window handle reads the desktop's DPI, not this control's,
		// and is disposed once both factors are read.
		using( Graphics graphics = Graphics.FromHwnd( IntPtr.Zero ) )
		{
			// The ratio is measured against 96 DPI, so at 96 DPI both factors stay 1.0 and icons
			// keep their size.
			scaleX = graphics.DpiX / 96.0F;
			scaleY = graphics.DpiY / 96.0F;
		}

		ControlEnabler.gdh( primaryButton, false );

		ButtonStyleSetter.knc( primaryButton, FlatStyle.Flat );
		ButtonPaddingSetter.law( ButtonHandleProvider.kmy( primaryButton ), 0 );

		ButtonImageSetter.kna( ButtonHandleProvider.kmy( primaryButton ), Color.FromArgb( 0, ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ) ) );
		// Each icon is scaled by the screen-DPI ratio, so at 144 DPI a 16x16 icon becomes 24x24;
		// the int cast truncates, so 120 DPI turns 16 into 20 but 15 into 18.
		primaryButton.Image = RectangleFactory.kdu( iconList.Images[ 0 ], (int)( iconList.Images[ 0 ].Width * scaleX ), (int)( iconList.Images[ 0 ].Height * scaleY ) );

		ButtonTextSetter.lba( primaryButton, 0 );
		ControlEnabler.gdh( ApplyButton, false );

		ButtonStyleSetter.knc( ApplyButton, FlatStyle.Flat );
		ButtonPaddingSetter.law( ButtonHandleProvider.kmy( ApplyButton ), 0 );

		ButtonImageSetter.kna( ButtonHandleProvider.kmy( ApplyButton ), Color.FromArgb( 0, ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ), ConstantProvider.GetInt( 32 ) ) );
		ApplyButton.Image = RectangleFactory.kdu( iconList.Images[ 1 ], (int)( iconList.Images[ 1 ].Width * scaleX ), (int)( iconList.Images[ 1 ].Height * scaleY ) );

		ButtonTextSetter.lba( ApplyButton, ButtonTextReader.lbc( ApplyButton ) );
		LabelTextSetter.lbe( statusLabel, ConstantProvider.GetInt( 31 ) );

		LabelRefresher.lbg( statusLabel );
		RefreshColorSelection();

		ControlBinder.lbk( Document, 0 );
		WireEvents();

		InitializeColumnGroups();
		BuildTabGroups();

		ConfigureGridColumns();
		ShowTabGroup( 0 );

		ControlWidthSetter.lbw( columnIndexSource, 2 );
		// The handler is detached before the index is set and attached after, so setting it raises
		// no OnModeChanged.
		ItemsHandlerSetter.lby( columnIndexSource, new EventHandler( OnModeChanged ) );

		ControlBinder.lbk( columnIndexSource, 0 );
		EventAttacher.lca( columnIndexSource, new EventHandler( OnModeChanged ) );

		// isReady is the negation of the check on the sheet's value, and the locked tab is only
		// selected when it is true.
		isReady = !ReportValueChecker.lce( ReportValueProvider.lcc( sheet ) );
		if( isReady )
		{
			TabPageSelector.gcz( viewportTab, EmptyTableFactory.jjm() );
		}

		ControlStateSetter.lcg( this, false );

		ItemsBinder.lci( Document, new EventHandler( ApplyRowFilters ) );
		FooterWriter.lck( this );
		ColumnSizeWriter.lcm( this );
		ApplyLocalizedTexts();
	}

	private void RefreshView()
	{
		RefreshColorSelection();
	}

	private void BuildColumnMap()
	{
		// Columns from line 115 on add rowOffset to their handle, while colKey and colStatus do
		// not; the key for colStatus is also used for linesetLabelColorColumn.
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( colKey ), EncodedStringTable.GetString( 453 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( colStatus ), EncodedStringTable.GetString( 394 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( lightColorReplaceColorColumn ) + rowOffset, EncodedStringTable.GetString( 221 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceIntersectionColorColumn ) + rowOffset, EncodedStringTable.GetString( 423 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceMtlIdBoundaryColorColumn ) + rowOffset, EncodedStringTable.GetString( 81 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceNormalAngleColorColumn ) + rowOffset, EncodedStringTable.GetString( 56 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceObjectColorColumn ) + rowOffset, EncodedStringTable.GetString( 501 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceOutlineColorColumn ) + rowOffset, EncodedStringTable.GetString( 445 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceSelectedEdgeColorColumn ) + rowOffset, EncodedStringTable.GetString( 119 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceSmoothingGroupBoundaryColorColumn ) + rowOffset, EncodedStringTable.GetString( 12 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( replaceWireframeColorColumn ) + rowOffset, EncodedStringTable.GetString( 478 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( shadowBlendColorColumn ) + rowOffset, EncodedStringTable.GetString( 33 ) );
		DictionaryWriter.lcq( columnIndexMap, ColumnHandleProvider.jsy( linesetLabelColorColumn ) + rowOffset, EncodedStringTable.GetString( 394 ) );
	}

	private void WireEvents()
	{
		FillGridRows();
		FillSummaryRows();
		FillDetailRows();
		FillTotalRows();
	}

	private void FillGridRows()
	{
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 243 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 254 ), typeof( string ) ) );

		List< string > items = new List< string >();

		// One localized choice is built per index from 0 up to the returned count, so each row's
		// index matches its position in the list.
		for( int i = 0; i < ConstantProvider.GetInt( 6 ); i++ )
		{
			items.Add( ResourceLookup.GetText( KeyLookup.gbh( EncodedStringTable.GetString( 248 ), i.ToString() ) ) );
		}

		int index = 0;

		foreach( string item in items )
		{
			// The post-increment pairs the first item with 0, the second with 1, and so on,
			// keeping each stored index equal to the choice's list position.
			table.Rows.Add( new object[] { item, RowValueReader.ldo( index++ ) } );
		}

		// The same table is bound to every dropdown column below, so all of them show the same
		// choices with the same indices.
		ColumnBinder.ldu( highlightBlendModeColumn, table );
		ColumnLabelSetter.ldw( highlightBlendModeColumn, EncodedStringTable.GetString( 243 ) );
		ColumnTextSetter.ldy( highlightBlendModeColumn, EncodedStringTable.GetString( 254 ) );

		// rowCount2 must not exceed the length of dropdownColumns, or indexing throws.
		for( int j = 0; j < rowCount2; j++ )
		{
			ColumnBinder.ldu( dropdownColumns[ j ], table );
			ColumnLabelSetter.ldw( dropdownColumns[ j ], EncodedStringTable.GetString( 243 ) );
			ColumnTextSetter.ldy( dropdownColumns[ j ], EncodedStringTable.GetString( 254 ) );
		}

		ColumnBinder.ldu( shadowBlendModeColumn, table );
		ColumnLabelSetter.ldw( shadowBlendModeColumn, EncodedStringTable.GetString( 243 ) );
		ColumnTextSetter.ldy( shadowBlendModeColumn, EncodedStringTable.GetString( 254 ) );

		ColumnBinder.ldu( visibleLineBlendModeColumn, table );
		ColumnLabelSetter.ldw( visibleLineBlendModeColumn, EncodedStringTable.GetString( 243 ) );
		ColumnTextSetter.ldy( visibleLineBlendModeColumn, EncodedStringTable.GetString( 254 ) );

		ColumnBinder.ldu( hiddenLineBlendModeColumn, table );
		ColumnLabelSetter.ldw( hiddenLineBlendModeColumn, EncodedStringTable.GetString( 243 ) );
		ColumnTextSetter.ldy( hiddenLineBlendModeColumn, EncodedStringTable.GetString( 254 ) );

		ColumnBinder.ldu( lightColorBlendModeColumn, table );
		ColumnLabelSetter.ldw( lightColorBlendModeColumn, EncodedStringTable.GetString( 243 ) );
		ColumnTextSetter.ldy( lightColorBlendModeColumn, EncodedStringTable.GetString( 254 ) );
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
			table.Rows.Add( new object[] { item, RowValueReader.ldo( index++ ) } );
		}

		ColumnBinder.ldu( lineSizeColumn, table );
		ColumnLabelSetter.ldw( lineSizeColumn, EncodedStringTable.GetString( 136 ) );
		ColumnTextSetter.ldy( lineSizeColumn, EncodedStringTable.GetString( 142 ) );
	}

	/// <summary>
	/// The table built here is not bound to any column, and its items are used as stored, without
	/// the resource lookup the other fill methods apply.
	/// </summary>
	private void FillDetailRows()
	{
		DataTable table = new DataTable();

		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 177 ), typeof( string ) ) );
		table.Columns.Add( new DataColumn( EncodedStringTable.GetString( 183 ), typeof( string ) ) );

		List< string > items = new List< string >();
		items.Add( EncodedStringTable.GetString( 188 ) );
		items.Add( EncodedStringTable.GetString( 844 ) );

		int index = 0;

		foreach( string item in items )
		{
			table.Rows.Add( new object[] { item, RowValueReader.ldo( index++ ) } );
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
			table.Rows.Add( new object[] { item, RowValueReader.ldo( index++ ) } );
		}

		ColumnBinder.ldu( viewportShadingColumn, table );
		ColumnLabelSetter.ldw( viewportShadingColumn, EncodedStringTable.GetString( 850 ) );
		ColumnTextSetter.ldy( viewportShadingColumn, EncodedStringTable.GetString( 861 ) );
	}
}
