using System.Drawing;
using System.Windows.Forms;

internal sealed class HeaderCellLayout
{
	private Rectangle frameBounds;

	private Rectangle contentBounds;

	private Rectangle resultBounds;

	private Rectangle markerBounds;

	private Rectangle secondaryMarkerBounds;

	private Rectangle cellBounds;

	private RightToLeft rightToLeft;

	public Rectangle GetResultBounds()
	{
		return resultBounds;
	}

	public HeaderCellLayout(ComboBox table, bool reserveMarker)
	{
		cellBounds = CellBoundsProvider.kay(table);
		int markerWidth = DefaultMargin.kba();
		frameBounds = new Rectangle(RectLocation.jjc(ref cellBounds), new Size(CellBoundsReader.gap(ref cellBounds) - ConstantProvider.GetInt(0), RectHeight.gar(ref cellBounds) - ConstantProvider.GetInt(0)));
		// The content area gives up markerWidth of the frame so the sort marker can sit beside it
		// rather than over the text.
		contentBounds = new Rectangle(RectLeftResolver.ghs(ref frameBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref frameBounds) + ConstantProvider.GetInt(0), CellBoundsReader.gap(ref frameBounds) - markerWidth - ConstantProvider.GetInt(7), RectHeight.gar(ref frameBounds) - ConstantProvider.GetInt(7));
		resultBounds = new Rectangle(RectLeftResolver.ghs(ref contentBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref contentBounds) + ConstantProvider.GetInt(0), CellBoundsReader.gap(ref contentBounds) - ConstantProvider.GetInt(7), RectHeight.gar(ref contentBounds) - ConstantProvider.GetInt(7));
		// The marker starts at the content's right edge, so the content and marker share the frame
		// width without overlapping.
		markerBounds = new Rectangle(RectRight.ixs(ref contentBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref contentBounds), markerWidth, RectHeight.gar(ref contentBounds) + ConstantProvider.GetInt(0));
		if (reserveMarker)
		{
			// The copy is taken before markerBounds is changed below, so the secondary marker
			// keeps the original height and top.
			secondaryMarkerBounds = markerBounds;
			RectSetX.kbc(ref secondaryMarkerBounds, ConstantProvider.GetInt(31));
			RectSetWidth.kbe(ref markerBounds, RectLeftResolver.ghs(ref markerBounds) + ConstantProvider.GetInt(31));
			RectSetX.kbc(ref markerBounds, CellBoundsReader.gap(ref markerBounds) - ConstantProvider.GetInt(31));
		}
		rightToLeft = RightToLeftProvider.kbg(table);
		// Right to left, each area is mirrored about the cell's width: its X becomes the width minus
		// its right edge (RectSetWidth sets X, see the proxy), and its width is kept.
		if ((int)rightToLeft == ConstantProvider.GetInt(0))
		{
			RectSetWidth.kbe(ref contentBounds, CellBoundsReader.gap(ref cellBounds) - RectRight.ixs(ref contentBounds));
			RectSetWidth.kbe(ref resultBounds, CellBoundsReader.gap(ref cellBounds) - RectRight.ixs(ref resultBounds));
			RectSetWidth.kbe(ref markerBounds, CellBoundsReader.gap(ref cellBounds) - RectRight.ixs(ref markerBounds));
			RectSetWidth.kbe(ref secondaryMarkerBounds, CellBoundsReader.gap(ref cellBounds) - RectRight.ixs(ref secondaryMarkerBounds) + ConstantProvider.GetInt(0));
		}
	}

	/// <summary>
	/// A zero width always reports no marker, whatever the height is.
	/// </summary>
	public bool HasMarker(Rectangle bounds)
	{
		if (CellBoundsReader.gap(ref bounds) != 0)
		{
			return RectHeight.gar(ref bounds) == ConstantProvider.GetInt(5);
		}
		return ConstantProvider.GetInt(0) != 0;
	}

	public void PaintDropDown(ComboBox table, Graphics graphics)
	{
		DrawSortArrow(table, graphics, markerBounds);
	}

	protected void DrawSortArrow(ComboBox table, Graphics graphics, Rectangle bounds)
	{
		DrawBackground.jjg(graphics, PenProvider.kcg(), bounds);
		// A disabled table draws the arrow with the fallback brush, so its state can be seen in
		// the header.
		Brush brush = IsEnabledChecker.kbu(table) ? BrushProvider.kci() : FallbackBrush.ixg();
		Point center = new Point(RectLeft.jju(ref bounds) + CellBoundsReader.gap(ref bounds) / ConstantProvider.GetInt(7), RectTop.ixq(ref bounds) + RectHeight.gar(ref bounds) / ConstantProvider.GetInt(7));
		// The centre is nudged by the width remainder in opposite directions, so the arrow mirrors
		// with the layout direction.
		if ((int)rightToLeft == ConstantProvider.GetInt(0))
		{
			PointSetX.kck(ref center, PointHelper.gha(ref center) - CellBoundsReader.gap(ref bounds) % ConstantProvider.GetInt(7));
		}
		else
		{
			PointSetX.kck(ref center, PointHelper.gha(ref center) + CellBoundsReader.gap(ref bounds) % ConstantProvider.GetInt(7));
		}
		// The offsets are scaled by the graphics DPI, so the arrow keeps its size relative to the
		// text on scaled displays.
		float scaleX = DpiHelper.fzz(graphics) / ConstantProvider.GetFloat(0);
		float scaleY = GraphicsMeasure.gab(graphics) / ConstantProvider.GetFloat(0);
		Point[] triangle = new Point[ConstantProvider.GetInt(3)];
		// The two top corners are symmetric about the centre and the third point is the apex,
		// which gives a downward-pointing triangle.
		triangle[ConstantProvider.GetInt(5)] = new Point((int)(PointHelper.gha(ref center) - ConstantProvider.GetFloat(15) * scaleX), (int)(PointY.ghc(ref center) - ConstantProvider.GetFloat(8) * scaleY));
		triangle[ConstantProvider.GetInt(0)] = new Point((int)(PointHelper.gha(ref center) + ConstantProvider.GetFloat(15) * scaleX), (int)(PointY.ghc(ref center) - ConstantProvider.GetFloat(8) * scaleY));
		triangle[ConstantProvider.GetInt(7)] = new Point(PointHelper.gha(ref center), (int)(PointY.ghc(ref center) + ConstantProvider.GetFloat(9) * scaleY));
		FillTriangle.jla(graphics, brush, triangle);
	}

	protected Color GetBorderColor(ComboBox table)
	{
		if (!IsEnabledChecker.kbu(table))
		{
			return ColorNormal.kcm();
		}
		return ColorAlternate.kco();
	}

	/// <summary>
	/// The highlighted flag only takes effect while the table is enabled.
	/// </summary>
	protected Color GetHighlightColor(ComboBox table, bool highlighted)
	{
		if (!IsEnabledChecker.kbu(table))
		{
			return ColorNormal.kcm();
		}
		if (!highlighted)
		{
			return ColorAlternate.kco();
		}
		return ColorNormal.kcm();
	}

	protected Color GetBackColor(ComboBox table)
	{
		if (!IsEnabledChecker.kbu(table))
		{
			return FallbackColor.jia();
		}
		return ColorProvider.jky(table);
	}
}
