/*
 * Sorts the rows of a tree-shaped grid so that each child row stays under its parent.
 * HandleSortCompare builds each row's chain of ancestors and compares the chains level by level
 * from the top. At each level it asks CompareCells, which picks a rule from the kind that
 * ResolveColumnKind reports for the column. Ties at a level are broken by a tree column and then
 * an order column, both chosen from columnIndexSource. CompareColors and CompareZoneLists handle
 * colour and zone values, and several rules flip their sign with the grid's SortOrder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

public sealed partial class GradationGrid : UserControl
{
    #region Row sort
    void HandleSortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
        GridView grid = (GridView)sender;
        // Setting Handled makes the grid use SortResult from this handler instead of its own cell
        // comparison.
        e.Handled = true;

        PageNode row1 = (PageNode)grid.Rows[e.RowIndex1];
        PageNode row2 = (PageNode)grid.Rows[e.RowIndex2];
        List<PageNode> path1 = new List<PageNode>();
        List<PageNode> path2 = new List<PageNode>();

        // Collects the row and its ancestors until reaching the one whose parent has no parent, so
        // path1[0] is the row and the last entry is its top-level row; every row must have a
        // parent node, because the parent is dereferenced.
        while (true)
        {
            path1.Add(row1);
            if (row1.GetParentNode().GetParentNode() == null)
            { break; }
            row1 = row1.GetParentNode();
        }
        while (true)
        {
            path2.Add(row2);
            if (row2.GetParentNode().GetParentNode() == null)
            { break; }
            row2 = row2.GetParentNode();
        }

        // Walks both chains from the top-level ancestor downwards, only as deep as the shorter
        // chain.
        int count = path1.Count < path2.Count ? path1.Count : path2.Count;
        for (int level = 0; level < count; level++)
        {
            PageNode node1 = path1[path1.Count - level - 1];
            PageNode node2 = path2[path2.Count - level - 1];
            int sortColumnIndex = e.Column.Index;

            int result = CompareCells(sender,
                node1.Cells[sortColumnIndex],
                node2.Cells[sortColumnIndex]);

            // On a tie in the sort column, the tree column and then the order column break it;
            // which pair is used depends on whether columnIndexSource matches
            // ConstantProvider.GetInt(3).
            if (result == 0)
            {
                int mode = columnIndexSource.SelectedIndex;
                int column = mode == ConstantProvider.GetInt(3) ? lineTreeColumn.Index : materialTreeColumn.Index;
                result = CompareCells(sender,
                    node1.Cells[column],
                    node2.Cells[column]);

                if (result == 0)
                {
                    column = mode == ConstantProvider.GetInt(3) ? lineOrderColumn.Index : materialOrderColumn.Index;
                    string str1 = Convert.ToString(node1.Cells[column].Value);
                    string str2 = Convert.ToString(node2.Cells[column].Value);
                    result = string.Compare(str1, str2);
                }
            }

            if (result != 0)
            {
                e.SortResult = result;
                return;
            }

            // Equal results on two different nodes stop the walk; the same node on both chains
            // means a shared ancestor, so the walk goes one level deeper.
            if (node1.NodeId != node2.NodeId)
            { break; }
        }

        //行間の並び替え
        if (grid.SortOrder != SortOrder.Ascending)
        {
            // Reached when one row is an ancestor of the other or the walk stopped on a tie; for a
            // parent (chain length 1) and its child (length 2), ascending gives 1 - 2 = -1, so the
            // parent comes first, and the sign is reversed otherwise.
            e.SortResult = path2.Count - path1.Count;
        }
        else
        {
            e.SortResult = path1.Count - path2.Count;
        }
    }
    #endregion

    #region Cell comparison
    int CompareCells(object sender, DataGridViewCell cell1, DataGridViewCell cell2)
    {
        // The column kind chooses the rule; kinds not listed in the switch fall back to text
        // comparison.
        int columnKind = ResolveColumnKind(sender, cell1.RowIndex, cell1.ColumnIndex);
        GridView grid = (GridView)sender;
        DataGridView dataGridView = (DataGridView)sender;
        bool ascending = grid.SortOrder == SortOrder.Ascending;
        int compare;

        switch (columnKind)
        {
            case 0:
                {
                    INode item1 = GetRowItem(grid, dataGridView.Rows[cell1.RowIndex]);
                    INode item2 = GetRowItem(grid, dataGridView.Rows[cell2.RowIndex]);

                    if (item1 != null && item2 != null)
                    {
                        // Rows whose item NType matches GetInt(7) are ordered against GetInt(3)
                        // rows by direction alone, before any text is compared.
                        if (item1.NType == ConstantProvider.GetInt(7) && item2.NType == ConstantProvider.GetInt(3))
                        {
                            return ascending ? -1 : 1;
                        }
                        if (item2.NType == ConstantProvider.GetInt(7) && item1.NType == ConstantProvider.GetInt(3))
                        {
                            return ascending ? 1 : -1;
                        }
                    }

                    string str1 = Convert.ToString(cell1.Value), str2 = Convert.ToString(cell2.Value);
                    compare = string.Compare(str1, str2);
                    // With both items present, equal text falls back to the difference of the
                    // items' No values converted to integers.
                    if (item1 == null)
                        return compare;
                    if (item2 == null)
                        return compare;
                    if (compare != 0)
                        return compare;
                    return Convert.ToInt32(item1.No) - Convert.ToInt32(item2.No);
                }
            case 2:
                {
                    // An empty cell counts as 0, and the result is the plain difference, e.g. 5
                    // and 2 give 3.
                    int mode1 = cell1.Value == null ? 0 : Convert.ToInt32(cell1.Value);
                    int mode2 = cell2.Value == null ? 0 : Convert.ToInt32(cell2.Value);
                    return mode1 - mode2;
                }
            case 3:
                {
                    // An empty cell counts as the constant below. Unit columns (IsUnitColumn) are
                    // parsed from the cell's text by the unit converter, and all others are read
                    // through the value directly.
                    double value1 = cell1.Value == null
                        ? ConstantProvider.GetDouble(0)
                        : IsUnitColumn(cell1.ColumnIndex)
                            ? sheet.UnitConverter.ParseValue(Convert.ToString(cell1.Value))
                            : Convert.ToDouble(cell1.Value);
                    double value2 = cell2.Value == null
                        ? ConstantProvider.GetDouble(0)
                        : IsUnitColumn(cell2.ColumnIndex)
                            ? sheet.UnitConverter.ParseValue(Convert.ToString(cell2.Value))
                            : Convert.ToDouble(cell2.Value);
                    if (value1 < value2) { return -1; }
                    if (value2 < value1) { return 1; }
                    return 0;
                }
            case 5:
                {
                    ColorMarker marker1 = (ColorMarker)cell1.Tag;
                    ColorMarker marker2 = (ColorMarker)cell2.Tag;
                    // A cell without a marker gets Color.Empty, which CompareColors places before
                    // any real colour.
                    Color color1 = marker1 == null ? Color.Empty : ToDisplayColor(marker1.Color);
                    Color color2 = marker2 == null ? Color.Empty : ToDisplayColor(marker2.Color);
                    return CompareColors(color1, color2);
                }
            case 6:
                {
                    IMapSetting map1 = (IMapSetting)dataGridView[cell1.ColumnIndex, cell1.RowIndex].Tag;
                    IMapSetting map2 = (IMapSetting)dataGridView[cell2.ColumnIndex, cell2.RowIndex].Tag;

                    // With both maps present, a map that has a texmap is ordered against one
                    // without by direction; two without texmaps are equal, and only two with
                    // texmaps are compared by cell text.
                    if (map1 != null && map2 != null)
                    {
                        if (map1.HasTexmap() && !map2.HasTexmap())
                        {
                            return ascending ? -1 : 1;
                        }
                        if (!map1.HasTexmap() && map2.HasTexmap())
                        {
                            return ascending ? 1 : -1;
                        }
                        if (!map1.HasTexmap() && !map2.HasTexmap())
                        {
                            return 0;
                        }
                        string str1 = Convert.ToString(cell1.Value), str2 = Convert.ToString(cell2.Value);
                        return string.Compare(str1, str2);
                    }
                    // A cell with a map and one without are ordered by direction, and two cells
                    // without maps are equal.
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
                    // The row item is cast to IMtlNode, and a missing item counts as an empty zone
                    // list.
                    IMtlNode mtl1 = (IMtlNode)GetRowItem(grid, dataGridView.Rows[cell1.RowIndex]);
                    IMtlNode mtl2 = (IMtlNode)GetRowItem(grid, dataGridView.Rows[cell2.RowIndex]);
                    List<IZone> zones1 = mtl1 == null ? new List<IZone>() : mtl1.MtlBasic.ZoneList.ZoneList;
                    List<IZone> zones2 = mtl2 == null ? new List<IZone>() : mtl2.MtlBasic.ZoneList.ZoneList;
                    return CompareZoneLists(zones1, zones2);
                }
            default:
                {
                    string str1 = Convert.ToString(cell1.Value), str2 = Convert.ToString(cell2.Value);
                    // A cell with empty text is placed after other cells when ascending and before
                    // them when descending.
                    if (!string.IsNullOrEmpty(str1) && string.IsNullOrEmpty(str2))
                    {
                        return ascending ? -1 : 1;
                    }
                    if (string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2))
                    {
                        return ascending ? 1 : -1;
                    }
                    return string.Compare(str1, str2);
                }
        }
    }
    #endregion

    #region Value comparers
    int CompareZoneLists(List<IZone> zones1, List<IZone> zones2)
    {
        // Compares zone by zone, first by Start and then by End, and returns at the first
        // difference.
        for (int i = 0; i < zones1.Count && i < zones2.Count; i++)
        {
            if (zones1[i].Start != zones2[i].Start)
            {
                return (zones1[i].Start < zones2[i].Start) ? -1 : 1;
            }
            if (zones1[i].End != zones2[i].End)
            {
                return (zones1[i].End < zones2[i].End) ? -1 : 1;
            }
        }
        // When one list matches the start of the other, the shorter comes first, e.g. [(0,5)]
        // against [(0,5),(6,9)] gives 1 - 2 = -1.
        return zones1.Count - zones2.Count;
    }
    /// <summary>
    /// Empty colours (Color.IsEmpty) come first, and two empty colours are equal. Next, colours with
    /// saturation at or below the threshold come before more saturated ones. Then the order is by
    /// hue, then saturation, then brightness.
    /// </summary>
    public int CompareColors(Color color1, Color color2)
    {
        if (color1.IsEmpty && color2.IsEmpty) { return 0; }
        if (color1.IsEmpty) { return -1; }
        if (color2.IsEmpty) { return 1; }

        float s1 = color1.GetSaturation();
        float s2 = color2.GetSaturation();

        // GetFloat(6) is the saturation threshold; when both colours fall on the same side of it,
        // the order goes on to hue.
        if (s1 <= ConstantProvider.GetFloat(6) && ConstantProvider.GetFloat(6) < s2) { return -1; }
        if (ConstantProvider.GetFloat(6) < s1 && s2 <= ConstantProvider.GetFloat(6)) { return 1; }

        float h1 = color1.GetHue();
        float h2 = color2.GetHue();

        if (h1 < h2) { return -1; }
        if (h2 < h1) { return 1; }

        if (s1 < s2) { return -1; }
        if (s2 < s1) { return 1; }

        float b1 = color1.GetBrightness();
        float b2 = color2.GetBrightness();

        if (b1 < b2) { return -1; }
        if (b2 < b1) { return 1; }

        return 0;
    }
    /// <summary>
    /// Reports whether a click sorts the column ascending first (SortByColumn). The set of matching
    /// columns depends on the same mode value that picks the tiebreak columns in the row comparer.
    /// </summary>
    bool IsAscendingFirstColumn(int column)
    {
        if (columnIndexSource.SelectedIndex != ConstantProvider.GetInt(3))
        {
            if (column == materialTreeColumn.Index) { return true; }
            // Outside the GetInt(3) mode, every column in amountColumns counts, as well as the
            // material tree column.
            foreach (var amountSlotColumn in amountColumns)
            {
                if (column == amountSlotColumn.Index) { return true; }
            }
        }
        else
        {
            if (column == lineTreeColumn.Index) { return true; }
            else if (column == linesetIdColumn.Index) { return true; }
        }
        return false;
    }
    bool IsZoneColumn(int column)
    {
        // A zone column lies in the inclusive index range from the first label column to the
        // button column at rowCount2 - 1, so rowCount2 must be at least 1 and within
        // buttonColumns.
        if (labelColumns[0].Index <= column)
        {
            if (column <= buttonColumns[rowCount2 - 1].Index) { return true; }
        }
        return false;
    }
    #endregion
}
