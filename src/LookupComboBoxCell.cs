using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

internal sealed class LookupComboBoxCell : DataGridViewComboBoxCell
{
	static LookupComboBoxCell()
	{
		// EditType returns this cached type, and the grid uses it to create or reuse the editing
		// control.
		LookupComboBoxCell.generateType = typeof(LookupComboBoxEditingControl);
	}

	public LookupComboBoxCell()
	{
	}

	public override Type EditType
	{
		get
		{
			return LookupComboBoxCell.generateType;
		}
	}

	private static Type generateType;
}

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
internal sealed class LookupComboBoxEditingControl : DataGridViewComboBoxEditingControl
{
	public LookupComboBoxEditingControl()
	{
		this.dropDownButtonWidth = 17;
		this.nativeHandle = IntPtr.Zero;
		// With IntegralHeight off, the control keeps the height it is given instead of snapping to
		// a whole number of items.
		this.IntegralHeight = false;
		// UserPaint routes painting through OnPaint, and OwnerDrawFixed routes list items through
		// OnDrawItem.
		this.SetStyle(ControlStyles.UserPaint, true);
		this.DrawMode = DrawMode.OwnerDrawFixed;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if (!this.DesignMode)
		{
			// The layout is made again on every paint to follow the current client size.
			this.layout = this.CreateLayout();
			if (this.DrawMode == DrawMode.Normal)
			{
				Graphics graphics = e.Graphics;
				Rectangle dropDownBounds = this.GetLayout().GetResultBounds();
				// Starts one pixel inside the drop-down bounds on the left and top so the
				// highlight does not cover the outer line.
				Rectangle rectangle = Rectangle.FromLTRB(dropDownBounds.Left + 1, dropDownBounds.Top + 1, dropDownBounds.Right, dropDownBounds.Bottom);
				if (this.Focused)
				{
					graphics.FillRectangle(SystemBrushes.Highlight, rectangle);
				}
				this.GetLayout().PaintDropDown(this, graphics);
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

	public bool HasCustomStyle()
	{
		return base.GetStyle(ControlStyles.UserPaint);
	}

	public bool IsMouseInside()
	{
		return this.mouseEntered;
	}

	private ComboBoxLayout GetLayout()
	{
		// The layout is built lazily on first use, from the control's size and RightToLeft setting
		// at that moment.
		return LazyInitializer.EnsureInitialized<ComboBoxLayout>(ref this.layout, new Func<ComboBoxLayout>(this.CreateLayout));
	}

	protected override void OnMouseEnter(EventArgs e)
	{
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
		// An index of -1 means there is no item, for example an empty list or no selection, so
		// nothing is drawn, not even the background.
		if (-1 == e.Index)
		{
			return;
		}
		e.DrawBackground();
		Graphics graphics = e.Graphics;
		object obj = base.Items[e.Index];
		if (obj is DataRowView)
		{
			// For data-bound items, the first column of the row is taken as the display text.
			obj = ((DataRowView)obj).Row[0];
		}
		string text = obj as string;
		// Items that are not strings are skipped after the background has been painted, so their
		// slot appears blank.
		if (text == null)
		{
			return;
		}
		Rectangle bounds = e.Bounds;
		RectangleF layoutRectangle = new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
		StringFormat stringFormat = new StringFormat();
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

	private ComboBoxLayout CreateLayout()
	{
		return new ComboBoxLayout(this, false);
	}

	private int dropDownButtonWidth;

	private bool mouseEntered;

	private ComboBoxLayout layout;

	private IntPtr nativeHandle;
}
