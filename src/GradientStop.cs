/*
 * A draggable marker tied to one end of a zone, chosen by isStart, that tracks a pixel position
 * and a bounding rectangle scaled to screen DPI. SetValue and Nudge move the marker and convert
 * its pixel position into a value stored in range. ValidateTarget copies that stored value back to
 * the zone. SetScale works the other way, rebuilding the pixel position from the stored value.
 * HandleMouse and HitTest test input against the bounds, widened sideways by hitMargin, and Paint
 * draws one of four looks chosen by Mode.
 */
using System;
using System.Drawing;

internal sealed class GradientStop
{
	public int HitRadius;

	/// <summary>
	/// This default is replaced when the constructor calls UpdateDpiMetrics.
	/// </summary>
	private int hitMargin = ConstantProvider.GetInt(31);

	public int TopOffset = 3;

	private Rectangle bounds;

	private bool isSelected;

	public int Mode;

	private Color color;

	private double position;

	/// <summary>
	/// SetValue leaves this unchanged, so it keeps the position from the last ResetSnap or
	/// SetScale.
	/// </summary>
	private double snapPosition;

	private int lastMouseX;

	/// <summary>
	/// Values here are in value units, not pixels; UpdateRange writes only the side that matches
	/// isStart.
	/// </summary>
	public EndpointPair range;

	private IZone zone;

	private bool isStart;

	private float scale;

	private int offset;

	public Color GetFillColor()
	{
		return color;
	}

	/// <summary>
	/// Writes a ConstantProvider value to this marker's side of the zone and leaves range
	/// unchanged.
	/// </summary>
	public void ApplyToTarget()
	{
		if (isStart)
		{
			zone.Start = ConstantProvider.GetDouble(0);
		}
		else
		{
			zone.End = ConstantProvider.GetDouble(0);
		}
	}

	/// <summary>
	/// Copies this side's range value into the zone, but only when the two differ.
	/// </summary>
	public void ValidateTarget()
	{
		if (isStart)
		{
			if (zone.Start == range.StartValue)
			{
				return;
			}
		}
		if (!isStart && zone.End == range.EndValue)
		{
			return;
		}
		if (isStart)
		{
			zone.Start = range.StartValue;
		}
		else
		{
			zone.End = range.EndValue;
		}
	}

	private void UpdateDpiMetrics()
	{
		using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
		{
			// The scale factor is the desktop DPI over a base value; horizontal DPI scales the hit
			// margin and vertical DPI scales the top offset.
			float num = graphics.DpiX / ConstantProvider.GetFloat(0);
			hitMargin = (int)(ConstantProvider.GetFloat(13) * num);
			float num2 = graphics.DpiY / ConstantProvider.GetFloat(0);
			TopOffset = (int)(ConstantProvider.GetFloat(15) * num2);
		}
	}

	public GradientStop(Color color, double position, int top, int width, int height, int scale, int offset, IZone zone, bool isStart)
	{
		// This must run before HitRadius is computed, because it replaces the default hit margin and
		// top offset with DPI-scaled values.
		UpdateDpiMetrics();
		this.color = color;
		this.position = position;
		snapPosition = position;
		// The marker is centred on the rounded position as SetValue centres it. For example,
		// position 40.5 and width 8 give X = 41 - 4 = 37.
		bounds = new Rectangle((int)Math.Round(this.position, MidpointRounding.AwayFromZero) - width / 2, top, width, height);
		lastMouseX = 0;
		isSelected = false;
		Mode = 3;
		range = new EndpointPair(zone);
		this.zone = zone;
		this.isStart = isStart;
		this.scale = scale;
		this.offset = offset;
		// HitRadius is half the marker width plus the DPI-scaled hit margin, so it follows from
		// UpdateDpiMetrics having run first.
		HitRadius = bounds.Width / 2 + hitMargin;
	}

	/// <summary>
	/// Overlap is strict: an area that only touches the bounds' edges misses. Only the horizontal
	/// test is widened by hitMargin.
	/// </summary>
	public bool HitTest(Rectangle area)
	{
		if (area.Left < bounds.Right + hitMargin)
		{
			if (area.Right <= bounds.Left - hitMargin)
			{
				return false;
			}
			if (area.Top >= bounds.Bottom)
			{
				return false;
			}
			if (area.Bottom <= bounds.Top)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	public void Paint(Graphics graphics, Brush brush)
	{
		// The body uses the lower half of bounds. A triangle rises from its top edge to an apex
		// TopOffset above bounds, with an 8-pixel diamond above the apex. For bounds (37, 10, 8,
		// 20), rec is (37, 20, 8, 10) and the apex x is 41.
		Rectangle rec = new Rectangle(bounds.X, bounds.Y + bounds.Height / 2, bounds.Width, bounds.Height / 2);
		Point apex = new Point(rec.X + rec.Width / 2, bounds.Y - TopOffset + 1);
		Point[] body = new Point[3]
		{
			new Point(rec.X, rec.Y),
			new Point(rec.X + rec.Width, rec.Y),
			apex
		};
		int size = 8;
		Point[] marker = new Point[4]
		{
			apex,
			new Point(apex.X - size / 2, apex.Y - size / 2),
			new Point(apex.X, apex.Y - size),
			new Point(apex.X + size / 2, apex.Y - size / 2)
		};
		// Inset by one pixel so the fill sits inside the outline that DrawRectangle draws at rec.
		Rectangle inner = new Rectangle(rec.X + 1, rec.Y + 1, rec.Width - 1, rec.Height - 1);
		int alpha = ConstantProvider.GetInt(123);
		int gray = ConstantProvider.GetInt(124);
		int opaque = ConstantProvider.GetInt(32);
		int shade = ConstantProvider.GetInt(27);
		// Modes 0 and 1 lay a translucent fill over a shaded background, modes 1 and 2 add the
		// diamond, and any other Mode draws nothing.
		switch (Mode)
		{
		case 0:
			using (SolidBrush background = new SolidBrush(Color.FromArgb(opaque, shade, shade, shade)))
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(alpha, color)))
				{
					graphics.FillRectangle(background, inner);
					graphics.FillRectangle(fill, inner);
					graphics.FillPolygon(background, body);
					using (Pen pen = new Pen(Color.FromArgb(opaque, gray, gray, gray)))
					{
						graphics.DrawPolygon(pen, body);
						graphics.DrawRectangle(pen, rec);
					}
				}
			}
			break;
		case 1:
			using (SolidBrush background = new SolidBrush(Color.FromArgb(opaque, shade, shade, shade)))
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(alpha, color)))
				{
					graphics.FillRectangle(background, inner);
					graphics.FillRectangle(fill, inner);
					graphics.FillPolygon(Brushes.White, marker);
					graphics.DrawPolygon(Pens.Gray, marker);
					graphics.FillPolygon(background, body);
					using (Pen pen = new Pen(Color.FromArgb(opaque, gray, gray, gray)))
					{
						graphics.DrawPolygon(pen, body);
						graphics.DrawRectangle(pen, rec);
					}
				}
			}
			break;
		case 2:
			using (SolidBrush fill = new SolidBrush(Color.FromArgb(opaque, color)))
			{
				graphics.FillRectangle(fill, inner);
				graphics.FillPolygon(Brushes.Silver, body);
				graphics.DrawPolygon(Pens.Gray, body);
				graphics.FillPolygon(Brushes.White, marker);
				graphics.DrawPolygon(Pens.Gray, marker);
				graphics.DrawRectangle(Pens.Gray, rec);
			}
			break;
		case 3:
			using (SolidBrush background = new SolidBrush(Color.FromArgb(opaque, shade, shade, shade)))
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(opaque, color)))
				{
					graphics.FillRectangle(fill, inner);
					graphics.FillPolygon(background, body);
					graphics.DrawPolygon(Pens.Gray, body);
					graphics.DrawRectangle(Pens.Gray, rec);
				}
			}
			break;
		}
	}

	/// <summary>
	/// SetScale adds the offset to the result of ValueToPosition, which undoes this conversion. A
	/// scale of zero gives infinite or NaN values here.
	/// </summary>
	private double PositionToValue(double value)
	{
		return (value - (double)offset) * ConstantProvider.GetDouble(4) / (double)scale;
	}

	private double ValueToPosition(double value)
	{
		return (double)scale * value / ConstantProvider.GetDouble(4);
	}

	private void UpdateRange()
	{
		if (isStart)
		{
			range.StartValue = PositionToValue(position);
		}
		else
		{
			range.EndValue = PositionToValue(position);
		}
	}

	/// <summary>
	/// The stored value stays fixed and the pixel position moves. X is found by truncation here,
	/// not by rounding, so position 40.7 with width 8 gives X 36, while SetValue gives 37.
	/// </summary>
	public void SetScale(int value)
	{
		scale = value;
		double num = ((!isStart) ? range.EndValue : range.StartValue);
		position = (snapPosition = ValueToPosition(num) + (double)offset);
		bounds.X = (int)position - bounds.Width / 2;
	}

	public void Nudge(double delta)
	{
		SetValue(position + delta);
	}

	public bool HandleMouse(int x, int y, bool select)
	{
		// Cleared first, so any miss deselects the marker. The edge tests are inclusive and
		// widened by hitMargin sideways.
		isSelected = false;
		if (x < bounds.X - hitMargin)
		{
			return false;
		}
		if (x > bounds.X + bounds.Width + hitMargin)
		{
			return false;
		}
		if (y < bounds.Y)
		{
			return false;
		}
		if (y > bounds.Y + bounds.Height)
		{
			return false;
		}
		lastMouseX = x;
		isSelected = select;
		return true;
	}

	public int GetRoundedSnap()
	{
		return (int)Math.Round(snapPosition, MidpointRounding.AwayFromZero);
	}

	public float GetValueFloat()
	{
		return (float)position;
	}

	public int GetRoundedValue()
	{
		return (int)Math.Round(position, MidpointRounding.AwayFromZero);
	}

	public void ResetSnap()
	{
		snapPosition = position;
	}

	public void SetValue(double value)
	{
		position = value;
		// Uses the same centring as the constructor, then UpdateRange converts the new position
		// into range.
		bounds.X = (int)Math.Round(position, MidpointRounding.AwayFromZero) - bounds.Width / 2;
		UpdateRange();
	}

	public Point GetCenter()
	{
		// Integer halving, so an odd width puts the centre left of the true middle.
		return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
	}
}
