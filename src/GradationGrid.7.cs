using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Picks the text colour for a cell drawn on the given background. Highlighted cells skip every
    /// colour test and always use a single fixed colour. Otherwise only two results are possible:
    /// the colour built at lines 19 and 27, or the one built at line 30.
    /// </summary>
    private Color ContrastingTextColor(Color color, bool isHighlighted = false)
    {
        if (isHighlighted)
        {
            return car.lkf();
        }
        // The first test reads the colour through cbq.lmd. If that value is below the threshold,
        // the colour from line 19 is returned, so the lightness band further down is never
        // checked.
        if (cbq.lmd(ref color) < ConstantProvider.GetFloat(24))
        {
            return ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
        }
        var Lightness = cbr.lmf(ref color);
        // Only colours whose lightness lies inside this closed band get the second test. Both
        // bounds are inclusive, so a value exactly on either edge counts as inside. Colours
        // outside the band fall through to the colour at line 30.
        if (Lightness <= ConstantProvider.GetFloat(26) && Lightness >= ConstantProvider.GetFloat(25))
        {
            // Two channels are folded into one level first. That level is then combined with the
            // third channel at line 25 and divided before the comparison.
            var Level = cbs.lmh(sn.gty(ref color), sp.guc(ref color));
            // This uses the same threshold as line 17, so both paths agree on what counts as below
            // the cut-off.
            if (cbs.lmh(sq.gue(ref color), Level) / ConstantProvider.GetFloat(7) < ConstantProvider.GetFloat(24))
            {
                // This is the same colour as line 19. If you change one, change the other too, or
                // colours inside the band will be handled differently from colours that fail the
                // first test.
                return ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
            }
        }
        return ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(11), ConstantProvider.GetInt(11), ConstantProvider.GetInt(11));
    }

    /// <summary>
    /// Fills the check-box and text cells of the row that belongs to the node from the line-set.
    /// The row must already exist in lineGrid.
    /// </summary>
    private void FillLinesetId(ILinesetId lineset, PageNode node)
    {
        var cells = RowItemLookup.jfe(node);
        var columns = ColumnCollectionSource.ksc(lineGrid);
        // Each column is found by its encoded key, and the cell is cast to a specific cell type.
        // If a column's cell type changes, this cast throws InvalidCastException.
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3503)))), cbt.lmj(lineset));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3142)))), cbu.lml(lineset));
        // This setter acts on a whole column, not on one cell. Because it runs for every row
        // rendered, it only repeats the same value.
        ColumnValueSetter.kss(linesetIdColumn, ConstantProvider.GetInt(7));
    }

    /// <summary>
    /// Fills one row from a brush setting: a drop-down, text cells, check boxes and button cells.
    /// The column-wide setters placed between cell writes do not depend on this row. They are
    /// applied again on every call.
    /// </summary>
    private void FillVisibleLineBrush(ILineBrushSetting setting, PageNode node)
    {
        var cells = RowItemLookup.jfe(node);
        var columns = ColumnCollectionSource.ksc(lineGrid);
        var blendModeCell = (DataGridViewComboBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3158))));
        // The setting's value is read as a row index into the drop-down's data source. The cell is
        // then given the text of field 0 of that row.
        var blendModeIndex = (int)cbw.lmp(BindingWrapper.lmn(setting));
        // The `as` cast gives null when the item is not a DataRowView, so the text helpers receive
        // null in that case.
        CellValueWriter.jqw(blendModeCell, StringBuilderText.ggw(biw.kao(biv.kam(cbf.llh(cbe.llf(visibleLineBlendModeColumn), blendModeIndex) as DataRowView), ConstantProvider.GetInt(0))));

        // Text cells get their value through ErrorMessageBuilder.llv with this control passed in.
        // The value is not written to the cell directly.
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3169)))), ErrorMessageBuilder.llv(this, CaptionWrapper.lnf(setting)));
        ColumnValueSetter.kss(visibleLineStretchColumn, ConstantProvider.GetInt(3));
        ColumnValueSetter.kss(visibleLineSizeMapAmountColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3198)))), cbz.lmv(ValueWrapper2.lmt(setting)));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3085)))), ErrorMessageBuilder.llv(this, TextWrapper.lmx(LockWrapper.lnd(setting))));
        ColumnValueSetter.kss(visibleLineBlendAmountColumn, ConstantProvider.GetInt(3));

        // This button cell is styled and given its text from the setting itself. The other buttons
        // use one of the setting's sub-values instead.
        var brushButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(actionColumn2));
        CellStyleApplier.kze(brushButton, setting);
        CellValueWriter.jqw(brushButton, ccg.lnj(setting));

        // The style for this text cell depends on the setting's value and on two column handles.
        // The icon chosen can therefore differ depending on which of those columns it refers to.
        CellStyleApplier.kze((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3099)))), IconLookup.lil(ValueConverter.koq(BindingWrapper.lmn(setting)), ColumnHandleProvider.jsy(visibleLineMapOnColumn), ColumnHandleProvider.jsy(visibleLineMapButtonColumn)));

        // For this button the text is written before the style. The buttons at lines 57 and 77 use
        // the opposite order.
        var mapButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3125))));
        CellValueWriter.jqw(mapButton, ccb.lmz(ValueWrapper2.lmt(setting)));
        CellStyleApplier.kze(mapButton, ValueWrapper2.lmt(setting));

        // These two action columns are given different display modes, even though they sit next to
        // each other.
        ColumnValueSetter.kss(actionColumn2, ConstantProvider.GetInt(42));
        ColumnValueSetter.kss(visibleLineMapButtonColumn, ConstantProvider.GetInt(54));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3270)))), cbz.lmv(LockWrapper.lnd(setting)));
        ColumnValueSetter.kss(visibleLineColorColumn, ConstantProvider.GetInt(31));
        ColumnValueSetter.kss(visibleLineSizeColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3281)))), ErrorMessageBuilder.llv(this, TextWrapper.lmx(ValueWrapper2.lmt(setting))));
        ColumnValueSetter.kss(visibleLineMapAmountColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3308)))), ErrorMessageBuilder.llv(this, ValidationWrapper.lmr(BindingWrapper.lmn(setting))));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3206)))), ErrorMessageBuilder.llv(this, TooltipWrapper.lnh(setting)));

        // This button shows LockWrapper's value, the same source as the check box at line 69 and
        // the text at line 54.
        var sizeMapButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3221))));
        CellValueWriter.jqw(sizeMapButton, ccb.lmz(LockWrapper.lnd(setting)));
        CellStyleApplier.kze(sizeMapButton, LockWrapper.lnd(setting));

        ColumnValueSetter.kss(pickColumn, ConstantProvider.GetInt(54));
        ColumnValueSetter.kss(visibleLineAngleColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3237)))), ErrorMessageBuilder.llv(this, NameWrapper.lnb(setting)));
    }

    /// <summary>
    /// Fills one row from an edge-detection object. Most sub-items feed a pair of check boxes: an
    /// enabled flag through ItemEnabledReader and a bool through ItemBoolReader. Many of them also
    /// feed a button, and that button's text comes from ButtonTextProvider.
    /// </summary>
    private void FillVisibleLineEdgeDetection(IEdgeDetection detection, PageNode node)
    {
        var cells = RowItemLookup.jfe(node);
        var columns = ColumnCollectionSource.ksc(lineGrid);
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3253)))), ItemEnabledReader.lnn(ItemNameReader.lnl(detection)));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3907)))), ItemBoolReader.lnp(ItemFlagReader.lon(detection)));
        // Button cells are found through their own column field, not by encoded key. Renaming a
        // column key does not affect them.
        var wireframeButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleWireframeBrushColumn));
        CellStyleApplier.kze(wireframeButton, ItemFlagReader.lon(detection));
        CellValueWriter.jqw(wireframeButton, ButtonTextProvider.lnr(ItemFlagReader.lon(detection)));
        // Columns given the value at line 96 hold check-box pairs. Button columns get the value at
        // line 98. Keep this split when adding a sub-item.
        ColumnValueSetter.kss(visibleWireframeIndividualColumn, ConstantProvider.GetInt(62));

        ColumnValueSetter.kss(buttonColumnA, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3950)))), ItemRatingReader.lnt(detection));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3846)))), ItemNotesReader.lnv(detection));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3857)))), ItemBoolReader.lnp(ItemNameReader.lnl(detection)));
        ColumnValueSetter.kss(visibleOutlineIndividualColumn, ConstantProvider.GetInt(62));
        var outlineButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(buttonColumnA));
        CellStyleApplier.kze(outlineButton, ItemNameReader.lnl(detection));
        CellValueWriter.jqw(outlineButton, ButtonTextProvider.lnr(ItemNameReader.lnl(detection)));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3888)))), ItemEnabledReader.lnn(ItemDateReader.lob(detection)));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(4041)))), ItemBoolReader.lnp(ItemDateReader.lob(detection)));
        ColumnValueSetter.kss(visibleIntersectionIndividualColumn, ConstantProvider.GetInt(62));

        // visibleWireframeBrushColumn is set a second time here with the same value already used at line
        // 98.
        ColumnValueSetter.kss(visibleWireframeBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(4095)))), ErrorMessageBuilder.llv(this, ItemTagReader.lop(detection)));
        ColumnValueSetter.kss(visibleEdgeMaxColumn, ConstantProvider.GetInt(3));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3981)))), ItemEnabledReader.lnn(ItemCountReader.lof(detection)));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(4004)))), ItemBoolReader.lnp(ItemCountReader.lof(detection)));
        ColumnValueSetter.kss(visibleSmoothingGroupBoundaryIndividualColumn, ConstantProvider.GetInt(62));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3669)))), ItemEnabledReader.lnn(ItemOwnerReader.lnx(detection)));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3684)))), ItemBoolReader.lnp(ItemOwnerReader.lnx(detection)));
        ColumnValueSetter.kss(visibleObjectIndividualColumn, ConstantProvider.GetInt(62));

        var normalAngleButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleNormalAngleBrushColumn));
        CellStyleApplier.kze(normalAngleButton, ItemSizeReader.lol(detection));
        CellValueWriter.jqw(normalAngleButton, ButtonTextProvider.lnr(ItemSizeReader.lol(detection)));
        ColumnValueSetter.kss(visibleNormalAngleBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3597)))), ItemEnabledReader.lnn(ItemFlagReader.lon(detection)));

        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3614)))), ErrorMessageBuilder.llv(this, ItemTitleReader.lor(detection)));
        ColumnValueSetter.kss(visibleEdgeMinColumn, ConstantProvider.GetInt(3));
        // This check box and those at lines 144, 154 and 172 read the detection object directly,
        // without going through a sub-item reader.
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3628)))), ccy.lot(detection));

        var smoothingGroupBoundaryButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleSmoothingGroupBoundaryBrushColumn));
        CellStyleApplier.kze(smoothingGroupBoundaryButton, ItemCountReader.lof(detection));
        CellValueWriter.jqw(smoothingGroupBoundaryButton, ButtonTextProvider.lnr(ItemCountReader.lof(detection)));
        ColumnValueSetter.kss(visibleSmoothingGroupBoundaryBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3777)))), ItemEnabledReader.lnn(ItemStatusReader.loh(detection)));

        var objectButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleObjectBrushColumn));
        CellStyleApplier.kze(objectButton, ItemOwnerReader.lnx(detection));
        CellValueWriter.jqw(objectButton, ButtonTextProvider.lnr(ItemOwnerReader.lnx(detection)));
        ColumnValueSetter.kss(visibleObjectBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3812)))), ItemLinkReader.lnz(detection));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3837)))), ItemEnabledReader.lnn(ItemSizeReader.lol(detection)));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3735)))), ItemBoolReader.lnp(ItemSizeReader.lol(detection)));
        ColumnValueSetter.kss(visibleNormalAngleIndividualColumn, ConstantProvider.GetInt(62));

        var intersectionButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleIntersectionBrushColumn));
        CellStyleApplier.kze(intersectionButton, ItemDateReader.lob(detection));
        CellValueWriter.jqw(intersectionButton, ButtonTextProvider.lnr(ItemDateReader.lob(detection)));
        ColumnValueSetter.kss(visibleIntersectionBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(3771)))), ItemPriorityReader.lod(detection));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2389)))), ItemBoolReader.lnp(ItemStatusReader.loh(detection)));
        ColumnValueSetter.kss(visibleMtlIdBoundaryIndividualColumn, ConstantProvider.GetInt(62));
        var mtlIdBoundaryButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleMtlIdBoundaryBrushColumn));
        CellStyleApplier.kze(mtlIdBoundaryButton, ItemStatusReader.loh(detection));
        CellValueWriter.jqw(mtlIdBoundaryButton, ButtonTextProvider.lnr(ItemStatusReader.loh(detection)));

        ColumnValueSetter.kss(visibleSelectedEdgeIndividualColumn, ConstantProvider.GetInt(62));
        var selectedEdgeButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(visibleSelectedEdgeBrushColumn));
        CellStyleApplier.kze(selectedEdgeButton, ItemPathReader.loj(detection));
        CellValueWriter.jqw(selectedEdgeButton, ButtonTextProvider.lnr(ItemPathReader.loj(detection)));
        ColumnValueSetter.kss(visibleSelectedEdgeBrushColumn, ConstantProvider.GetInt(42));

        ColumnValueSetter.kss(visibleMtlIdBoundaryBrushColumn, ConstantProvider.GetInt(42));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2306)))), ItemEnabledReader.lnn(ItemPathReader.loj(detection)));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2333)))), ItemBoolReader.lnp(ItemPathReader.loj(detection)));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2498)))), ccz.lov(detection));
    }

    /// <summary>
    /// This is the same kind of fill as FillVisibleLineBrush but for a different set of columns. The
    /// setting fields are the same, yet they go to different encoded keys and column fields.
    /// </summary>
    private void FillHiddenLineBrush(ILineBrushSetting setting, PageNode node)
    {
        var cells = RowItemLookup.jfe(node);
        var columns = ColumnCollectionSource.ksc(lineGrid);
        var blendModeCell = (DataGridViewComboBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2521))));
        // The index comes from the setting, and the lookup is the same as at line 47. A value
        // outside the data source's range is not checked here.
        var blendModeIndex = (int)cbw.lmp(BindingWrapper.lmn(setting));
        CellValueWriter.jqw(blendModeCell, StringBuilderText.ggw(biw.kao(biv.kam(cbf.llh(cbe.llf(visibleLineBlendModeColumn), blendModeIndex) as DataRowView), ConstantProvider.GetInt(0))));

        ColumnValueSetter.kss(hiddenLineColorColumn, ConstantProvider.GetInt(31));
        ColumnValueSetter.kss(hiddenLineSizeColumn, ConstantProvider.GetInt(3));
        // The style is chosen from hiddenLineMapOnColumn and hiddenLineMapButtonColumn, which are the
        // counterparts of the columns used at line 61.
        CellStyleApplier.kze((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2558)))), IconLookup.lil(ValueConverter.koq(BindingWrapper.lmn(setting)), ColumnHandleProvider.jsy(hiddenLineMapOnColumn), ColumnHandleProvider.jsy(hiddenLineMapButtonColumn)));
        ColumnValueSetter.kss(hiddenLineStretchColumn, ConstantProvider.GetInt(3));

        var sizeMapButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2450))));
        CellValueWriter.jqw(sizeMapButton, ccb.lmz(LockWrapper.lnd(setting)));
        CellStyleApplier.kze(sizeMapButton, LockWrapper.lnd(setting));

        ColumnValueSetter.kss(hiddenLineBrushButtonColumn, ConstantProvider.GetInt(42));

        var mapButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2476))));
        CellValueWriter.jqw(mapButton, ccb.lmz(ValueWrapper2.lmt(setting)));
        CellStyleApplier.kze(mapButton, ValueWrapper2.lmt(setting));

        ColumnValueSetter.kss(hiddenLineMapButtonColumn, ConstantProvider.GetInt(54));
        ColumnValueSetter.kss(hiddenLineAngleColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2119)))), ErrorMessageBuilder.llv(this, ValidationWrapper.lmr(BindingWrapper.lmn(setting))));
        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2139)))), cbz.lmv(ValueWrapper2.lmt(setting)));
        ColumnValueSetter.kss(hiddenLineBlendAmountColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2164)))), ErrorMessageBuilder.llv(this, TextWrapper.lmx(LockWrapper.lnd(setting))));
        ColumnValueSetter.kss(hiddenLineSizeMapButtonColumn, ConstantProvider.GetInt(54));

        // The delete button is styled and labelled from the whole setting, matching the action
        // button at line 57.
        var brushButton = (DataGridViewButtonCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(hiddenLineBrushButtonColumn));
        CellStyleApplier.kze(brushButton, setting);
        CellValueWriter.jqw(brushButton, ccg.lnj(setting));

        CellValueWriter.jqw((DataGridViewCheckBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2060)))), cbz.lmv(LockWrapper.lnd(setting)));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2081)))), ErrorMessageBuilder.llv(this, TooltipWrapper.lnh(setting)));
        ColumnValueSetter.kss(hiddenLineMapAmountColumn, ConstantProvider.GetInt(3));
        ColumnValueSetter.kss(hiddenLineSizeMapAmountColumn, ConstantProvider.GetInt(3));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2106)))), ErrorMessageBuilder.llv(this, NameWrapper.lnb(setting)));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2260)))), ErrorMessageBuilder.llv(this, TextWrapper.lmx(ValueWrapper2.lmt(setting))));
        CellValueWriter.jqw((DataGridViewTextBoxCell)RowCellLocator.jfg(cells, ColumnHandleProvider.jsy(ColumnCatalog.lkx(columns, EncodedStringTable.GetString(2281)))), ErrorMessageBuilder.llv(this, CaptionWrapper.lnf(setting)));
    }
}
