/*
 * Keeps one row of gradient stops for a list of zones and lets the user select, move, spread and
 * draw them. LoadZones builds two stops per zone, its start and then its end, placed on a
 * horizontal track. The track's start and length are static, so every CellGrid shares them and the
 * last constructor or Resize call sets them for all. The selection methods set each stop's Mode
 * and its partner's from the held keyboard modifiers. MoveMarkedStops and SpreadMarkedStops
 * reposition the marked stops while keeping the list in position order, and Draw paints colour
 * spans between neighbouring stops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pencil4_Spreadsheet_Max.UI;
using System.Windows.Forms;

internal sealed class CellGrid
{


	/// <summary>
	/// Static and shared by every instance, so constructing or resizing one grid changes the bounds
	/// every other grid uses in MoveMarkedStops and Draw.
	/// </summary>
	private static int trackLength;


	/// <summary>
	/// Static left end of the track, taken from the origin X of the most recently constructed grid;
	/// Resize does not change it.
	/// </summary>
	private static int trackStart;


	/// <summary>
	/// Stops sit in pairs, each zone's start then its end. SelectStop and SelectStopsInRect find a
	/// partner by position within its pair, so adding or removing single stops would pair the wrong
	/// stops.
	/// </summary>
	public List<GradientStop> Stops;


	/// <summary>
	/// The top coordinate passed to every stop that LoadZones creates.
	/// </summary>
	private int stopTop;


	/// <summary>
	/// Read only by LoadZones, so a size change from ScaleForDpi affects only stops created
	/// afterwards.
	/// </summary>
	private int stopWidth;


	private int stopHeight;


	/// <summary>
	/// Set by HitTestStops, depending on whether the hit stop was already marked or a modifier was
	/// held; read through IsLocked.
	/// </summary>
	private bool locked;


	/// <summary>
	/// X becomes the shared track start and offsets every stop position in LoadZones; Y is the top
	/// of the filled row in Draw.
	/// </summary>
	private Point origin;


	/// <summary>
	/// Width sets the track length once in the constructor; Height is the height of each colour
	/// span in Draw.
	/// </summary>
	private Size size;

	public bool IsLocked()
	{
		return locked;
	}

	/// <summary>
	/// Recomputes the shared length with the same formula as the constructor, keeping the margin
	/// derived from trackStart, and passes it to each stop so their scaled positions follow the new
	/// width.
	/// </summary>
	public void Resize(int width)
	{
		trackLength = width - ConstantProvider.GetInt(7) * trackStart;
		for (int i = 0; i < Stops.Count; i++)
		{
			Stops[i].SetScale(trackLength);
		}
	}

	/// <summary>
	/// Calls ApplyToTarget on each stop in list order.
	/// </summary>
	public void ResetCells()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			Stops[i].ApplyToTarget();
		}
	}

	public static int GetBaseExtent()
	{
		return trackStart;
	}

	/// <summary>
	/// The right end of the track. For example, a start of 10 and a length of 100 give 110, the
	/// bound used for the last stop when moving right.
	/// </summary>
	public static int GetTotalExtent()
	{
		return trackStart + trackLength;
	}

	/// <summary>
	/// Both parameters are ignored. Every stop is applied first through ResetCells, then validated
	/// from the last stop back to the first.
	/// </summary>
	public void UpdateCellSelection(bool e, bool m)
	{
		ResetCells();
		for (int num = Stops.Count - ConstantProvider.GetInt(0); num >= ConstantProvider.GetInt(5); num -= ConstantProvider.GetInt(0))
		{
			Stops[num].ValidateTarget();
		}
	}

	/// <summary>
	/// Sets every stop to the same Mode value, whatever its current selection.
	/// </summary>
	public void ResetStates()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			Stops[i].Mode = ConstantProvider.GetInt(3);
		}
	}

	/// <summary>
	/// Reads the screen DPI through a Graphics for the desktop window handle and scales the height
	/// and width by the vertical and horizontal ratios respectively.
	/// </summary>
	private void ScaleForDpi()
	{
		using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
		{
			float horizontalResolution = graphics.DpiX / ConstantProvider.GetFloat(0);
			float verticalResolution = graphics.DpiY / ConstantProvider.GetFloat(0);
			stopHeight = (int)(ConstantProvider.GetFloat(12) * verticalResolution);
			stopWidth = (int)(ConstantProvider.GetFloat(22) * horizontalResolution);
		}
	}

	/// <summary>
	/// The track spans size.Width minus a margin that is a multiple of location.X. Constructing a
	/// grid overwrites the static track fields used by all grids.
	/// </summary>
	public CellGrid(Point location, Size barSize, int top)
	{
		stopWidth = ConstantProvider.GetInt(42);
		stopHeight = ConstantProvider.GetInt(58);
		Stops = new List<GradientStop>();
		origin = location;
		trackStart = origin.X;
		locked = ConstantProvider.GetInt(5) != 0;
		stopTop = top;
		size = barSize;
		trackLength = size.Width - ConstantProvider.GetInt(7) * origin.X;
	}

	public void ResetSnaps()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			Stops[i].ResetSnap();
		}
	}

	/// <summary>
	/// Callers of SpreadMarkedStops pass a count of marked stops, which this method supplies.
	/// </summary>
	public int CountMarkedStops()
	{
		int num = ConstantProvider.GetInt(5);
		for (int i = 0; i < Stops.Count; i++)
		{
			if (Stops[i].Mode == ConstantProvider.GetInt(7))
			{
				num += ConstantProvider.GetInt(0);
			}
		}
		return num;
	}

	/// <summary>
	/// Returns at the first marked stop, so only an empty or fully unmarked list gives the second
	/// result.
	/// </summary>
	public bool HasMarkedStop()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			if (Stops[i].Mode == ConstantProvider.GetInt(7))
			{
				return ConstantProvider.GetInt(0) != 0;
			}
		}
		return ConstantProvider.GetInt(5) != 0;
	}

	/// <summary>
	/// Because the move methods keep the list in position order, the first marked stop is also the
	/// leftmost one. Returns -1 when there is none, including for an empty list.
	/// </summary>
	public int GetFirstMarkedKey()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			GradientStop cell = Stops[i];
			if (cell.Mode == ConstantProvider.GetInt(7))
			{
				return cell.GetRoundedValue();
			}
		}
		return -1;
	}

	/// <summary>
	/// Walks backwards, so this gives the rightmost marked stop, or -1 when none is marked.
	/// </summary>
	public int GetLastMarkedKey()
	{
		for (int num = Stops.Count - ConstantProvider.GetInt(0); num >= ConstantProvider.GetInt(5); num -= ConstantProvider.GetInt(0))
		{
			if (Stops[num].Mode == ConstantProvider.GetInt(7))
			{
				return Stops[num].GetRoundedValue();
			}
		}
		return -1;
	}

	private Color AdjustColor(Color color)
	{
		return color;
	}

	/// <summary>
	/// Replaces all stops. Each colour goes through the current document's gamma converter. Both
	/// stops of a zone share that colour and the zone object and differ only in their final flag.
	/// For example, a zone Start equal to ToTrackUnits' divisor lands at origin.X plus the full
	/// track length.
	/// </summary>
	public void LoadZones(List<IZone> zones)
	{
		Stops.Clear();
		IGammaConverter gammaConverter = SheetView.CurrentDocument.GetContext().GammaConverter;
		foreach (IZone item in zones)
		{
			Stops.Add(new GradientStop(gammaConverter.Convert(AdjustColor(item.Blend.Color)), ToTrackUnits(item.Start) + origin.X, stopTop, stopWidth, stopHeight, trackLength, trackStart, item, ConstantProvider.GetInt(0) != 0));
			Stops.Add(new GradientStop(gammaConverter.Convert(AdjustColor(item.Blend.Color)), ToTrackUnits(item.End) + origin.X, stopTop, stopWidth, stopHeight, trackLength, trackStart, item, ConstantProvider.GetInt(5) != 0));
		}
	}

	public void ClearMarks()
	{
		for (int i = 0; i < Stops.Count; i++)
		{
			Stops[i].Mode = ConstantProvider.GetInt(5);
		}
	}

	/// <summary>
	/// Range mode needs every bit of its modifier mask held; add mode needs any bit of its mask.
	/// With neither and keepSelection false, all marks are cleared before the stop is handled.
	/// </summary>
	public void SelectStop(GradientStop stop, bool keepSelection, bool allowRange)
	{
		bool rangeMode = ((int)Control.ModifierKeys & ConstantProvider.GetInt(79)) == ConstantProvider.GetInt(79);
		bool addMode = (uint)((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) > (uint)ConstantProvider.GetInt(5);
		if (!keepSelection && !rangeMode && !addMode)
		{
			ClearMarks();
		}
		int index = ConstantProvider.GetInt(5);
		foreach (GradientStop cell in Stops)
		{
			// Stops are compared by reference, so only the exact instance passed in is changed.
			if (cell == stop)
			{
				// The partner is the other stop of the same zone, found by the stop's place within
				// the pair that LoadZones added together.
				GradientStop partner = ((index % ConstantProvider.GetInt(7) == 0) ? Stops[index + ConstantProvider.GetInt(0)] : Stops[index - ConstantProvider.GetInt(0)]);
				// Range handling needs allowRange as well as the modifier; without it, a
				// range-mode click falls through to the add or plain branch.
				if (rangeMode && allowRange)
				{
					// Case 0 or 3 marks the stop and moves a partner in 0 or 3 to the partner
					// value. Case 1 marks both. Case 2 with a marked partner gives this stop the
					// partner value; otherwise both get the value ClearMarks uses.
					switch (cell.Mode)
					{
					case 0:
					case 3:
						cell.Mode = ConstantProvider.GetInt(7);
						if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
						{
							partner.Mode = ConstantProvider.GetInt(0);
						}
						break;
					case 1:
						cell.Mode = ConstantProvider.GetInt(7);
						partner.Mode = ConstantProvider.GetInt(7);
						break;
					case 2:
						if (partner.Mode == ConstantProvider.GetInt(7))
						{
							cell.Mode = ConstantProvider.GetInt(0);
						}
						else
						{
							cell.Mode = ConstantProvider.GetInt(5);
							partner.Mode = ConstantProvider.GetInt(5);
						}
						break;
					}
				}
				else if (addMode)
				{
					// Same as range mode but with no case for 2, so adding never unmarks a stop.
					switch (cell.Mode)
					{
					case 0:
					case 3:
						cell.Mode = ConstantProvider.GetInt(7);
						if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
						{
							partner.Mode = ConstantProvider.GetInt(0);
						}
						break;
					case 1:
						cell.Mode = ConstantProvider.GetInt(7);
						partner.Mode = ConstantProvider.GetInt(7);
						break;
					}
				}
				else
				{
					// A plain click marks the stop whatever its mode and lifts an unmarked partner
					// in the same way.
					cell.Mode = ConstantProvider.GetInt(7);
					if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
					{
						partner.Mode = ConstantProvider.GetInt(0);
					}
				}
			}
			// foreach gives no index, so this counter tracks the position the partner lookup
			// needs.
			index += ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// Applies SelectStop's rules to every stop whose HitTest matches the rectangle, with range
	/// mode depending only on the modifier. When both stops of a pair lie inside, the second one
	/// handled sees the partner mode the first one set.
	/// </summary>
	public void SelectStopsInRect(Rectangle rect, bool keepSelection, bool x)
	{
		bool rangeMode = ((int)Control.ModifierKeys & ConstantProvider.GetInt(79)) == ConstantProvider.GetInt(79);
		bool addMode = (uint)((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) > (uint)ConstantProvider.GetInt(5);
		if (!keepSelection && !rangeMode && !addMode)
		{
			ClearMarks();
		}
		int index = ConstantProvider.GetInt(5);
		foreach (GradientStop cell in Stops)
		{
			if (cell.HitTest(rect))
			{
				GradientStop partner = ((index % ConstantProvider.GetInt(7) == 0) ? Stops[index + ConstantProvider.GetInt(0)] : Stops[index - ConstantProvider.GetInt(0)]);
				if (rangeMode)
				{
					switch (cell.Mode)
					{
					case 1:
						cell.Mode = ConstantProvider.GetInt(7);
						partner.Mode = ConstantProvider.GetInt(7);
						break;
					case 2:
						if (partner.Mode == ConstantProvider.GetInt(7))
						{
							cell.Mode = ConstantProvider.GetInt(0);
						}
						else
						{
							cell.Mode = ConstantProvider.GetInt(5);
							partner.Mode = ConstantProvider.GetInt(5);
						}
						break;
					case 0:
					case 3:
						cell.Mode = ConstantProvider.GetInt(7);
						if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
						{
							partner.Mode = ConstantProvider.GetInt(0);
						}
						break;
					}
				}
				else if (addMode)
				{
					switch (cell.Mode)
					{
					case 0:
					case 3:
						cell.Mode = ConstantProvider.GetInt(7);
						if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
						{
							partner.Mode = ConstantProvider.GetInt(0);
						}
						break;
					case 1:
						cell.Mode = ConstantProvider.GetInt(7);
						partner.Mode = ConstantProvider.GetInt(7);
						break;
					}
				}
				else
				{
					cell.Mode = ConstantProvider.GetInt(7);
					if (partner.Mode == 0 || partner.Mode == ConstantProvider.GetInt(3))
					{
						partner.Mode = ConstantProvider.GetInt(0);
					}
				}
			}
			index += ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// Only the first stop in list order whose HandleMouse accepts the point decides the outcome;
	/// later stops are not asked. The result differs between a hit and no hit.
	/// </summary>
	public bool HitTestStops(int mouseX, int mouseY, bool select)
	{
		foreach (GradientStop cell in Stops)
		{
			if (!cell.HandleMouse(mouseX, mouseY, select))
			{
				continue;
			}
			// An unmarked hit with no modifiers clears every mark, including the hit stop's, after
			// HandleMouse has already run on it.
			if (cell.Mode != ConstantProvider.GetInt(7) && ((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) == 0 && ((int)Control.ModifierKeys & ConstantProvider.GetInt(79)) == 0)
			{
				locked = ConstantProvider.GetInt(0) != 0;
				ClearMarks();
			}
			else
			{
				locked = ConstantProvider.GetInt(5) != 0;
			}
			return ConstantProvider.GetInt(0) != 0;
		}
		return ConstantProvider.GetInt(5) != 0;
	}

	/// <summary>
	/// When scaled is false, position is ignored and delta is returned unchanged.
	/// </summary>
	public double ScaleValue(double position, bool scaled, int delta, int pivot, int span)
	{
		// For example, position 40, pivot 10, delta 6 and span 20 give |40-10|*6/20 = 9. A zero
		// span gives infinity or NaN in double arithmetic rather than an exception.
		if (scaled)
		{
			return Math.Abs(position - pivot) * delta / span;
		}
		return delta;
	}

	/// <summary>
	/// Spreads the marked stops evenly over the span of width from start. The span is first clamped
	/// to the keys of the first and last stops, and then, with the add modifier held (as
	/// MoveMarkedStops clamps a move), to the neighbours just outside the marked block; without it
	/// the order passes push those neighbours along.
	/// </summary>
	public void SpreadMarkedStops(int width, int start, int count)
	{
		int num = count;
		bool flag = ConstantProvider.GetInt(5) != 0;
		// Holding any add-modifier bit switches on the second clamp against the marked block's
		// neighbours.
		if (((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) != 0)
		{
			flag = ConstantProvider.GetInt(0) != 0;
		}
		// Clamps the span end to the last stop's key, then to the first stop's key.
		if (width + start >= Stops[Stops.Count - ConstantProvider.GetInt(0)].GetRoundedValue())
		{
			width = Stops[Stops.Count - ConstantProvider.GetInt(0)].GetRoundedValue() - start;
		}
		if (width + start <= Stops[ConstantProvider.GetInt(5)].GetRoundedValue())
		{
			width = Stops[ConstantProvider.GetInt(5)].GetRoundedValue() - start;
		}
		if (flag)
		{
			// Finds the lowest and highest indices of marked stops so their outside neighbours can
			// bound the spread.
			int num2 = Stops.Count;
			int num3 = ConstantProvider.GetInt(5);
			for (int i = ConstantProvider.GetInt(0); i < Stops.Count - ConstantProvider.GetInt(0); i += ConstantProvider.GetInt(0))
			{
				if (Stops[i].Mode == ConstantProvider.GetInt(7))
				{
					if (num2 > i)
					{
						num2 = i;
					}
					if (num3 < i)
					{
						num3 = i;
					}
				}
			}
			if (width + start >= Stops[num3 + ConstantProvider.GetInt(0)].GetRoundedValue())
			{
				width = Stops[num3 + ConstantProvider.GetInt(0)].GetRoundedValue() - start;
			}
			if (width + start <= Stops[num2 - ConstantProvider.GetInt(0)].GetRoundedValue())
			{
				width = Stops[num2 - ConstantProvider.GetInt(0)].GetRoundedValue() - start;
			}
		}
		int num4 = ConstantProvider.GetInt(5);
		// Nothing is spread when count is too small to give a step; this also avoids
		// dividing by zero just below.
		if (num <= ConstantProvider.GetInt(0))
		{
			return;
		}
		// num5 is the even step between consecutive marked stops; it is negative when width is
		// negative.
		float num5 = (float)width / (float)(num - ConstantProvider.GetInt(0));
		// Above the threshold, marked stops are placed upward from start in list order. Otherwise
		// the first marked stop goes to start + width and each next one steps back toward start.
		if (width > ConstantProvider.GetInt(5))
		{
			float num6 = start;
			foreach (GradientStop item in Stops)
			{
				if (item.Mode == ConstantProvider.GetInt(7))
				{
					item.SetValue(num6);
					num6 += num5;
					num4 += ConstantProvider.GetInt(0);
					if (num4 == num)
					{
						// The last marked stop is pinned exactly to start + width, so float rounding in
						// the accumulated step cannot leave it short.
						item.SetValue(start + width);
					}
				}
			}
			// Forward pass: any stop not above its predecessor is raised to the predecessor's key,
			// keeping keys non-decreasing.
			for (int j = ConstantProvider.GetInt(0); j < Stops.Count - ConstantProvider.GetInt(0); j += ConstantProvider.GetInt(0))
			{
				if (Stops[j].GetRoundedValue() <= Stops[j - ConstantProvider.GetInt(0)].GetRoundedValue())
				{
					Stops[j].SetValue(Stops[j - ConstantProvider.GetInt(0)].GetRoundedValue());
				}
			}
			return;
		}
		float num7 = start + width;
		foreach (GradientStop item2 in Stops)
		{
			if (item2.Mode == ConstantProvider.GetInt(7))
			{
				item2.SetValue(num7);
				num7 -= num5;
			}
		}
		// Backward pass: an earlier stop at or above its successor is lowered onto it, so pushed
		// neighbours move down.
		for (int num8 = Stops.Count - ConstantProvider.GetInt(7); num8 > ConstantProvider.GetInt(5); num8 -= ConstantProvider.GetInt(0))
		{
			if (Stops[num8].GetRoundedValue() <= Stops[num8 - ConstantProvider.GetInt(0)].GetRoundedValue())
			{
				Stops[num8 - ConstantProvider.GetInt(0)].SetValue(Stops[num8].GetRoundedValue());
			}
		}
	}

	/// <summary>
	/// Moves the marked stops by delta. Positive moves walk from the end and negative moves walk from
	/// the start, so the leading stop is clamped first. Each move is limited by upperLimit above and lowerLimit
	/// below.
	/// </summary>
	public void MoveMarkedStops(int delta, bool keepOrder, bool scaled = false, int pivot = 0, int span = 0, int lowerLimit = 0, int upperLimit = 1000000, int unclampedSide = 0)
	{
		// step carries the raw delta only for the direction test and the first clamp. Each stop
		// then gets its own step from ScaleValue.
		double step = delta;
		// The flag clamps delta only once, at the leading marked stop, against its neighbour or the
		// track end, so the whole group keeps its spacing. unclampedSide can turn this clamp off in one
		// direction.
		bool flag = ConstantProvider.GetInt(0) != 0;
		if (keepOrder)
		{
			// A zero delta matches neither direction and moves nothing.
			if (step > ConstantProvider.GetDouble(0))
			{
				for (int num6 = Stops.Count - ConstantProvider.GetInt(7); num6 > ConstantProvider.GetInt(5); num6 -= ConstantProvider.GetInt(0))
				{
					if (Stops[num6].Mode != ConstantProvider.GetInt(7))
					{
						continue;
					}
					// With keepOrder set, a stop may not pass the next stop; the last stop is bounded by
					// the track end instead.
					int num7 = ((num6 != Stops.Count - ConstantProvider.GetInt(0)) ? Stops[num6 + ConstantProvider.GetInt(0)].GetRoundedValue() : (trackLength + trackStart));
					if (flag && unclampedSide != ConstantProvider.GetInt(30))
					{
						if (Stops[num6].GetRoundedValue() + step >= num7)
						{
							delta = num7 - Stops[num6].GetRoundedValue();
						}
						flag = ConstantProvider.GetInt(5) != 0;
					}
					// upperLimit is applied after the group clamp, so it stops individual stops
					// without shrinking delta for the others.
					num7 = Math.Min(num7, upperLimit);
					// With scaled set, each stop moves in proportion to its snap position's
					// distance from pivot, so stops far from the pivot travel further.
					step = ScaleValue(Stops[num6].GetRoundedSnap(), scaled, delta, pivot, span);
					if (Stops[num6].GetRoundedValue() + step < num7)
					{
						Stops[num6].Nudge(step);
						continue;
					}
					// A stop that would reach or pass its bound is placed exactly on it.
					Stops[num6].SetValue(num7);
				}
				return;
			}
			if (step < ConstantProvider.GetDouble(0))
			{
				for (int num8 = ConstantProvider.GetInt(0); num8 < Stops.Count - ConstantProvider.GetInt(0); num8 += ConstantProvider.GetInt(0))
				{
					if (Stops[num8].Mode != ConstantProvider.GetInt(7))
					{
						continue;
					}
					// The first stop is bounded by the track start rather than a predecessor.
					int num9 = ((num8 != 0) ? Stops[num8 - ConstantProvider.GetInt(0)].GetRoundedValue() : trackStart);
					if (flag && unclampedSide != ConstantProvider.GetInt(31))
					{
						if (Stops[num8].GetRoundedValue() + step <= num9)
						{
							delta = num9 - Stops[num8].GetRoundedValue();
						}
						flag = ConstantProvider.GetInt(5) != 0;
					}
					// lowerLimit bounds each stop individually, as upperLimit does when moving
					// right.
					num9 = Math.Max(num9, lowerLimit);
					step = ScaleValue(Stops[num8].GetRoundedSnap(), scaled, delta, pivot, span);
					if (Stops[num8].GetRoundedValue() + step > num9)
					{
						Stops[num8].Nudge(step);
						continue;
					}
					Stops[num8].SetValue(num9);
				}
			}
			return;
		}
		if (step > ConstantProvider.GetDouble(0))
		{
			for (int num10 = Stops.Count - ConstantProvider.GetInt(7); num10 > ConstantProvider.GetInt(5); num10 -= ConstantProvider.GetInt(0))
			{
				if (Stops[num10].Mode != ConstantProvider.GetInt(7))
				{
					continue;
				}
				// Without keepOrder, stops are bounded only by the track ends, and any later stops they
				// overtake are pushed along to keep the list ordered.
				int num11 = trackLength + trackStart;
				if (flag && unclampedSide != ConstantProvider.GetInt(30))
				{
					if (Stops[num10].GetRoundedValue() + step >= num11)
					{
						delta = num11 - Stops[num10].GetRoundedValue();
					}
					flag = ConstantProvider.GetInt(5) != 0;
				}
				num11 = Math.Min(num11, upperLimit);
				step = ScaleValue(Stops[num10].GetRoundedSnap(), scaled, delta, pivot, span);
				if (Stops[num10].GetRoundedValue() + step < num11)
				{
					Stops[num10].Nudge(step);
					// Any later stop now at or below the moved stop is set to its value, so the
					// list stays in position order.
					for (int num12 = num10 + ConstantProvider.GetInt(0); num12 < Stops.Count; num12 += ConstantProvider.GetInt(0))
					{
						if (Stops[num10].GetValueFloat() >= Stops[num12].GetValueFloat())
						{
							Stops[num12].SetValue(Stops[num10].GetValueFloat());
							Stops[num10].SetValue(Stops[num10].GetValueFloat());
						}
					}
				}
				else
				{
					Stops[num10].SetValue(num11);
					for (int num13 = num10 + ConstantProvider.GetInt(0); num13 < Stops.Count; num13 += ConstantProvider.GetInt(0))
					{
						if (Stops[num10].GetValueFloat() >= Stops[num13].GetValueFloat())
						{
							Stops[num13].SetValue(Stops[num10].GetValueFloat());
							Stops[num10].SetValue(Stops[num10].GetValueFloat());
						}
					}
				}
			}
			return;
		}
		if (!(step < ConstantProvider.GetDouble(0)))
		{
			return;
		}
		for (int num14 = ConstantProvider.GetInt(0); num14 < Stops.Count - ConstantProvider.GetInt(0); num14 += ConstantProvider.GetInt(0))
		{
			if (Stops[num14].Mode != ConstantProvider.GetInt(7))
			{
				continue;
			}
			int num15 = trackStart;
			if (flag && unclampedSide != ConstantProvider.GetInt(31))
			{
				if (Stops[num14].GetRoundedValue() + step <= num15)
				{
					delta = num15 - Stops[num14].GetRoundedValue();
				}
				flag = ConstantProvider.GetInt(5) != 0;
			}
			num15 = Math.Max(num15, lowerLimit);
			step = ScaleValue(Stops[num14].GetRoundedSnap(), scaled, delta, pivot, span);
			if (Stops[num14].GetRoundedValue() + step > num15)
			{
				Stops[num14].Nudge(step);
				// Earlier stops now at or above the moved stop are pulled down to it, mirroring
				// the push when moving right.
				for (int num16 = num14 - ConstantProvider.GetInt(0); num16 > ConstantProvider.GetInt(5); num16 -= ConstantProvider.GetInt(0))
				{
					if (Stops[num14].GetValueFloat() <= Stops[num16].GetValueFloat())
					{
						Stops[num16].SetValue(Stops[num14].GetValueFloat());
						Stops[num14].SetValue(Stops[num14].GetValueFloat());
					}
				}
			}
			else
			{
				Stops[num14].SetValue(num15);
				for (int num17 = num14 - ConstantProvider.GetInt(0); num17 > ConstantProvider.GetInt(5); num17 -= ConstantProvider.GetInt(0))
				{
					if (Stops[num14].GetValueFloat() <= Stops[num17].GetValueFloat())
					{
						Stops[num17].SetValue(Stops[num14].GetValueFloat());
						Stops[num14].SetValue(Stops[num14].GetValueFloat());
					}
				}
			}
		}
	}

	/// <summary>
	/// Painting from last to first leaves earlier stops on top where stops overlap.
	/// </summary>
	public void DrawStops(Graphics graphics)
	{
		int num = Stops.Count - ConstantProvider.GetInt(0);
		while (num >= ConstantProvider.GetInt(5))
		{
			Stops[num].Paint(graphics, Brushes.Black);
			num -= ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// Fills the grid's row with its zones' colours, then draws the stops. Each span between two
	/// neighbouring stops blends from the left stop's colour to the right one's, so a zone is plain
	/// between its own two stops and blends into the next zone up to that zone's start.
	/// </summary>
	public void Draw(Graphics graphics)
	{
		// The first span starts at the track start, left of any stop.
		int left = trackStart;
		// The extra pass after the last stop covers the span up to the track end; an empty list
		// draws no fill at all.
		for (int i = 0; Stops.Count > 0 && i <= Stops.Count; i++)
		{
			// For example, with a track from 10 to 110 and stops at 40 and 70: 10–40 uses the
			// first stop's colour at both ends, 40–70 blends, and 70–110 uses the last stop's
			// colour.
			int right = i < Stops.Count ? Stops[i].GetRoundedValue() : trackStart + trackLength;
			// Zero-width spans, such as two stops at the same key, are skipped without moving
			// left.
			if (right > left)
			{
				// The brush overlaps the span by a pixel on each side, so its wrapped edge colours are not drawn.
				using (Brush brush = new LinearGradientBrush(new Rectangle(left - 1, origin.Y, right - left + 2, size.Height), Stops[Math.Max(i - 1, 0)].GetFillColor(), Stops[Math.Min(i, Stops.Count - 1)].GetFillColor(), 0f))
				{
					graphics.FillRectangle(brush, left, origin.Y, right - left, size.Height);
				}
				left = right;
			}
		}
		DrawStops(graphics);
	}

	/// <summary>
	/// Rows past the visible cap have no room for a bar: only their stops are drawn, unselected ones
	/// in the faded look of mode 0.
	/// </summary>
	public void DrawDimmed(Graphics graphics)
	{
		// Walks backwards like DrawStops, so the same stops end up on top.
		for (int i = Stops.Count - 1; i >= 0; i--)
		{
			int mode = Stops[i].Mode;
			// Mode is swapped only while painting and then restored, so the selection state is
			// left unchanged.
			Stops[i].Mode = mode == 3 ? 0 : mode;
			Stops[i].Paint(graphics, Brushes.Black);
			Stops[i].Mode = mode;
		}
	}

	/// <summary>
	/// Gives an offset from the track start in proportion to the track length; LoadZones adds
	/// origin.X to it.
	/// </summary>
	private double ToTrackUnits(double value)
	{
		return trackLength * value / ConstantProvider.GetDouble(4);
	}
}
