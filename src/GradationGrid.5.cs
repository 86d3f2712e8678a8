using System.Collections.Generic;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    private void InitializeColumnGroups()
    {
        // Every A, B and C group starts with fallbackColumn and ends with colStatus and
        // labelTextColumn, so those three stay visible whichever of these groups is chosen.
        groupA0Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, bindingSource, blendModeColumn2, colKey, flagColumn, amountColumn,
            actionButtonColumn, dateColumn2, noteColumn, codeColumn2, nameColumn3, addressColumn,
            ceilColumn, clampColumn, countColumn, toggleColumn, depthColumn, colStatus, labelTextColumn
        };

        groupA5Columns = new List<DataGridViewColumn> { fallbackColumn, headerLabelColumn, sortColumn2 };
        // The same count bounds both loops below. labelColumns, detailColumns, amountColumns,
        // dropdownColumns, noteColumns, checkColumns, textColumnsFourth and buttonColumns must
        // each hold at least this many entries, or indexing throws. When count is zero or less,
        // neither loop runs, and groups A5 and A6 keep only their fixed columns.
        int count = MaxLimiter.guu(ConstantProvider.fpn(20), bym.lfv(ControlHost.kwu(this)));
        for (int i = 0; i < count; i++)
        {
            groupA5Columns.Add(labelColumns[i]);
        }
        groupA5Columns.Add(colStatus);
        groupA5Columns.Add(labelTextColumn);

        groupA6Columns = new List<DataGridViewColumn> { fallbackColumn, stepColumnValue };
        // Each index adds its eight columns side by side, so with count 3 the group holds 2 + 24 +
        // 2 = 28 columns, grouped per index rather than per kind.
        for (int i = 0; i < count; i++)
        {
            groupA6Columns.Add(detailColumns[i]);
            groupA6Columns.Add(labelColumns[i]);
            groupA6Columns.Add(amountColumns[i]);
            groupA6Columns.Add(dropdownColumns[i]);
            groupA6Columns.Add(noteColumns[i]);
            groupA6Columns.Add(checkColumns[i]);
            groupA6Columns.Add(textColumnsFourth[i]);
            groupA6Columns.Add(buttonColumns[i]);
        }
        groupA6Columns.Add(colStatus);
        groupA6Columns.Add(labelTextColumn);

        groupA1Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, SelectColumn3, NameColumn4, EditColumn, VisibleColumn2, colStatus, labelTextColumn
        };
        groupA2Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, LockColumn2, LabelColumn2, ClearColumn, colStatus, labelTextColumn
        };
        groupA3Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, ExportColumn3, ValueColumn, HiddenColumn, colStatus, labelTextColumn
        };
        groupA4Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, ReadOnlyColumn, PrintColumn2, NoteColumn3, colStatus, labelTextColumn
        };
        groupA7Columns = new List<DataGridViewColumn> { fallbackColumn, colStatus, labelTextColumn };
        groupA8Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, ShadingColumn, ShadingTypeColumn, colStatus, labelTextColumn
        };
        groupAColumnLists = new List<List<DataGridViewColumn>>
        {
            groupA0Columns, groupA1Columns, groupA2Columns, groupA3Columns, groupA4Columns,
            groupA5Columns, groupA6Columns, groupA7Columns, groupA8Columns
        };

        groupB0Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, BorderColumn, FontColumn, ResetColumn, ColorColumn, colStatus, labelTextColumn
        };
        groupB1Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, enabledColumn2, ColumnFirstText, ColumnSecondText, colStatus, labelTextColumn
        };
        groupB2Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, hiddenColumn, blendModeColumn3, ColumnThirdText, ColumnFourthText,
            ColumnFlagCheck, ColumnFifthText, ColumnActionButton, colStatus, labelTextColumn
        };
        groupB3Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, boldColumn, secondBlendModeColumn, ColumnSixthText, italicColumn,
            ColumnSeventhText, ColumnEighthText, firstRangeColumn, rangeColumn2, rangeColumn3,
            rangeColumn4, rangeColumn5, rangeColumn6, rangeColumn7, lastRangeColumn, colStatus, labelTextColumn
        };
        groupB5Columns = new List<DataGridViewColumn> { fallbackColumn, wrapColumn, colStatus, labelTextColumn };
        groupB6Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, indentColumn, marginColumn, ColumnNinthText, ColumnOptionButton, colStatus, labelTextColumn
        };
        groupB4Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, CheckColumnOne, ColumnTenthText, colStatus, labelTextColumn
        };
        // A group's position in this list is its index, not its name: groupB4Columns sits at index
        // 4, after groupB3Columns, although it is built after groupB6Columns. Reordering these
        // entries changes which columns a given groupIndex shows.
        groupBColumnLists = new List<List<DataGridViewColumn>>
        {
            groupB0Columns, groupB1Columns, groupB2Columns, groupB3Columns,
            groupB4Columns, groupB5Columns, groupB6Columns
        };

        groupC0Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, CheckColumnTwo, ColumnEleventhText, ColumnTwelfthText, CheckColumnThree,
            ColumnThirteenthText, ColumnFourteenthText, CheckColumnFour, ColumnFifteenthText,
            ColumnSixteenthText, CheckColumnFive, ColumnSeventeenthText, ColumnEighteenthText,
            CheckColumnSix, ColumnNineteenthText, ColumnTwentiethText, CheckColumnSeven,
            ColumnTwentyFirstText, ColumnTwentySecondText, CheckColumnEight, ColumnTwentyThirdText,
            ColumnTwentyFourthText, CheckColumnNine, ColumnTwentyFifthText, ColumnLastText,
            colStatus, labelTextColumn
        };
        groupC1Columns = new List<DataGridViewColumn>
        {
            fallbackColumn, ApprovedColumn2, HiddenColumn2, ColorColumn2, ReadOnlyColumn2, colStatus, labelTextColumn
        };
        groupCColumnLists = new List<List<DataGridViewColumn>> { groupC0Columns, groupC1Columns };

        // The D groups start with columnSource and end with colName and codeColumn instead of
        // fallbackColumn, colStatus and labelTextColumn. FormatRows writes only to colStatus and
        // labelTextColumn, so those two cells are hidden while a D group is shown.
        groupD0Columns = new List<DataGridViewColumn>
        {
            columnSource, dataView, ShowFlagColumn, ReferenceColumn, ConfirmColumn, NoteColumn,
            TitleColumn, FormulaColumn, PriceColumn, QuantityColumn, LockedColumn, colName, codeColumn
        };
        groupD1Columns = new List<DataGridViewColumn>
        {
            columnSource, VisibleColumn, ExportColumn, colName, codeColumn
        };
        groupD2Columns = new List<DataGridViewColumn>
        {
            columnSource, cellKeyProvider, nameColumn, gradientColumn, visibleColumn, stringColumn,
            actionColumn, tagColumn, enabledColumn, fontColumn, pickColumn, labelColumn,
            captionColumn, actionColumn2, colName, codeColumn
        };
        groupD3Columns = new List<DataGridViewColumn>
        {
            columnSource, SelectColumn, ApproveColumn, ExtraColumn1, RejectColumn, HoldColumn,
            ArchiveColumn, FlagColumn, PinColumn, ExtraColumn2, MuteColumn, StarColumn, ShareColumn,
            ExtraColumn3, ExportColumn2, PrintColumn, ExtraColumn4, NotifyColumn, LockColumn,
            ExtraColumn5, TagColumn, CommentColumn, ExtraColumn6, ExtraColumn7, ResolveColumn,
            ExtraColumn8, OwnerColumn, DueDateColumn, ExtraColumn9, TitleColumn2, NameColumn,
            NoteColumn2, DetailsColumn, colName, codeColumn
        };
        groupD5Columns = new List<DataGridViewColumn>
        {
            columnSource, actionColumn3, blendModeColumn, colorColumn, visibleColumn2, opacityColumn,
            applyButtonColumn, nameColumn2, lockedColumn, ExtraColumn10, resetButtonColumn,
            captionColumn2, tooltipColumn, deleteColumn, colName, codeColumn
        };
        groupD6Columns = new List<DataGridViewColumn>
        {
            columnSource, ColumnCheckA, ColumnCheckB, ColumnCheckD, ColumnCheckE, detailButtonColumn,
            ColumnCheckF, ColumnCheckG, ColumnCheckI, flagButtonColumn, ColumnCheckJ, ColumnCheckM,
            ColumnCheckK, enableButtonColumn, ColumnCheckN, ColumnCheckO, reviewButtonColumn,
            ColumnCheckQ, ColumnCheckR, exportButtonColumn, ColumnCheckT, ColumnCheckU,
            archiveButtonColumn, ColumnCheckW, ColumnCheckX, publishButtonColumn, ColumnCheckPb,
            ColumnCheckPc, deleteButtonColumn, ColumnTextZ, ColumnTextPa, colName, codeColumn
        };
        groupD4Columns = new List<DataGridViewColumn>
        {
            columnSource, SelectColumn2, NameColumn2, FormulaColumn2, ApprovedColumn, AmountColumn,
            SelectColumnAlt, LabelColumn, QuantityColumnAlt, ApprovedColumnAlt, AmountColumnAlt,
            colName, codeColumn
        };
        groupD7Columns = new List<DataGridViewColumn>
        {
            columnSource, SelectColumnB, NameColumnB, QuantityColumnB, ApprovedColumnB, AmountColumnB,
            SelectColumnC, CodeColumn, NameColumn3, ApprovedColumnC, AmountColumnC, colName, codeColumn
        };
        groupD8Columns = new List<DataGridViewColumn> { columnSource, colName, codeColumn };
        groupDColumnLists = new List<List<DataGridViewColumn>>
        {
            groupD0Columns, groupD1Columns, groupD2Columns, groupD3Columns, groupD4Columns,
            groupD5Columns, groupD6Columns, groupD7Columns, groupD8Columns
        };

        // The order here fixes categoryIndex in AddColumnsToGrid: 0 is the A lists, 1 the B lists,
        // 2 the C lists and 3 the D lists.
        columnGroups = new List<List<List<DataGridViewColumn>>>
        {
            groupAColumnLists, groupBColumnLists, groupCColumnLists, groupDColumnLists
        };
    }

    private void AddColumnsToGrid(int groupIndex, int categoryIndex)
    {
        // The calls before and after the visibility changes pair up on the same gridView, so both
        // must stay around the loops in this order.
        buf.kxg(bue.kxe(gridView));

        // Every column in both grids is hidden first, then only the chosen group is shown. A
        // column that appears in several groups therefore ends up visible only if it is in the
        // current one.
        foreach (DataGridViewColumn column in gridView.Columns)
        {
            byp.lgb(column, false);
        }

        foreach (DataGridViewColumn column in secondaryGrid.Columns)
        {
            byp.lgb(column, false);
        }

        // Indexed as [categoryIndex][groupIndex], the reverse of the parameter order. Both indexes
        // must be in range for the category's list (for example 0 to 8 for the first category and
        // 0 to 1 for the third), or an ArgumentOutOfRangeException is thrown.
        foreach (DataGridViewColumn column in columnGroups[categoryIndex][groupIndex])
        {
            byp.lgb(column, true);
        }

        byt.lgj(this);
        buh.kxk(bue.kxe(gridView));
        // Both the grid and this control are invalidated so that the new column set is repainted.
        GridInvalidator.jxa(gridView);
        GridInvalidator.jxa(this);
    }

    private void FormatRows()
    {
        // Each row's cells are filled from the scene node behind it. The rows are expected to be
        // in place before this runs.
        foreach (DataGridViewRow row in gridView.Rows)
        {
            PageNode page = byw.lgp(gridView, row);
            // The cast throws InvalidCastException if the object for a row is not an IMtlNode,
            // which stops formatting for the remaining rows.
            IMtlNode node = (IMtlNode)CellStyleLookup2.kys(this, gridView, row);
            RowIndexReader.lgr(node);

            // The advanced settings and line-function settings are read once per row and shared by
            // the binders that follow. Each binder writes into the same page.
            IMtlAdvancedSetting advanced = RowHandleReader.lgt(node);
            FooterBinder.lgx(this, FooterKeyReader.lgv(advanced), page);
            AltBinder.lhb(this, AltKeyReader.lgz(advanced), page);
            AltRefresher.lhf(this, AltSourceReader.lhd(advanced), page);
            HeaderBinder.lhj(this, HeaderKeyReader.lhh(advanced), page);
            HeaderRefresher.lhn(this, HeaderSourceReader.lhl(advanced), page);
            GroupBinder.lhr(this, GroupKeyReader.lhp(advanced), page);
            GroupRefresher.lhv(this, GroupSourceReader.lht(advanced), page);

            ILineFuncSetting lineFunc = RecordKeyReader.lhx(node);
            RecordKeyWriter.lib(this, RecordKeyResolver.lhz(lineFunc), page);
            FlagBinder2.lif(this, FlagKeyReader.lid(lineFunc), page);

            // The label text cell gets the formatted value of the node's item, and the status cell
            // gets an icon looked up from the same item.
            CellValueWriter.jqw(
                RowCellLocator.jfg(RowItemLookup.jfe(page), ColumnHandleProvider.jsy(labelTextColumn)),
                ValueFormatter.lij(ItemHandleReader.lih(node)));
            CellStyleApplier.kze(
                RowCellLocator.jfg(RowItemLookup.jfe(page), ColumnHandleProvider.jsy(colStatus)),
                IconLookup.lil(ValueUnwrapper.hem(ItemHandleReader.lih(node)), -1, -1));
        }
    }
}
