/*
 * Sorts the grid's columns into groups, each a set of columns shown together, and switches the
 * visible set between them. InitializeColumnGroups builds twenty-seven group lists and files them
 * by category in allColumnGroups; it must run before AddColumnsToGrid, which reads that field.
 * AddColumnsToGrid hides every column of gridView and lineGrid, then shows only the columns of the
 * group chosen by category and index. FormatRows separately walks gridView's rows and copies each
 * row's material settings into that row's cells, whichever columns are visible.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Every list is built from column fields that must already be assigned. A field that is still
    /// null goes into its list as null, and AddColumnsToGrid then throws when it sets Visible on
    /// that entry.
    /// </summary>
    private void InitializeColumnGroups()
    {
        // Every A, B and C group starts with materialTreeColumn and ends with colStatus and
        // labelTextColumn, so those three stay visible whichever of these groups is chosen.
        columnsA1 = new List<DataGridViewColumn>
        {
            materialTreeColumn, highlightBlendModeColumn, highlightBlendAmountColumn, colKey, highlightMapOnColumn, highlightMapAmountColumn,
            highlightMapColumn, specularLevelColumn, glossinessColumn, anisotropicColumn, orientationColumn, sharpnessColumn,
            squashColumn, diffractionEffectColumn, rangeColumn, applyMapChToNormalColumn, channelColumn, colStatus, labelTextColumn
        };

        // A6 starts with three fixed columns. The two shared end columns are appended only after
        // the zone loop, so the zone label columns land between them.
        columnsA6 = new List<DataGridViewColumn> { materialTreeColumn, headerLabelColumn, sortColumn2 };
        // The same count bounds both loops below. labelColumns, detailColumns, amountColumns,
        // dropdownColumns, noteColumns, checkColumns, zoneMapAmountColumns and buttonColumns must
        // each hold at least this many entries, or indexing throws. When count is zero or less,
        // neither loop runs, and groups A5 and A6 keep only their fixed columns.
        int count = Math.Min(ConstantProvider.GetInt(20), GetMtlManager().ZoneMax);
        // Example: if ConstantProvider.GetInt(20) returns 8 and ZoneMax is 5, count is 5 and
        // columnsA6 ends with 3 + 5 + 2 = 10 columns.
        for (int i = 0; i < count; i++)
        {
            columnsA6.Add(labelColumns[i]);
        }
        columnsA6.Add(colStatus);
        columnsA6.Add(labelTextColumn);

        columnsA7 = new List<DataGridViewColumn> { materialTreeColumn, zoneShadingColumn };
        // Each pass adds the eight columns of one zone i, zone after zone. With count 5, columnsA7
        // holds 2 + 5 × 8 + 2 = 44 columns. labelColumns[i] is the same column object that A6
        // holds, so the two groups share those columns.
        for (int i = 0; i < count; i++)
        {
            columnsA7.Add(detailColumns[i]);
            columnsA7.Add(labelColumns[i]);
            columnsA7.Add(amountColumns[i]);
            columnsA7.Add(dropdownColumns[i]);
            columnsA7.Add(noteColumns[i]);
            columnsA7.Add(checkColumns[i]);
            columnsA7.Add(zoneMapAmountColumns[i]);
            columnsA7.Add(buttonColumns[i]);
        }
        columnsA7.Add(colStatus);
        columnsA7.Add(labelTextColumn);

        // A2 to A5, A8 and A9 are fixed lists whose size does not depend on count.
        columnsA2 = new List<DataGridViewColumn>
        {
            materialTreeColumn, bumpMapOnColumn, bumpMapAmountColumn, bumpMapColumn, disableForHighlightColumn, colStatus, labelTextColumn
        };
        columnsA3 = new List<DataGridViewColumn>
        {
            materialTreeColumn, reflectionMapOnColumn, reflectionMapAmountColumn, reflectionMapColumn, colStatus, labelTextColumn
        };
        columnsA4 = new List<DataGridViewColumn>
        {
            materialTreeColumn, strokeAnimationOnColumn, strokeAnimationIntervalsColumn, strokeAnimationInMotionOnlyColumn, colStatus, labelTextColumn
        };
        columnsA5 = new List<DataGridViewColumn>
        {
            materialTreeColumn, renderStrokesOnlyColumn, removeHiddenSurfaceColumn, strokeScaleColumn, colStatus, labelTextColumn
        };
        // A8 holds only the three shared columns, so choosing it shows the tree, status and label
        // text columns and nothing else.
        columnsA8 = new List<DataGridViewColumn> { materialTreeColumn, colStatus, labelTextColumn };
        columnsA9 = new List<DataGridViewColumn>
        {
            materialTreeColumn, viewportShadingColumn, viewportTextureOnColumn, colStatus, labelTextColumn
        };
        // Each group's position in this list is the groupIndex that AddColumnsToGrid uses for
        // category 0. Here the order follows the names, so columnsA1 is at 0 and columnsA9 is at
        // 8.
        columnGroupsA = new List<List<DataGridViewColumn>>
        {
            columnsA1, columnsA2, columnsA3, columnsA4, columnsA5,
            columnsA6, columnsA7, columnsA8, columnsA9
        };

        columnsB1 = new List<DataGridViewColumn>
        {
            materialTreeColumn, gradationOffsetMapOnColumn, gradationOffsetMapAmountColumn, gradationOffsetMapColumn, outputOffsetColumn, colStatus, labelTextColumn
        };
        columnsB2 = new List<DataGridViewColumn>
        {
            materialTreeColumn, highlightDesignOnColumn, highlightDesignInfluenceColumn, highlightDesignRotateColumn, colStatus, labelTextColumn
        };
        columnsB3 = new List<DataGridViewColumn>
        {
            materialTreeColumn, shadowBlendOnColumn, shadowBlendModeColumn, shadowBlendAmountColumn, shadowBlendColorColumn,
            shadowBlendMapOnColumn, shadowBlendMapAmountColumn, shadowBlendMapButtonColumn, colStatus, labelTextColumn
        };
        columnsB4 = new List<DataGridViewColumn>
        {
            materialTreeColumn, lightColorOnColumn, lightColorBlendModeColumn, lightColorBlendAmountColumn, lightColorReplaceOnColumn,
            lightColorReplaceColorColumn, lightColorReplaceAmountColumn, lightColorZoneColumn1, lightColorZoneColumn2, lightColorZoneColumn3,
            lightColorZoneColumn4, lightColorZoneColumn5, lightColorZoneColumn6, lightColorZoneColumn7, lightColorZoneColumn8, colStatus, labelTextColumn
        };
        // columnsB6 is built before B7 and B5, but its place in columnGroupsB puts it at index 5.
        columnsB6 = new List<DataGridViewColumn> { materialTreeColumn, lightInfluenceOnColumn, colStatus, labelTextColumn };
        columnsB7 = new List<DataGridViewColumn>
        {
            materialTreeColumn, transparentMtlOnColumn, transparentMtlMapOnColumn, transparentMtlMapAmountColumn, transparentMtlMapButtonColumn, colStatus, labelTextColumn
        };
        columnsB5 = new List<DataGridViewColumn>
        {
            materialTreeColumn, zoneAntialiasingOnColumn, zoneAntialiasingAmountColumn, colStatus, labelTextColumn
        };
        // A group's position in this list is its index, not its name: columnsB5 sits at index
        // 4, after columnsB4, although it is built after columnsB7. Reordering these
        // entries changes which columns a given groupIndex shows.
        columnGroupsB = new List<List<DataGridViewColumn>>
        {
            columnsB1, columnsB2, columnsB3, columnsB4,
            columnsB5, columnsB6, columnsB7
        };

        // C1 has an on, colour and amount column for each of eight line kinds. With the tree and
        // the two shared columns that makes 3 × 8 + 3 = 27 entries.
        columnsC1 = new List<DataGridViewColumn>
        {
            materialTreeColumn, replaceOutlineOnColumn, replaceOutlineColorColumn, replaceOutlineAmountColumn, replaceObjectOnColumn,
            replaceObjectColorColumn, replaceObjectAmountColumn, replaceIntersectionOnColumn, replaceIntersectionColorColumn,
            replaceIntersectionAmountColumn, replaceSmoothingGroupBoundaryOnColumn, replaceSmoothingGroupBoundaryColorColumn, replaceSmoothingGroupBoundaryAmountColumn,
            replaceMtlIdBoundaryOnColumn, replaceMtlIdBoundaryColorColumn, replaceMtlIdBoundaryAmountColumn, replaceSelectedEdgeOnColumn,
            replaceSelectedEdgeColorColumn, replaceSelectedEdgeAmountColumn, replaceNormalAngleOnColumn, replaceNormalAngleColorColumn,
            replaceNormalAngleAmountColumn, replaceWireframeOnColumn, replaceWireframeColorColumn, replaceWireframeAmountColumn,
            colStatus, labelTextColumn
        };
        columnsC2 = new List<DataGridViewColumn>
        {
            materialTreeColumn, disableIntersectionColumn, drawHiddenLinesAsVisibleColumn, drawHiddenLinesOfTargetsAsVisibleColumn, maskHiddenLinesOfTargetsColumn, colStatus, labelTextColumn
        };
        // Category 2 has only two groups, so groupIndex 0 or 1 are the only valid values there.
        columnGroupsC = new List<List<DataGridViewColumn>> { columnsC1, columnsC2 };

        // The D groups are lineGrid's: they start with lineTreeColumn and end with
        // linesetLabelColorColumn and linesetCommentColumn instead of materialTreeColumn,
        // colStatus and labelTextColumn, which stay hidden while a D group is shown.
        columnsD1 = new List<DataGridViewColumn>
        {
            lineTreeColumn, lineSizeColumn, animationOnColumn, intervalColumn, applyInMotionOnlyColumn, outputRenderElementsColumn,
            overSamplingColumn, antialiasingColumn, offscreenDistanceColumn, randomSeedColumn, multithreadColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD2 = new List<DataGridViewColumn>
        {
            lineTreeColumn, linesetIdOnColumn, linesetIdColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD3 = new List<DataGridViewColumn>
        {
            lineTreeColumn, visibleLineBlendModeColumn, visibleLineBlendAmountColumn, visibleLineColorColumn, visibleLineMapOnColumn, visibleLineMapAmountColumn,
            visibleLineMapButtonColumn, visibleLineSizeColumn, enabledColumn, visibleLineSizeMapAmountColumn, pickColumn, visibleLineStretchColumn,
            visibleLineAngleColumn, actionColumn2, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD4 = new List<DataGridViewColumn>
        {
            lineTreeColumn, SelectColumn, visibleOutlineIndividualColumn, buttonColumnA, visibleOutlineOpenEdgeColumn, visibleOutlineGroupColumn,
            visibleObjectOnColumn, visibleObjectIndividualColumn, visibleObjectOpenEdgeColumn, visibleObjectBrushColumn, visibleIntersectionOnColumn, visibleIntersectionIndividualColumn, visibleEdgeSelfIntersectionColumn,
            visibleIntersectionBrushColumn, visibleSmoothingGroupBoundaryOnColumn, visibleSmoothingGroupBoundaryIndividualColumn, visibleSmoothingGroupBoundaryBrushColumn, visibleMtlIdBoundaryOnColumn, visibleMtlIdBoundaryIndividualColumn,
            visibleMtlIdBoundaryBrushColumn, visibleSelectedEdgeOnColumn, visibleSelectedEdgeIndividualColumn, visibleSelectedEdgeBrushColumn, visibleNormalAngleOnColumn, visibleNormalAngleIndividualColumn,
            visibleNormalAngleBrushColumn, visibleWireframeOnColumn, visibleWireframeIndividualColumn, visibleWireframeBrushColumn, visibleEdgeMaxColumn, visibleEdgeMinColumn,
            visibleEdgeDetectionOnColumn, visibleEdgeDetectionOnSecondaryColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD6 = new List<DataGridViewColumn>
        {
            lineTreeColumn, hiddenLineBlendModeColumn, hiddenLineBlendAmountColumn, hiddenLineColorColumn, hiddenLineMapOnColumn, hiddenLineMapAmountColumn,
            hiddenLineMapButtonColumn, hiddenLineSizeColumn, hiddenLineSizeMapOnColumn, hiddenLineSizeMapAmountColumn, hiddenLineSizeMapButtonColumn,
            hiddenLineStretchColumn, hiddenLineAngleColumn, hiddenLineBrushButtonColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD7 = new List<DataGridViewColumn>
        {
            lineTreeColumn, hiddenOutlineOnColumn, hiddenOutlineIndividualColumn, hiddenOutlineOpenEdgeColumn, hiddenOutlineGroupColumn, hiddenOutlineBrushColumn,
            hiddenObjectOnColumn, hiddenObjectIndividualColumn, hiddenObjectOpenEdgeColumn, hiddenObjectBrushColumn, hiddenIntersectionOnColumn, hiddenEdgeSelfIntersectionColumn,
            hiddenIntersectionIndividualColumn, hiddenIntersectionBrushColumn, hiddenSmoothingGroupBoundaryOnColumn, hiddenSmoothingGroupBoundaryIndividualColumn, hiddenSmoothingGroupBoundaryBrushColumn,
            hiddenMtlIdBoundaryOnColumn, hiddenMtlIdBoundaryIndividualColumn, hiddenMtlIdBoundaryBrushColumn, hiddenSelectedEdgeOnColumn, hiddenSelectedEdgeIndividualColumn,
            hiddenSelectedEdgeBrushColumn, hiddenNormalAngleOnColumn, hiddenNormalAngleIndividualColumn, hiddenNormalAngleBrushColumn, hiddenWireframeOnColumn,
            hiddenWireframeIndividualColumn, hiddenWireframeBrushColumn, hiddenEdgeMaxColumn, hiddenEdgeMinColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD5 = new List<DataGridViewColumn>
        {
            lineTreeColumn, SelectColumn2, NameColumn2, FormulaColumn2, visibleSizeReductionRenderObjectColumn, AmountColumn,
            visibleAlphaReductionOnColumn, visibleAlphaReductionStartColumn, visibleAlphaReductionEndColumn, visibleAlphaReductionRenderObjectColumn, visibleAlphaReductionObjectColumn,
            linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD8 = new List<DataGridViewColumn>
        {
            lineTreeColumn, hiddenSizeReductionOnColumn, hiddenSizeReductionStartColumn, hiddenSizeReductionEndColumn, hiddenSizeReductionRenderObjectColumn, hiddenSizeReductionObjectColumn,
            hiddenAlphaReductionOnColumn, hiddenAlphaReductionStartColumn, hiddenAlphaReductionEndColumn, hiddenAlphaReductionRenderObjectColumn, hiddenAlphaReductionObjectColumn, linesetLabelColorColumn, linesetCommentColumn
        };
        columnsD9 = new List<DataGridViewColumn> { lineTreeColumn, linesetLabelColorColumn, linesetCommentColumn };
        // columnsD5 is built after D7 and before D8, but this list follows the names, so D5 sits
        // at index 4 and D9 at index 8.
        columnGroupsD = new List<List<DataGridViewColumn>>
        {
            columnsD1, columnsD2, columnsD3, columnsD4, columnsD5,
            columnsD6, columnsD7, columnsD8, columnsD9
        };

        // The outer index is the categoryIndex of AddColumnsToGrid: 0 for A, 1 for B, 2 for C and
        // 3 for D. The valid groupIndex ranges are 0 to 8, 0 to 6, 0 to 1 and 0 to 8 in that
        // order. Any other pair makes the indexer throw ArgumentOutOfRangeException.
        allColumnGroups = new List<List<List<DataGridViewColumn>>>
        {
            columnGroupsA, columnGroupsB, columnGroupsC, columnGroupsD
        };
    }

    /// <summary>
    /// The parameters arrive as groupIndex first and categoryIndex second, but the lookup is
    /// allColumnGroups[categoryIndex][groupIndex]. AddColumnsToGrid(1, 2) shows columnsC2, while
    /// the swapped call AddColumnsToGrid(2, 1) shows columnsB3. AddColumnsToGrid(2, 2) throws,
    /// because category C has only indexes 0 and 1.
    /// </summary>
    private void AddColumnsToGrid(int groupIndex, int categoryIndex)
    {
        // The hide and show passes run between BeginBulkUpdate and EndBulkUpdate on gridView's
        // handle. lineGrid's handle is not passed, although its columns change too.
        RedrawHelper.BeginBulkUpdate(gridView.Handle);

        // Every column is hidden first because a group only lists the columns to show. Without
        // this pass, columns left visible by the previous group would stay on screen.
        foreach (DataGridViewColumn column in gridView.Columns)
        {
            column.Visible = false;
        }

        // lineGrid is cleared as well, since the D groups use its columns and the others use
        // gridView's. Switching category therefore blanks whichever grid the chosen group does not
        // use.
        foreach (DataGridViewColumn column in lineGrid.Columns)
        {
            column.Visible = false;
        }

        // Only Visible changes. DataGridView keeps each column's DisplayIndex, so the order inside
        // a group list does not set the on-screen order here. Shared columns such as
        // materialTreeColumn are hidden above and shown again in the same call.
        foreach (DataGridViewColumn column in allColumnGroups[categoryIndex][groupIndex])
        {
            column.Visible = true;
        }

        // UpdateToolbarState runs once the new set of columns is visible, while the bulk update is
        // still open.
        UpdateToolbarState();
        RedrawHelper.EndBulkUpdate(gridView.Handle);
        // Both invalidations come after EndBulkUpdate, so the repaint is requested only once the
        // whole change is in place.
        gridView.Invalidate();
        Invalidate();
    }

    /// <summary>
    /// Writes into every row of gridView, including cells of columns that are currently hidden.
    /// Filling does not depend on which group AddColumnsToGrid last showed, and lineGrid's rows are
    /// not touched here.
    /// </summary>
    private void FormatRows()
    {
        foreach (DataGridViewRow row in gridView.Rows)
        {
            // page is the target that every Fill call below writes into. node, the row's item, is
            // the source they read from.
            PageNode page = gridView.AsGridRow(row);
            // The explicit cast throws InvalidCastException for an item that is not an IMtlNode. A
            // null item passes the cast and then fails when node.Advanced is read.
            IMtlNode node = (IMtlNode)GetRowItem(gridView, row);
            RowIndexReader.lgr(node);

            // Advanced is read once, and its seven sub-settings are each passed with the same
            // page.
            IMtlAdvancedSetting advanced = node.Advanced;
            FillGradationOffset(advanced.GradationOffset, page);
            FillHighlightDesign(advanced.HighlightDesign, page);
            FillShadowBlend(advanced.ShadowBlend, page);
            FillLightColor(advanced.LightColor, page);
            FillLightInfluence(advanced.LightInfluence, page);
            FillTransparentMtl(advanced.TransparentMtl, page);
            FillZoneAntialiasing(advanced.ZoneAntialiasing, page);

            // The two line-function settings go into the same row through the same page.
            ILineFuncSetting lineFunc = node.LineFunc;
            FillReplaceLineColor(lineFunc.ReplaceLineColor, page);
            FillMtlEdgeDetection(lineFunc.MtlEdgeDetection, page);

            // The comment cell gets the node's comment, and the label colour cell a colour marker
            // of the node's label colour.
            page.Cells[labelTextColumn.Index].Value = node.UserDef.Comment;
            // The marker goes into the cell's Tag, not its Value, so this line leaves the
            // displayed value unchanged. Each call builds a new ColorMarker for every row.
            page.Cells[colStatus.Index].Tag = new ColorMarker(node.UserDef.Label, -1, -1);
        }
    }
}
