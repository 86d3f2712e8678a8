using System.Drawing;
using System.Windows.Forms;

internal sealed class HeaderCellLayout
{
	private Rectangle borderBounds;

	private Rectangle textBounds;

	private Rectangle innerTextBounds;

	private Rectangle buttonBounds;

	private Rectangle splitButtonBounds;

	private Rectangle clientBounds;

	private RightToLeft rightToLeft;

	public Rectangle GetInnerTextBounds()
	{
		return innerTextBounds;
	}

	public HeaderCellLayout(ComboBox comboBox, bool splitButton)
	{
		clientBounds = CellBoundsProvider.kay(comboBox);
		int buttonWidth = DefaultMargin.kba();
		borderBounds = new Rectangle(RectLocation.jjc(ref clientBounds), new Size(CellBoundsReader.gap(ref clientBounds) - ConstantProvider.GetInt(0), RectHeight.gar(ref clientBounds) - ConstantProvider.GetInt(0)));
		// The content area gives up buttonWidth of the frame so the sort marker can sit beside it
		// rather than over the text.
		textBounds = new Rectangle(RectLeftResolver.ghs(ref borderBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref borderBounds) + ConstantProvider.GetInt(0), CellBoundsReader.gap(ref borderBounds) - buttonWidth - ConstantProvider.GetInt(7), RectHeight.gar(ref borderBounds) - ConstantProvider.GetInt(7));
		innerTextBounds = new Rectangle(RectLeftResolver.ghs(ref textBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref textBounds) + ConstantProvider.GetInt(0), CellBoundsReader.gap(ref textBounds) - ConstantProvider.GetInt(7), RectHeight.gar(ref textBounds) - ConstantProvider.GetInt(7));
		// The marker starts at the content's right edge, so the content and marker share the frame
		// width without overlapping.
		buttonBounds = new Rectangle(RectRight.ixs(ref textBounds) + ConstantProvider.GetInt(0), RectSizeReader.ghu(ref textBounds), buttonWidth, RectHeight.gar(ref textBounds) + ConstantProvider.GetInt(0));
		if (splitButton)
		{
			// The copy is taken before buttonBounds is changed below, so the secondary marker
			// keeps the original height and top.
			splitButtonBounds = buttonBounds;
			RectSetX.kbc(ref splitButtonBounds, ConstantProvider.GetInt(31));
			RectSetWidth.kbe(ref buttonBounds, RectLeftResolver.ghs(ref buttonBounds) + ConstantProvider.GetInt(31));
			RectSetX.kbc(ref buttonBounds, CellBoundsReader.gap(ref buttonBounds) - ConstantProvider.GetInt(31));
		}
		rightToLeft = RightToLeftProvider.kbg(comboBox);
		// Right to left, each area is mirrored about the cell's width: its X becomes the width minus
		// its right edge (RectSetWidth sets X, see the proxy), and its width is kept.
		if ((int)rightToLeft == ConstantProvider.GetInt(0))
		{
			RectSetWidth.kbe(ref textBounds, CellBoundsReader.gap(ref clientBounds) - RectRight.ixs(ref textBounds));
			RectSetWidth.kbe(ref innerTextBounds, CellBoundsReader.gap(ref clientBounds) - RectRight.ixs(ref innerTextBounds));
			RectSetWidth.kbe(ref buttonBounds, CellBoundsReader.gap(ref clientBounds) - RectRight.ixs(ref buttonBounds));
			RectSetWidth.kbe(ref splitButtonBounds, CellBoundsReader.gap(ref clientBounds) - RectRight.ixs(ref splitButtonBounds) + ConstantProvider.GetInt(0));
		}
	}

	/// <summary>
	/// A zero width always reports no marker, whatever the height is.
	/// </summary>
	public bool IsCollapsed(Rectangle bounds)
	{
		if (CellBoundsReader.gap(ref bounds) != 0)
		{
			return RectHeight.gar(ref bounds) == ConstantProvider.GetInt(5);
		}
		return ConstantProvider.GetInt(0) != 0;
	}

	public void PaintDropDownButton(ComboBox comboBox, Graphics graphics)
	{
		DrawDropDownArrow(comboBox, graphics, buttonBounds);
	}

	protected void DrawDropDownArrow(ComboBox comboBox, Graphics graphics, Rectangle bounds)
	{
		DrawBackground.jjg(graphics, PenProvider.kcg(), bounds);
		// A disabled table draws the arrow with the fallback brush, so its state can be seen in
		// the header.
		Brush brush = IsEnabledChecker.kbu(comboBox) ? BrushProvider.kci() : FallbackBrush.ixg();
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

	protected Color GetForeColor(ComboBox comboBox)
	{
		if (!IsEnabledChecker.kbu(comboBox))
		{
			return ColorNormal.kcm();
		}
		return ColorAlternate.kco();
	}

	/// <summary>
	/// The highlighted flag only takes effect while the table is enabled.
	/// </summary>
	protected Color GetTextColor(ComboBox comboBox, bool highlighted)
	{
		if (!IsEnabledChecker.kbu(comboBox))
		{
			return ColorNormal.kcm();
		}
		if (!highlighted)
		{
			return ColorAlternate.kco();
		}
		return ColorNormal.kcm();
	}

	protected Color GetBackColor(ComboBox comboBox)
	{
		if (!IsEnabledChecker.kbu(comboBox))
		{
			return FallbackColor.jia();
		}
		return ColorProvider.jky(comboBox);
	}
}
