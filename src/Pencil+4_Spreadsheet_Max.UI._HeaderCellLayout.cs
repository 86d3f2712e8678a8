/*
 * Computes the rectangles of a header cell drawn on a ComboBox: the outer frame, the text area, an
 * inset text area, a drop-down marker and an optional split marker. All of them come from the
 * control's client rectangle and the system scroll bar width. Layout is fixed in the constructor,
 * so a resize or a change of RightToLeft needs a new instance. Painting reuses the stored
 * buttonBounds and rightToLeft, and the color helpers pick system colors from the control's
 * Enabled state.
 */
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
		clientBounds = comboBox.ClientRectangle;
		// The marker width follows the system vertical scroll bar width, so it changes with the
		// user's metric settings.
		int buttonWidth = SystemInformation.VerticalScrollBarWidth;
		borderBounds = new Rectangle(clientBounds.Location, new Size(clientBounds.Width - ConstantProvider.GetInt(0), clientBounds.Height - ConstantProvider.GetInt(0)));
		// The content area gives up buttonWidth of the frame so the sort marker can sit beside it
		// rather than over the text.
		textBounds = new Rectangle(borderBounds.X + ConstantProvider.GetInt(0), borderBounds.Y + ConstantProvider.GetInt(0), borderBounds.Width - buttonWidth - ConstantProvider.GetInt(7), borderBounds.Height - ConstantProvider.GetInt(7));
		innerTextBounds = new Rectangle(textBounds.X + ConstantProvider.GetInt(0), textBounds.Y + ConstantProvider.GetInt(0), textBounds.Width - ConstantProvider.GetInt(7), textBounds.Height - ConstantProvider.GetInt(7));
		// The marker starts at textBounds.Right, so it sits directly after the text area and
		// shares its top.
		buttonBounds = new Rectangle(textBounds.Right + ConstantProvider.GetInt(0), textBounds.Y, buttonWidth, textBounds.Height + ConstantProvider.GetInt(0));
		if (splitButton)
		{
			// The copy is taken before buttonBounds is changed below, so the secondary marker
			// keeps the original height and top.
			splitButtonBounds = buttonBounds;
			splitButtonBounds.Width = ConstantProvider.GetInt(31);
			// The main marker moves right and narrows by the same amount, so the two markers
			// together still span the original marker area.
			buttonBounds.X = buttonBounds.X + ConstantProvider.GetInt(31);
			buttonBounds.Width = buttonBounds.Width - ConstantProvider.GetInt(31);
		}
		rightToLeft = comboBox.RightToLeft;
		// Right to left, each area is mirrored about the cell's width: its X becomes the width minus
		// its right edge, and its width is kept.
		if ((int)rightToLeft == ConstantProvider.GetInt(0))
		{
			// Example: with a client width of 100, a text area at X 10 and width 20 (right edge
			// 30) moves to X 70.
			textBounds.X = clientBounds.Width - textBounds.Right;
			innerTextBounds.X = clientBounds.Width - innerTextBounds.Right;
			buttonBounds.X = clientBounds.Width - buttonBounds.Right;
			// When no split marker was made, splitButtonBounds is still the default empty
			// rectangle and only its X changes here.
			splitButtonBounds.X = clientBounds.Width - splitButtonBounds.Right + ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// A zero-width rectangle gets a fixed answer from the constant comparison; otherwise only the
	/// height decides.
	/// </summary>
	public bool IsCollapsed(Rectangle bounds)
	{
		if (bounds.Width != 0)
		{
			return bounds.Height == ConstantProvider.GetInt(5);
		}
		return ConstantProvider.GetInt(0) != 0;
	}

	public void PaintDropDownButton(ComboBox comboBox, Graphics graphics)
	{
		DrawDropDownArrow(comboBox, graphics, buttonBounds);
	}

	protected void DrawDropDownArrow(ComboBox comboBox, Graphics graphics, Rectangle bounds)
	{
		// The background is filled first so the arrow is drawn over a cleared button area.
		graphics.FillRectangle(SystemBrushes.Control, bounds);
		Brush brush = comboBox.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
		Point center = new Point(bounds.Left + bounds.Width / ConstantProvider.GetInt(7), bounds.Top + bounds.Height / ConstantProvider.GetInt(7));
		if ((int)rightToLeft == ConstantProvider.GetInt(0))
		{
			// The remainder of the width division moves the center one way or the other according
			// to the stored direction, matching the mirrored layout.
			center.X = center.X - bounds.Width % ConstantProvider.GetInt(7);
		}
		else
		{
			center.X = center.X + bounds.Width % ConstantProvider.GetInt(7);
		}
		// Vertex offsets are multiplied by DPI over a fixed base, so the arrow keeps its physical
		// size on high-DPI displays.
		float scaleX = graphics.DpiX / ConstantProvider.GetFloat(0);
		float scaleY = graphics.DpiY / ConstantProvider.GetFloat(0);
		Point[] triangle = new Point[ConstantProvider.GetInt(3)];
		triangle[ConstantProvider.GetInt(5)] = new Point((int)(center.X - ConstantProvider.GetFloat(15) * scaleX), (int)(center.Y - ConstantProvider.GetFloat(8) * scaleY));
		triangle[ConstantProvider.GetInt(0)] = new Point((int)(center.X + ConstantProvider.GetFloat(15) * scaleX), (int)(center.Y - ConstantProvider.GetFloat(8) * scaleY));
		// The two earlier points share a height and mirror around center.X. This point lies on
		// center.X, which keeps the arrow symmetric.
		triangle[ConstantProvider.GetInt(7)] = new Point(center.X, (int)(center.Y + ConstantProvider.GetFloat(9) * scaleY));
		graphics.FillPolygon(brush, triangle);
	}

	protected Color GetForeColor(ComboBox comboBox)
	{
		if (!comboBox.Enabled)
		{
			return SystemColors.GrayText;
		}
		return SystemColors.ControlText;
	}

	/// <summary>
	/// A highlighted cell gets GrayText, the same as a disabled one; only an enabled, unhighlighted
	/// cell gets ControlText.
	/// </summary>
	protected Color GetTextColor(ComboBox comboBox, bool highlighted)
	{
		if (!comboBox.Enabled)
		{
			return SystemColors.GrayText;
		}
		if (!highlighted)
		{
			return SystemColors.ControlText;
		}
		return SystemColors.GrayText;
	}

	/// <summary>
	/// A disabled cell uses the system Control color instead of the control's own BackColor.
	/// </summary>
	protected Color GetBackColor(ComboBox comboBox)
	{
		if (!comboBox.Enabled)
		{
			return SystemColors.Control;
		}
		return comboBox.BackColor;
	}
}
