using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pencil4_Spreadsheet_Max.UI;

internal sealed class CellGrid
{


	private static int trackLength;


	private static int trackStart;


	public List<GradientStop> Cells;


	private int ownerIndex;


	private int markerHeight;


	private int markerWidth;


	private bool locked;


	private Point origin;


	private Size size;

	public bool IsLocked()
	{
		return locked;
	}

	/// <summary>
	/// Recomputes the shared static track length with the same formula as the constructor, then
	/// hands the new length to every stop.
	/// </summary>
	public void ShiftCells(int e)
	{
		trackLength = e - ConstantProvider.GetInt(7) * trackStart;
		for (int i = 0; i < Cells.Count; i++)
		{
			CellShifter.knw(Cells[i], trackLength);
		}
	}

	public void ResetCells()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			CellResetter.kny(Cells[i]);
		}
	}

	/// <summary>
	/// Reads a static field, so every grid reports the extent set by the most recently constructed
	/// grid.
	/// </summary>
	public static int GetBaseExtent()
	{
		return trackStart;
	}

	public static int GetTotalExtent()
	{
		return trackStart + trackLength;
	}

	/// <summary>
	/// Walks the list from the end towards the start, so the last stop is activated first.
	/// </summary>
	public void UpdateCellSelection(bool e, bool m)
	{
		GridPreparer.koa(this);
		for (int num = Cells.Count - ConstantProvider.GetInt(0); num >= ConstantProvider.GetInt(5); num -= ConstantProvider.GetInt(0))
		{
			CellActivator.koc(Cells[num]);
		}
	}

	public void ResetStates()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			Cells[i].Mode = ConstantProvider.GetInt(3);
		}
	}

	private void ScaleForDpi()
	{
		using (Graphics graphics = GraphicsFactory2.gfs(IntPtr.Zero))
		{
			float horizontalResolution = DpiHelper.fzz(graphics) / ConstantProvider.GetFloat(0);
			float verticalResolution = GraphicsMeasure.gab(graphics) / ConstantProvider.GetFloat(0);
			markerWidth = (int)(ConstantProvider.GetFloat(12) * verticalResolution);
			markerHeight = (int)(ConstantProvider.GetFloat(22) * horizontalResolution);
		}
	}

	/// <summary>
	/// Every new grid overwrites the static trackStart and trackLength, so it changes the extents
	/// that all other grids and their stops read.
	/// </summary>
	public CellGrid(Point e, Size m, int x)
	{
		markerHeight = ConstantProvider.GetInt(42);
		markerWidth = ConstantProvider.GetInt(58);
		Cells = new List<GradientStop>();
		origin = e;
		// The track starts at a coordinate taken from the origin, and the same value is subtracted
		// again below to get the usable length.
		trackStart = PointHelper.gha(ref origin);
		locked = ConstantProvider.GetInt(5) != 0;
		ownerIndex = x;
		size = m;
		trackLength = DimensionConverter.gbd(ref size) - ConstantProvider.GetInt(7) * PointHelper.gha(ref origin);
	}

	public void RefreshCells()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			CellInvalidator.koi(Cells[i]);
		}
	}

	public int CountMarkedCells()
	{
		int num = ConstantProvider.GetInt(5);
		for (int i = 0; i < Cells.Count; i++)
		{
			if (Cells[i].Mode == ConstantProvider.GetInt(7))
			{
				num += ConstantProvider.GetInt(0);
			}
		}
		return num;
	}

	public bool HasMarkedCell()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			if (Cells[i].Mode == ConstantProvider.GetInt(7))
			{
				return ConstantProvider.GetInt(0) != 0;
			}
		}
		return ConstantProvider.GetInt(5) != 0;
	}

	/// <summary>
	/// Returns -1 when no stop is marked; callers must check for it before using the result as a
	/// key.
	/// </summary>
	public int GetFirstMarkedKey()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			GradientStop cell = Cells[i];
			if (cell.Mode == ConstantProvider.GetInt(7))
			{
				return CellKeyProvider.key(cell);
			}
		}
		return -1;
	}

	/// <summary>
	/// Scans from the end, so this finds the marked stop with the highest index, or -1 when none is
	/// marked.
	/// </summary>
	public int GetLastMarkedKey()
	{
		for (int num = Cells.Count - ConstantProvider.GetInt(0); num >= ConstantProvider.GetInt(5); num -= ConstantProvider.GetInt(0))
		{
			if (Cells[num].Mode == ConstantProvider.GetInt(7))
			{
				return CellKeyProvider.key(Cells[num]);
			}
		}
		return -1;
	}

	private Color AdjustColor(Color e)
	{
		return e;
	}

	/// <summary>
	/// Rebuilds the list from scratch and adds two stops per zone, one for its start value and one
	/// for its end value. The pairing code elsewhere depends on this order, so a zone must never
	/// add only one stop.
	/// </summary>
	public void AppendDataPoints(List<IZone> e)
	{
		Cells.Clear();
		IGammaConverter p = FontLookup.kom(GraphicsProvider.gfo(SheetView.CurrentDocument));
		foreach (IZone item in e)
		{
			// The two stops of a zone share the same converted colour position and differ only in
			// the offset source and the final flag.
			Cells.Add(CellFactory.kpa(PositionCalculator.kou(p, AdjustColor(ValueConverter.koq(DataPointConverter.koo(item)))), ToTrackUnits(ValueTransform.kow(item)) + PointHelper.gha(ref origin), ownerIndex, markerHeight, markerWidth, trackLength, trackStart, item, ConstantProvider.GetInt(0) != 0));
			Cells.Add(CellFactory.kpa(PositionCalculator.kou(p, AdjustColor(ValueConverter.koq(DataPointConverter.koo(item)))), ToTrackUnits(EndValueConverter.kpe(item)) + PointHelper.gha(ref origin), ownerIndex, markerHeight, markerWidth, trackLength, trackStart, item, ConstantProvider.GetInt(5) != 0));
		}
	}

	public void ClearMarks()
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			Cells[i].Mode = ConstantProvider.GetInt(5);
		}
	}

	/// <summary>
	/// Selection rules for one clicked stop. The modifier state is read here, and the current
	/// selection is realigned only for a plain click that is not told to keep it.
	/// </summary>
	public void UpdateNeighborStates(GradientStop e, bool m, bool x)
	{
		bool rangeMode = ((int)ModifierState.jue() & ConstantProvider.GetInt(79)) == ConstantProvider.GetInt(79);
		bool addMode = (uint)((int)ModifierState.jue() & ConstantProvider.GetInt(93)) > (uint)ConstantProvider.GetInt(5);
		if (!m && !rangeMode && !addMode)
		{
			SelectionAligner.kpg(this);
		}
		int index = ConstantProvider.GetInt(5);
		foreach (GradientStop cell in Cells)
		{
			if (cell == e)
			{
				// The partner is the other stop of the same zone, found by the stop's place within
				// the pair that AppendDataPoints added together.
				GradientStop partner = ((index % ConstantProvider.GetInt(7) == 0) ? Cells[index + ConstantProvider.GetInt(0)] : Cells[index - ConstantProvider.GetInt(0)]);
				if (rangeMode && x)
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
	/// Same rules as the single-click version, applied to every stop that the rectangle hits.
	/// Unlike the click, the range branch here does not need an extra flag.
	/// </summary>
	public void UpdateStatesInRect(Rectangle e, bool m, bool x)
	{
		bool rangeMode = ((int)ModifierState.jue() & ConstantProvider.GetInt(79)) == ConstantProvider.GetInt(79);
		bool addMode = (uint)((int)ModifierState.jue() & ConstantProvider.GetInt(93)) > (uint)ConstantProvider.GetInt(5);
		if (!m && !rangeMode && !addMode)
		{
			SelectionAligner.kpg(this);
		}
		int index = ConstantProvider.GetInt(5);
		foreach (GradientStop cell in Cells)
		{
			if (CellBoundsTester.kpi(cell, e))
			{
				GradientStop partner = ((index % ConstantProvider.GetInt(7) == 0) ? Cells[index + ConstantProvider.GetInt(0)] : Cells[index - ConstantProvider.GetInt(0)]);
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
	/// Stops at the first stop in range. Grabbing an unmarked stop without modifiers sets locked
	/// and realigns the selection; any other hit leaves locked in its other state. Returns one
	/// result on a hit and the other when nothing matched.
	/// </summary>
	public bool CheckCellRange(int e, int m, bool x)
	{
		foreach (GradientStop cell in Cells)
		{
			if (!CellRangeMatcher.kpk(cell, e, m, x))
			{
				continue;
			}
			if (cell.Mode != ConstantProvider.GetInt(7) && ((int)ModifierState.jue() & ConstantProvider.GetInt(93)) == 0 && ((int)ModifierState.jue() & ConstantProvider.GetInt(79)) == 0)
			{
				locked = ConstantProvider.GetInt(0) != 0;
				SelectionAligner.kpg(this);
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
	/// When m is false, the input value is ignored and x is returned unchanged.
	/// </summary>
	public double ScaleValue(double e, bool m, int x, int y, int num)
	{
		if (m)
		{
			return NumericHelper.kpm(e - y) * x / num;
		}
		return x;
	}

	/// <summary>
	/// Spreads the marked stops evenly over a span that starts at m and is e wide. The span is
	/// first clamped to the keys of the first and last stops, and then, with the add modifier held
	/// (as RedistributeValues clamps a move), to the neighbours just outside the marked block;
	/// without it the order passes push those neighbours along.
	/// </summary>
	public void AdjustOffsets(int e, int m, int x)
	{
		int num = x;
		bool flag = ConstantProvider.GetInt(5) != 0;
		if (((int)ModifierState.jue() & ConstantProvider.GetInt(93)) != 0)
		{
			flag = ConstantProvider.GetInt(0) != 0;
		}
		// This clamp indexes the first and last stops directly, so an empty list throws here.
		if (e + m >= CellKeyProvider.key(Cells[Cells.Count - ConstantProvider.GetInt(0)]))
		{
			e = CellKeyProvider.key(Cells[Cells.Count - ConstantProvider.GetInt(0)]) - m;
		}
		if (e + m <= CellKeyProvider.key(Cells[ConstantProvider.GetInt(5)]))
		{
			e = CellKeyProvider.key(Cells[ConstantProvider.GetInt(5)]) - m;
		}
		if (flag)
		{
			int num2 = Cells.Count;
			int num3 = ConstantProvider.GetInt(5);
			for (int i = ConstantProvider.GetInt(0); i < Cells.Count - ConstantProvider.GetInt(0); i += ConstantProvider.GetInt(0))
			{
				if (Cells[i].Mode == ConstantProvider.GetInt(7))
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
			if (e + m >= CellKeyProvider.key(Cells[num3 + ConstantProvider.GetInt(0)]))
			{
				e = CellKeyProvider.key(Cells[num3 + ConstantProvider.GetInt(0)]) - m;
			}
			if (e + m <= CellKeyProvider.key(Cells[num2 - ConstantProvider.GetInt(0)]))
			{
				e = CellKeyProvider.key(Cells[num2 - ConstantProvider.GetInt(0)]) - m;
			}
		}
		int num4 = ConstantProvider.GetInt(5);
		// Nothing is spread when the count x is too small to give a step; this also avoids
		// dividing by zero just below.
		if (num <= ConstantProvider.GetInt(0))
		{
			return;
		}
		float num5 = (float)e / (float)(num - ConstantProvider.GetInt(0));
		if (e > ConstantProvider.GetInt(5))
		{
			float num6 = m;
			foreach (GradientStop item in Cells)
			{
				if (item.Mode == ConstantProvider.GetInt(7))
				{
					CellPositionWriter.kjg(item, num6);
					num6 += num5;
					num4 += ConstantProvider.GetInt(0);
					if (num4 == num)
					{
						// The last marked stop is pinned exactly to m + e, so float rounding in
						// the accumulated step cannot leave it short.
						CellPositionWriter.kjg(item, m + e);
					}
				}
			}
			// A forward pass raises any stop that is not past its predecessor, which keeps keys
			// ordered after the spread.
			for (int j = ConstantProvider.GetInt(0); j < Cells.Count - ConstantProvider.GetInt(0); j += ConstantProvider.GetInt(0))
			{
				if (CellKeyProvider.key(Cells[j]) <= CellKeyProvider.key(Cells[j - ConstantProvider.GetInt(0)]))
				{
					CellPositionWriter.kjg(Cells[j], CellKeyProvider.key(Cells[j - ConstantProvider.GetInt(0)]));
				}
			}
			return;
		}
		// For a negative width the stops are placed from the far end downwards, and the order pass
		// runs backwards to match.
		float num7 = m + e;
		foreach (GradientStop item2 in Cells)
		{
			if (item2.Mode == ConstantProvider.GetInt(7))
			{
				CellPositionWriter.kjg(item2, num7);
				num7 -= num5;
			}
		}
		for (int num8 = Cells.Count - ConstantProvider.GetInt(7); num8 > ConstantProvider.GetInt(5); num8 -= ConstantProvider.GetInt(0))
		{
			if (CellKeyProvider.key(Cells[num8]) <= CellKeyProvider.key(Cells[num8 - ConstantProvider.GetInt(0)]))
			{
				CellPositionWriter.kjg(Cells[num8 - ConstantProvider.GetInt(0)], CellKeyProvider.key(Cells[num8]));
			}
		}
	}

	/// <summary>
	/// Moves the marked stops by e. Positive moves walk from the end and negative moves walk from
	/// the start, so the leading stop is clamped first. Each move is limited by num3 above and num2
	/// below.
	/// </summary>
	public void RedistributeValues(int e, bool m, bool x = false, int y = 0, int num = 0, int num2 = 0, int num3 = 1000000, int num4 = 0)
	{
		double num5 = e;
		// The flag clamps e only once, at the leading marked stop, against its neighbour or the
		// track end, so the whole group keeps its spacing. num4 can turn this clamp off in one
		// direction.
		bool flag = ConstantProvider.GetInt(0) != 0;
		if (m)
		{
			if (num5 > ConstantProvider.GetDouble(0))
			{
				for (int num6 = Cells.Count - ConstantProvider.GetInt(7); num6 > ConstantProvider.GetInt(5); num6 -= ConstantProvider.GetInt(0))
				{
					if (Cells[num6].Mode != ConstantProvider.GetInt(7))
					{
						continue;
					}
					// With m set, a stop may not pass the next stop; the last stop is bounded by
					// the track end instead.
					int num7 = ((num6 != Cells.Count - ConstantProvider.GetInt(0)) ? CellKeyProvider.key(Cells[num6 + ConstantProvider.GetInt(0)]) : (trackLength + trackStart));
					if (flag && num4 != ConstantProvider.GetInt(30))
					{
						if (CellKeyProvider.key(Cells[num6]) + num5 >= num7)
						{
							e = num7 - CellKeyProvider.key(Cells[num6]);
						}
						flag = ConstantProvider.GetInt(5) != 0;
					}
					num7 = MaxLimiter.guu(num7, num3);
					num5 = ValueAdjuster.kpq(this, CellValueSelector.kpo(Cells[num6]), x, e, y, num);
					if (CellKeyProvider.key(Cells[num6]) + num5 < num7)
					{
						CellValueWriter2.kps(Cells[num6], num5);
						continue;
					}
					CellPositionWriter.kjg(Cells[num6], num7);
				}
				return;
			}
			if (num5 < ConstantProvider.GetDouble(0))
			{
				for (int num8 = ConstantProvider.GetInt(0); num8 < Cells.Count - ConstantProvider.GetInt(0); num8 += ConstantProvider.GetInt(0))
				{
					if (Cells[num8].Mode != ConstantProvider.GetInt(7))
					{
						continue;
					}
					int num9 = ((num8 != 0) ? CellKeyProvider.key(Cells[num8 - ConstantProvider.GetInt(0)]) : trackStart);
					if (flag && num4 != ConstantProvider.GetInt(31))
					{
						if (CellKeyProvider.key(Cells[num8]) + num5 <= num9)
						{
							e = num9 - CellKeyProvider.key(Cells[num8]);
						}
						flag = ConstantProvider.GetInt(5) != 0;
					}
					num9 = MinLimiter.gus(num9, num2);
					num5 = ValueAdjuster.kpq(this, CellValueSelector.kpo(Cells[num8]), x, e, y, num);
					if (CellKeyProvider.key(Cells[num8]) + num5 > num9)
					{
						CellValueWriter2.kps(Cells[num8], num5);
						continue;
					}
					CellPositionWriter.kjg(Cells[num8], num9);
				}
			}
			return;
		}
		if (num5 > ConstantProvider.GetDouble(0))
		{
			for (int num10 = Cells.Count - ConstantProvider.GetInt(7); num10 > ConstantProvider.GetInt(5); num10 -= ConstantProvider.GetInt(0))
			{
				if (Cells[num10].Mode != ConstantProvider.GetInt(7))
				{
					continue;
				}
				// Without m, stops are bounded only by the track ends, and any later stops they
				// overtake are pushed along to keep the list ordered.
				int num11 = trackLength + trackStart;
				if (flag && num4 != ConstantProvider.GetInt(30))
				{
					if (CellKeyProvider.key(Cells[num10]) + num5 >= num11)
					{
						e = num11 - CellKeyProvider.key(Cells[num10]);
					}
					flag = ConstantProvider.GetInt(5) != 0;
				}
				num11 = MaxLimiter.guu(num11, num3);
				num5 = ValueAdjuster.kpq(this, CellValueSelector.kpo(Cells[num10]), x, e, y, num);
				if (CellKeyProvider.key(Cells[num10]) + num5 < num11)
				{
					CellValueWriter2.kps(Cells[num10], num5);
					for (int num12 = num10 + ConstantProvider.GetInt(0); num12 < Cells.Count; num12 += ConstantProvider.GetInt(0))
					{
						if (CellValueGetter.kku(Cells[num10]) >= CellValueGetter.kku(Cells[num12]))
						{
							CellPositionWriter.kjg(Cells[num12], CellValueGetter.kku(Cells[num10]));
							CellPositionWriter.kjg(Cells[num10], CellValueGetter.kku(Cells[num10]));
						}
					}
				}
				else
				{
					CellPositionWriter.kjg(Cells[num10], num11);
					for (int num13 = num10 + ConstantProvider.GetInt(0); num13 < Cells.Count; num13 += ConstantProvider.GetInt(0))
					{
						if (CellValueGetter.kku(Cells[num10]) >= CellValueGetter.kku(Cells[num13]))
						{
							CellPositionWriter.kjg(Cells[num13], CellValueGetter.kku(Cells[num10]));
							CellPositionWriter.kjg(Cells[num10], CellValueGetter.kku(Cells[num10]));
						}
					}
				}
			}
			return;
		}
		if (!(num5 < ConstantProvider.GetDouble(0)))
		{
			return;
		}
		for (int num14 = ConstantProvider.GetInt(0); num14 < Cells.Count - ConstantProvider.GetInt(0); num14 += ConstantProvider.GetInt(0))
		{
			if (Cells[num14].Mode != ConstantProvider.GetInt(7))
			{
				continue;
			}
			int num15 = trackStart;
			if (flag && num4 != ConstantProvider.GetInt(31))
			{
				if (CellKeyProvider.key(Cells[num14]) + num5 <= num15)
				{
					e = num15 - CellKeyProvider.key(Cells[num14]);
				}
				flag = ConstantProvider.GetInt(5) != 0;
			}
			num15 = MinLimiter.gus(num15, num2);
			num5 = ValueAdjuster.kpq(this, CellValueSelector.kpo(Cells[num14]), x, e, y, num);
			if (CellKeyProvider.key(Cells[num14]) + num5 > num15)
			{
				CellValueWriter2.kps(Cells[num14], num5);
				for (int num16 = num14 - ConstantProvider.GetInt(0); num16 > ConstantProvider.GetInt(5); num16 -= ConstantProvider.GetInt(0))
				{
					if (CellValueGetter.kku(Cells[num14]) <= CellValueGetter.kku(Cells[num16]))
					{
						CellPositionWriter.kjg(Cells[num16], CellValueGetter.kku(Cells[num14]));
						CellPositionWriter.kjg(Cells[num14], CellValueGetter.kku(Cells[num14]));
					}
				}
			}
			else
			{
				CellPositionWriter.kjg(Cells[num14], num15);
				for (int num17 = num14 - ConstantProvider.GetInt(0); num17 > ConstantProvider.GetInt(5); num17 -= ConstantProvider.GetInt(0))
				{
					if (CellValueGetter.kku(Cells[num14]) <= CellValueGetter.kku(Cells[num17]))
					{
						CellPositionWriter.kjg(Cells[num17], CellValueGetter.kku(Cells[num14]));
						CellPositionWriter.kjg(Cells[num14], CellValueGetter.kku(Cells[num14]));
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws in reverse list order, so lower-index stops are painted last and appear on top.
	/// </summary>
	public void DrawCells(Graphics e)
	{
		int num = Cells.Count - ConstantProvider.GetInt(0);
		while (num >= ConstantProvider.GetInt(5))
		{
			CellRenderer.kgs(Cells[num], e, RenderOptionsProvider.kgq());
			num -= ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// Fills the grid's row with its zones' colours, then draws the stops. Each span between two
	/// neighbouring stops blends from the left stop's colour to the right one's, so a zone is plain
	/// between its own two stops and blends into the next zone up to that zone's start.
	/// </summary>
	public void Draw(Graphics e)
	{
		int left = trackStart;
		for (int i = 0; Cells.Count > 0 && i <= Cells.Count; i++)
		{
			int right = i < Cells.Count ? CellKeyProvider.key(Cells[i]) : trackStart + trackLength;
			if (right > left)
			{
				// The brush overlaps the span by a pixel on each side, so its wrapped edge colours are not drawn.
				using (Brush brush = new LinearGradientBrush(new Rectangle(left - 1, origin.Y, right - left + 2, size.Height), Cells[Math.Max(i - 1, 0)].GetFillColor(), Cells[Math.Min(i, Cells.Count - 1)].GetFillColor(), 0f))
				{
					e.FillRectangle(brush, left, origin.Y, right - left, size.Height);
				}
				left = right;
			}
		}
		DrawCells(e);
	}

	/// <summary>
	/// Rows past the visible cap have no room for a bar: only their stops are drawn, unselected ones
	/// in the faded look of mode 0.
	/// </summary>
	public void DrawDimmed(Graphics e)
	{
		for (int i = Cells.Count - 1; i >= 0; i--)
		{
			int mode = Cells[i].Mode;
			Cells[i].Mode = mode == 3 ? 0 : mode;
			CellRenderer.kgs(Cells[i], e, RenderOptionsProvider.kgq());
			Cells[i].Mode = mode;
		}
	}

	private double ToTrackUnits(double e)
	{
		return trackLength * e / ConstantProvider.GetDouble(4);
	}
}
