/*
 * Lets a grid column of combo boxes store a row's value member while showing its display member,
 * looking items up in a DataTable data source in both directions. The cell formats a stored value
 * into display text, parses chosen text back into a value, and opens its editor on the matching
 * item. Editing uses LookupComboBoxEditingControl, which owner-draws its closed face and its list
 * items and takes text and button placement from a HeaderCellLayout rebuilt on each paint.
 * ComboBoxLayout computes border, text and button rectangles from a control's client size,
 * mirrored for right-to-left.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

internal sealed class LookupComboBoxCell : DataGridViewComboBoxCell
{
	/// <summary>
	/// Set once for the type; EditType hands it to the grid, which creates this editor whenever a
	/// cell of this kind is edited.
	/// </summary>
	static LookupComboBoxCell()
	{
		LookupComboBoxCell.editingControlType = typeof(LookupComboBoxEditingControl);
	}

	public LookupComboBoxCell()
	{
	}

	public override Type EditType
	{
		get
		{
			return LookupComboBoxCell.editingControlType;
		}
	}

	/// <summary>
	/// The cell shows the display text of the item whose value member it holds, as .NET's combo
	/// cell does; Mono's would show the value itself.
	/// </summary>
	protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
	{
		// Example: with rows (Id 1, Name "Red"), ValueMember Id and DisplayMember Name, a stored 1
		// shows as "Red"; a value with no matching row falls through to the base formatting.
		DataRow item = this.FindItem(this.ValueMember, value);
		if (item != null)
		{
			return item[this.DisplayMember];
		}
		return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
	}

	/// <summary>
	/// The editor opens on the cell's own item, as .NET's combo cell does; Mono's binds the list and
	/// leaves it on the bound table's current position, the last choice.
	/// </summary>
	public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
	{
		base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
		ComboBox comboBox = (ComboBox)this.DataGridView.EditingControl;
		// Comes after the base call so the choice is made among the items the base has just bound;
		// FindStringExact gives -1 when no item has that text, which clears the selection.
		comboBox.SelectedIndex = comboBox.FindStringExact(initialFormattedValue as string);
	}

	/// <summary>
	/// The chosen item's value member is stored, as .NET's combo cell does; Mono's would store the
	/// display text that the editing control hands in.
	/// </summary>
	public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
	{
		// The reverse of GetFormattedValue: "Red" parses back to 1, taken from the first row when
		// several rows share a display text.
		DataRow item = this.FindItem(this.DisplayMember, formattedValue);
		if (item != null)
		{
			return item[this.ValueMember];
		}
		return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
	}

	/// <summary>
	/// The item of the bound table whose member holds the given value; null when there is none.
	/// </summary>
	private DataRow FindItem(string member, object value)
	{
		// Null when DataSource isn't a DataTable. object.Equals also compares the boxed types, so
		// a stored int 1 won't match a long 1 in the column; the first matching row wins.
		return (base.DataSource as DataTable)?.Rows.Cast<DataRow>().FirstOrDefault(row => object.Equals(row[member], value));
	}

	private static Type editingControlType;
}

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
internal sealed class LookupComboBoxEditingControl : DataGridViewComboBoxEditingControl
{
	public LookupComboBoxEditingControl()
	{
		this.dropDownButtonWidth = 17;
		this.nativeHandle = IntPtr.Zero;
		// Non-integral height keeps the drop-down at its set height instead of trimming it to
		// whole items; UserPaint routes the closed face through OnPaint, and OwnerDrawFixed routes
		// each list item through OnDrawItem.
		this.IntegralHeight = false;
		this.SetStyle(ControlStyles.UserPaint, true);
		this.DrawMode = DrawMode.OwnerDrawFixed;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if (!this.DesignMode)
		{
			// The layout is made again on every paint to follow the current client size.
			this.layout = this.CreateLayout();
			if (this.DrawMode != DrawMode.Normal)
			{
				Graphics graphics = e.Graphics;
				Rectangle textBounds = this.GetLayout().GetInnerTextBounds();
				// The highlight and text area is the layout's inner text bounds, shrunk by one
				// pixel on the left and top.
				Rectangle rectangle = Rectangle.FromLTRB(textBounds.Left + 1, textBounds.Top + 1, textBounds.Right, textBounds.Bottom);
				if (this.Focused)
				{
					graphics.FillRectangle(SystemBrushes.Highlight, rectangle);
				}
				this.GetLayout().PaintDropDownButton(this, graphics);
				// State None with focus-based colors sends DrawCellText down its non-selected
				// branch, so a focused face draws HighlightText on the highlight and an unfocused
				// one uses the control's own colors.
				DrawItemEventArgs e2 = new DrawItemEventArgs(graphics, base.Font, rectangle, base.SelectedIndex, DrawItemState.None, this.Focused ? SystemColors.HighlightText : this.ForeColor, this.Focused ? SystemColors.Highlight : this.BackColor);
				this.DrawCellText(e2, false);
			}
		}
		base.OnPaint(e);
	}

	protected override void OnDrawItem(DrawItemEventArgs e)
	{
		this.DrawCellText(e, !e.State.HasFlag(DrawItemState.Selected));
		base.OnDrawItem(e);
	}

	public bool IsUserPaint()
	{
		return base.GetStyle(ControlStyles.UserPaint);
	}

	public bool IsMouseInside()
	{
		return this.mouseEntered;
	}

	private HeaderCellLayout GetLayout()
	{
		return LazyInitializer.EnsureInitialized<HeaderCellLayout>(ref this.layout, new Func<HeaderCellLayout>(this.CreateLayout));
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		// Tracked by enter and leave so IsMouseInside can report hover to code outside the
		// control.
		this.mouseEntered = true;
		base.OnMouseEnter(e);
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		this.mouseEntered = false;
		base.OnMouseLeave(e);
	}

	protected void DrawCellText(DrawItemEventArgs e, bool isSelected)
	{
		// Index -1 means there is no item, as on the closed face with nothing selected; nothing is
		// drawn, not even the background.
		if (-1 == e.Index)
		{
			return;
		}
		e.DrawBackground();
		Graphics graphics = e.Graphics;
		object obj = base.Items[e.Index];
		if (obj is DataRowView)
		{
			// Items bound from a table arrive as DataRowView; the text shown is the row's first
			// column, whatever DisplayMember is.
			obj = ((DataRowView)obj).Row[0];
		}
		string text = obj as string;
		// Non-string items get their background but no text.
		if (text == null)
		{
			return;
		}
		Rectangle bounds = e.Bounds;
		RectangleF layoutRectangle = new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
		using StringFormat stringFormat = new StringFormat();
		stringFormat.LineAlignment = StringAlignment.Center;
		if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
		{
			graphics.DrawString(text, e.Font, SystemBrushes.HighlightText, layoutRectangle, stringFormat);
			return;
		}
		Brush brush = new SolidBrush(e.ForeColor);
		try
		{
			graphics.DrawString(text, e.Font, brush, layoutRectangle, stringFormat);
		}
		finally
		{
			if (brush != null)
			{
				brush.Dispose();
			}
		}
	}

	private HeaderCellLayout CreateLayout()
	{
		return new HeaderCellLayout(this, false);
	}

	private int dropDownButtonWidth;

	private bool mouseEntered;

	private HeaderCellLayout layout;

	private IntPtr nativeHandle;
}

/// <summary>
/// Holds the rectangles of a combo box's face, computed from its client area, and paints a
/// drop-down arrow into a given rectangle.
/// </summary>
internal sealed class ComboBoxLayout
{
	public Rectangle GetDropDownBounds()
	{
		return this.dropDownButtonRectangle;
	}

	/// <summary>
	/// Recomputes the rectangles for the current client size with the constructor's arithmetic;
	/// mirroring follows the RightToLeft stored at construction.
	/// </summary>
	public void UpdateBounds(LookupComboBoxEditingControl comboBoxCtrl)
	{
		this.ComboBoxRectangle = comboBoxCtrl.ClientRectangle;
		int buttonWidth = SystemInformation.VerticalScrollBarWidth;
		this.borderRectangle = new Rectangle(this.ComboBoxRectangle.Location, new Size(this.ComboBoxRectangle.Width - 1, this.ComboBoxRectangle.Height - 1));
		this.rectangleText = new Rectangle(this.borderRectangle.X + 1, this.borderRectangle.Y + 1, this.borderRectangle.Width - buttonWidth - 2, this.borderRectangle.Height - 2);
		this.dropDownButtonRectangle = new Rectangle(this.rectangleText.X + 1, this.rectangleText.Y + 1, this.rectangleText.Width - 2, this.rectangleText.Height - 2);
		this.buttonRectangle = new Rectangle(this.rectangleText.Right + 1, this.rectangleText.Y, buttonWidth, this.rectangleText.Height + 1);
		if (this.RightToLeft == RightToLeft.Yes)
		{
			this.rectangleText.X = this.ComboBoxRectangle.Width - this.rectangleText.Right;
			this.dropDownButtonRectangle.X = this.ComboBoxRectangle.Width - this.dropDownButtonRectangle.Right;
			this.buttonRectangle.X = this.ComboBoxRectangle.Width - this.buttonRectangle.Right;
		}
	}

	/// <summary>
	/// Example: a 100x21 client with a 17-pixel scroll bar width gives border 99x20, text
	/// (1,1,80,18), drop-down (2,2,78,16) and button (82,1,17,19); a split button then takes
	/// (82,1,16,19) and leaves the button at (98,1,1,19).
	/// </summary>
	public ComboBoxLayout(LookupComboBoxEditingControl comboBoxCtrl, bool splitButton)
	{
		this.ComboBoxRectangle = comboBoxCtrl.ClientRectangle;
		int buttonWidth = SystemInformation.VerticalScrollBarWidth;
		this.borderRectangle = new Rectangle(this.ComboBoxRectangle.Location, new Size(this.ComboBoxRectangle.Width - 1, this.ComboBoxRectangle.Height - 1));
		this.rectangleText = new Rectangle(this.borderRectangle.X + 1, this.borderRectangle.Y + 1, this.borderRectangle.Width - buttonWidth - 2, this.borderRectangle.Height - 2);
		this.dropDownButtonRectangle = new Rectangle(this.rectangleText.X + 1, this.rectangleText.Y + 1, this.rectangleText.Width - 2, this.rectangleText.Height - 2);
		this.buttonRectangle = new Rectangle(this.rectangleText.Right + 1, this.rectangleText.Y, buttonWidth, this.rectangleText.Height + 1);
		if (splitButton)
		{
			int splitWidth = 16;
			this.splitButtonRectangle = this.buttonRectangle;
			this.splitButtonRectangle.Width = splitWidth;
			this.buttonRectangle.X = this.buttonRectangle.X + splitWidth;
			this.buttonRectangle.Width = this.buttonRectangle.Width - splitWidth;
		}
		// Stored before mirroring; each X becomes the client width minus its right edge, so text
		// ending at 81 moves to 19, and the split button gets one extra pixel.
		this.RightToLeft = comboBoxCtrl.RightToLeft;
		if (this.RightToLeft == RightToLeft.Yes)
		{
			this.rectangleText.X = this.ComboBoxRectangle.Width - this.rectangleText.Right;
			this.dropDownButtonRectangle.X = this.ComboBoxRectangle.Width - this.dropDownButtonRectangle.Right;
			this.buttonRectangle.X = this.ComboBoxRectangle.Width - this.buttonRectangle.Right;
			this.splitButtonRectangle.X = this.ComboBoxRectangle.Width - this.splitButtonRectangle.Right + 1;
		}
	}

	/// <summary>
	/// True when r has no width or no height, e.g. (0,0,5,0).
	/// </summary>
	public bool IsCollapsed(Rectangle r)
	{
		if (r.Width != 0)
		{
			return r.Height == 0;
		}
		return true;
	}

	protected void DrawDropDownArrow(LookupComboBoxEditingControl comboBoxCtrl, Graphics g, Rectangle r)
	{
		g.FillRectangle(SystemBrushes.Control, r);
		Brush brush = comboBoxCtrl.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
		// Example: r of 17x20 at the origin gives center (8,10); the odd width moves it to 9
		// left-to-right or 7 right-to-left, and the triangle spans (7,9), (12,9), (9,12).
		Point center = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
		if (this.RightToLeft != RightToLeft.Yes)
		{
			center.X = center.X + r.Width % 2;
		}
		else
		{
			center.X = center.X - r.Width % 2;
		}
		Point[] points = new Point[3];
		points[0] = new Point(center.X - 2, center.Y - 1);
		points[1] = new Point(center.X + 3, center.Y - 1);
		points[2] = new Point(center.X, center.Y + 2);
		g.FillPolygon(brush, points);
	}

	/// <summary>
	/// A disabled control draws with gray text and, in GetBackColor, the system control background.
	/// </summary>
	protected Color GetForeColor(LookupComboBoxEditingControl comboBoxCtrl)
	{
		if (!comboBoxCtrl.Enabled)
		{
			return SystemColors.GrayText;
		}
		return SystemColors.ControlText;
	}

	protected Color GetTextColor(LookupComboBoxEditingControl dc, bool enabled)
	{
		if (!dc.Enabled)
		{
			return SystemColors.GrayText;
		}
		if (!enabled)
		{
			return SystemColors.ControlText;
		}
		return SystemColors.GrayText;
	}

	protected Color GetBackColor(LookupComboBoxEditingControl comboBoxCtrl)
	{
		if (!comboBoxCtrl.Enabled)
		{
			return SystemColors.Control;
		}
		return comboBoxCtrl.BackColor;
	}

	private Rectangle borderRectangle;

	private Rectangle rectangleText;

	private Rectangle dropDownButtonRectangle;

	private Rectangle buttonRectangle;

	private Rectangle splitButtonRectangle;

	private Rectangle ComboBoxRectangle;

	private RightToLeft RightToLeft;
}
