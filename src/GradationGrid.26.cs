using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    #region DGSort
    void HandleSortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
        GridView grid = (GridView)sender;
        csa.msy(e, true);

        PageNode row1 = (PageNode)RowChildSelector.jek(RowChildrenProvider.lgl(grid), ctj.mvr(e));
        PageNode row2 = (PageNode)RowChildSelector.jek(RowChildrenProvider.lgl(grid), ctk.mvt(e));
        List<PageNode> path1 = bfs.jug();
        List<PageNode> path2 = bfs.jug();

        // Build each row's ancestor chain from the row itself upward, stopping once the node's
        // parent has no parent, so the topmost node stored is a child of the root and the root
        // itself is never added.
        while (true)
        {
            bgm.jvu(path1, row1);
            if (bdj.jpo(bdj.jpo(row1)) == null)
            { break; }
            row1 = bdj.jpo(row1);
        }
        while (true)
        {
            bgm.jvu(path2, row2);
            if (bdj.jpo(bdj.jpo(row2)) == null)
            { break; }
            row2 = bdj.jpo(row2);
        }

        // Compare the two chains only as deep as the shorter one goes. A chain of 3 against one of
        // 5 checks 3 levels.
        int count = ctl.mvv(path1) < ctl.mvv(path2) ? ctl.mvv(path1) : ctl.mvv(path2);
        for (int level = 0; level < count; level++)
        {
            // Walk the chains from the top level down, because each list holds the row first and
            // its top-level ancestor last.
            PageNode node1 = ctm.mvx(path1, ctl.mvv(path1) - level - 1);
            PageNode node2 = ctm.mvx(path2, ctl.mvv(path2) - level - 1);
            int sortColumnIndex = ColumnHandleProvider.jsy(ctn.mvz(e));

            int result = CompareCells(sender,
                RowCellLocator.jfg(RowItemLookup.jfe(node1), sortColumnIndex),
                RowCellLocator.jfg(RowItemLookup.jfe(node2), sortColumnIndex));

            // On a tie in the sorted column, fall back to a second column chosen by mode, then to
            // a text column.
            if (result == 0)
            {
                int mode = bie.jze(columnIndexSource);
                int column = mode == ConstantProvider.GetInt(3) ? ColumnHandleProvider.jsy(lineTreeColumn) : ColumnHandleProvider.jsy(materialTreeColumn);
                result = CompareCells(sender,
                    RowCellLocator.jfg(RowItemLookup.jfe(node1), column),
                    RowCellLocator.jfg(RowItemLookup.jfe(node2), column));

                if (result == 0)
                {
                    column = mode == ConstantProvider.GetInt(3) ? ColumnHandleProvider.jsy(lineOrderColumn) : ColumnHandleProvider.jsy(materialOrderColumn);
                    string str1 = ButtonValueReader.mcy(CellValueReader.lyd(RowCellLocator.jfg(RowItemLookup.jfe(node1), column)));
                    string str2 = ButtonValueReader.mcy(CellValueReader.lyd(RowCellLocator.jfg(RowItemLookup.jfe(node2), column)));
                    result = cps.moi(str1, str2);
                }
            }

            if (result != 0)
            {
                ctp.mwd(e, result);
                return;
            }

            // Once the two nodes at this level differ, deeper levels cannot decide the order, so
            // the loop stops and the depth comparison below decides.
            if (asu.iuk(node1) != asu.iuk(node2))
            { break; }
        }

        //行間の並び替え
        if (ctq.mwf(grid) != SortOrder.Ascending)
        {
            ctp.mwd(e, ctl.mvv(path2) - ctl.mvv(path1));
        }
        else
        {
            ctp.mwd(e, ctl.mvv(path1) - ctl.mvv(path2));
        }
    }
    #endregion

    #region DGCellCompare
    /// <summary>
    /// Compares two cells of one column, choosing the rule by the kind of the first cell. The
    /// result is negative, zero or positive, as the grid's sort expects.
    /// </summary>
    int CompareCells(object sender, DataGridViewCell cell1, DataGridViewCell cell2)
    {
        int columnKind = CellStyleApplier2.maf(this, sender, CellRowIndexReader.mce(cell1), CellColumnIndexReader.mcg(cell1));
        GridView grid = (GridView)sender;
        DataGridView
            dataGridView = (DataGridView)sender;
        bool ascending = ctq.mwf(grid) == SortOrder.Ascending;
        int
            compare;

        switch (columnKind)
        {
            case 0:
                {
                    INode item1 = CellStyleLookup2.kys(this, grid, RowChildSelector.jek(bsb.ksy(dataGridView), CellRowIndexReader.mce(cell1)));
                    INode item2 = CellStyleLookup2.kys(this, grid, RowChildSelector.jek(bsb.ksy(dataGridView), CellRowIndexReader.mce(cell2)));

                    // A kind-7 item is placed before a kind-3 item when ascending and after it
                    // when descending, whatever their text.
                    if (item1 != null && item2 != null)
                    {
                        if (ResultInspector.gxs(item1) == ConstantProvider.GetInt(7) && ResultInspector.gxs(item2) == ConstantProvider.GetInt(3))
                        {
                            return ascending ? -1 : 1;
                        }
                        if (ResultInspector.gxs(item2) == ConstantProvider.GetInt(7) && ResultInspector.gxs(item1) == ConstantProvider.GetInt(3))
                        {
                            return ascending ? 1 : -1;
                        }
                    }

                    string str1 = ButtonValueReader.mcy(CellValueReader.lyd(cell1)), str2 = ButtonValueReader.mcy(CellValueReader.lyd(cell2));
                    compare = cps.moi(str1, str2);
                    // When either row has no item, the text order is final and no index tiebreak
                    // applies.
                    if (item1 == null)
                        return compare;
                    if (item2 == null)
                        return compare;
                    if (compare != 0)
                        return compare;
                    // On equal text, the difference of the two items' indices keeps the order
                    // stable.
                    return ctt.mwl(cqr.mqg(item1)) - ctt.mwl(cqr.mqg(item2));
                }
            case 2:
                {
                    // An empty cell counts as mode 0, so it sorts together with mode 0.
                    int mode1 = CellValueReader.lyd(cell1) == null ? 0 : BlendModeReader.mck(CellValueReader.lyd(cell1));
                    int mode2 = CellValueReader.lyd(cell2) == null ? 0 : BlendModeReader.mck(CellValueReader.lyd(cell2));
                    return mode1 - mode2;
                }
            case 3:
                {
                    // An empty cell counts as the constant below. Columns flagged by cpa are read
                    // through font metrics from the cell's text, and all others through the value
                    // directly.
                    double value1 = CellValueReader.lyd(cell1) == null
                        ? ConstantProvider.GetDouble(0)
                        : cpa.mmy(this, CellColumnIndexReader.mcg(cell1))
                            ? ValueComputer.mim(FontMetricsReader.lpb(sheet), ButtonValueReader.mcy(CellValueReader.lyd(cell1)))
                            : ValueExtractor.mci(CellValueReader.lyd(cell1));
                    double value2 = CellValueReader.lyd(cell2) == null
                        ? ConstantProvider.GetDouble(0)
                        : cpa.mmy(this, CellColumnIndexReader.mcg(cell2))
                            ? ValueComputer.mim(FontMetricsReader.lpb(sheet), ButtonValueReader.mcy(CellValueReader.lyd(cell2)))
                            : ValueExtractor.mci(CellValueReader.lyd(cell2));
                    // Explicit less-than tests are used instead of subtracting, so fractional
                    // differences are not lost to truncation and the result is always -1, 0 or 1.
                    if (value1 < value2) { return -1; }
                    if (value2 < value1) { return 1; }
                    return 0;
                }
            case 5:
                {
                    ColorMarker marker1 = (ColorMarker)StyleResolver.kyy(cell1);
                    ColorMarker marker2 = (ColorMarker)StyleResolver.kyy(cell2);
                    // A missing marker becomes Color.Empty, which the colour comparer orders
                    // separately.
                    Color color1 = marker1 == null ? Color.Empty : ColorLookupService.leq(this, marker1.Color);
                    Color color2 = marker2 == null ? Color.Empty : ColorLookupService.leq(this, marker2.Color);
                    return CompareColors(color1, color2);
                }
            case 6:
                {
                    IMapSetting map1 = (IMapSetting)StyleResolver.kyy(CellAccessor.lxn(dataGridView, CellColumnIndexReader.mcg(cell1), CellRowIndexReader.mce(cell1)));
                    IMapSetting map2 = (IMapSetting)StyleResolver.kyy(CellAccessor.lxn(dataGridView, CellColumnIndexReader.mcg(cell2), CellRowIndexReader.mce(cell2)));

                    // Set maps come first when ascending, and two unset maps are equal no matter
                    // what text they show. Only two set maps are compared by text.
                    if (map1 != null && map2 != null)
                    {
                        if (cry.msu(map1) && !cry.msu(map2))
                        {
                            return ascending ? -1 : 1;
                        }
                        if (!cry.msu(map1) && cry.msu(map2))
                        {
                            return ascending ? 1 : -1;
                        }
                        if (!cry.msu(map1) && !cry.msu(map2))
                        {
                            return 0;
                        }
                        string str1 = ButtonValueReader.mcy(CellValueReader.lyd(cell1)), str2 = ButtonValueReader.mcy(CellValueReader.lyd(cell2));
                        return cps.moi(str1, str2);
                    }
                    // A cell with a map setting sorts before a cell without one when ascending,
                    // and after it when descending.
                    if (map1 != null && map2 == null)
                    {
                        return ascending ? -1 : 1;
                    }
                    if (map1 == null && map2 != null)
                    {
                        return ascending ? 1 : -1;
                    }
                    return 0;
                }
            case 7:
                {
                    IMtlNode mtl1 = (IMtlNode)CellStyleLookup2.kys(this, grid, RowChildSelector.jek(bsb.ksy(dataGridView), CellRowIndexReader.mce(cell1)));
                    IMtlNode mtl2 = (IMtlNode)CellStyleLookup2.kys(this, grid, RowChildSelector.jek(bsb.ksy(dataGridView), CellRowIndexReader.mce(cell2)));
                    // A row with no material gets a fresh empty zone list, so the zone comparer
                    // never receives null.
                    List<IZone> zones1 = mtl1 == null ? ZoneListCreator.hwo() : ZoneListReader.hus(TitleKeyReader.htc(RowIndexReader.lgr(mtl1)));
                    List<IZone> zones2 = mtl2 == null ? ZoneListCreator.hwo() : ZoneListReader.hus(TitleKeyReader.htc(RowIndexReader.lgr(mtl2)));
                    return CompareZoneLists(zones1, zones2);
                }
            default:
                {
                    string str1 = ButtonValueReader.mcy(CellValueReader.lyd(cell1)), str2 = ButtonValueReader.mcy(CellValueReader.lyd(cell2));
                    // A cell whose text passes bbs.jmg is placed after other cells when ascending
                    // and before them when descending.
                    if (!bbs.jmg(str1) && bbs.jmg(str2))
                    {
                        return ascending ? -1 : 1;
                    }
                    if (bbs.jmg(str1) && !bbs.jmg(str2))
                    {
                        return ascending ? 1 : -1;
                    }
                    return cps.moi(str1, str2);
                }
        }
    }
    #endregion

    #region csvChecker
    /// <summary>
    /// Compares the zone lists pair by pair, first on the transformed start value and then on the
    /// converted end value. When one list is a prefix of the other, the shorter list comes first.
    /// </summary>
    int CompareZoneLists(List<IZone> zones1, List<IZone> zones2)
    {
        for (int i = 0; i < ZoneCountReader2.hwm(zones1) && i < ZoneCountReader2.hwm(zones2); i++)
        {
            if (ValueTransform.kow(ZoneParamsLookup.huu(zones1, i)) != ValueTransform.kow(ZoneParamsLookup.huu(zones2, i)))
            {
                return (ValueTransform.kow(ZoneParamsLookup.huu(zones1, i)) < ValueTransform.kow(ZoneParamsLookup.huu(zones2, i))) ? -1 : 1;
            }
            if (EndValueConverter.kpe(ZoneParamsLookup.huu(zones1, i)) != EndValueConverter.kpe(ZoneParamsLookup.huu(zones2, i)))
            {
                return (EndValueConverter.kpe(ZoneParamsLookup.huu(zones1, i)) < EndValueConverter.kpe(ZoneParamsLookup.huu(zones2, i))) ? -1 : 1;
            }
        }
        return ZoneCountReader2.hwm(zones1) - ZoneCountReader2.hwm(zones2);
    }
    /// <summary>
    /// Colours flagged by ctu.mwn come first, and two flagged colours are equal. Next, colours with
    /// saturation at or below the threshold come before more saturated ones. Then the order is by
    /// hue, then saturation, then brightness.
    /// </summary>
    public int CompareColors(Color color1, Color color2)
    {
        // Colours are passed by ref only for the helper calls; this method never changes them.
        if (ctu.mwn(ref color1) && ctu.mwn(ref color2)) { return 0; }
        if (ctu.mwn(ref color1)) { return -1; }
        if (ctu.mwn(ref color2)) { return 1; }

        float s1 = ctv.mwp(ref color1);
        float s2 = ctv.mwp(ref color2);

        if (s1 <= ConstantProvider.GetFloat(6) && ConstantProvider.GetFloat(6) < s2) { return -1; }
        if (ConstantProvider.GetFloat(6) < s1 && s2 <= ConstantProvider.GetFloat(6)) { return 1; }

        float h1 = cbr.lmf(ref color1);
        float h2 = cbr.lmf(ref color2);

        if (h1 < h2) { return -1; }
        if (h2 < h1) { return 1; }

        if (s1 < s2) { return -1; }
        if (s2 < s1) { return 1; }

        float b1 = cbq.lmd(ref color1);
        float b2 = cbq.lmd(ref color2);

        if (b1 < b2) { return -1; }
        if (b2 < b1) { return 1; }

        return 0;
    }
    /// <summary>
    /// Reports whether the column holds an amount. The set of matching columns depends on the same
    /// mode value that picks the tiebreak columns in the row comparer.
    /// </summary>
    bool IsAscendingFirstColumn(int column)
    {
        if (bie.jze(columnIndexSource) != ConstantProvider.GetInt(3))
        {
            if (column == ColumnHandleProvider.jsy(materialTreeColumn)) { return true; }
            foreach (var amountSlotColumn in amountColumns)
            {
                if (column == ColumnHandleProvider.jsy(amountSlotColumn)) { return true; }
            }
        }
        else
        {
            if (column == ColumnHandleProvider.jsy(lineTreeColumn)) { return true; }
            else if (column == ColumnHandleProvider.jsy(linesetIdColumn)) { return true; }
        }
        return false;
    }
    /// <summary>
    /// True when the column falls in the inclusive range from the first label column to the last
    /// button column. This needs rowCount2 of at least 1, or the index read fails.
    /// </summary>
    bool IsZoneColumn(int column)
    {
        if (ColumnHandleProvider.jsy(labelColumns[0]) <= column)
        {
            if (column <= ColumnHandleProvider.jsy(buttonColumns[rowCount2 - 1])) { return true; }
        }
        return false;
    }
    #endregion
}
