using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Assigns every caption in one pass: grid column headers, tab and label texts, combo-box
    /// items, the Names list and two button tooltips. Each text goes through the same two steps:
    /// EncodedStringTable.GetString turns a numeric id into a key, and ResourceLookup.GetText turns
    /// that key into display text. Changing an id changes which text a control shows, not which
    /// control gets it.
    /// </summary>
    private void ApplyLocalizedTexts()
    {
        // Controls are grouped in blocks of about eleven calls. The blocks do not depend on each
        // other, so reordering them changes only the order in which texts are assigned.
        ControlTextWriter.SetText(strokeAnimationIntervalsColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12120)));

        ControlTextWriter.SetText(middleRangeColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(12225)));
        ControlTextWriter.SetText(middleRangeColumn3, ResourceLookup.GetText(EncodedStringTable.GetString(12263)));
        ControlTextWriter.SetText(middleRangeColumn4, ResourceLookup.GetText(EncodedStringTable.GetString(12285)));
        ControlTextWriter.SetText(middleRangeColumn5, ResourceLookup.GetText(EncodedStringTable.GetString(12179)));
        ControlTextWriter.SetText(middleRangeColumn6, ResourceLookup.GetText(EncodedStringTable.GetString(12201)));
        ControlTextWriter.SetText(lastRangeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11903)));
        ControlTextWriter.SetText(wrapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11797)));
        ControlTextWriter.SetText(VisibleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11822)));
        ControlTextWriter.SetText(NoteColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(11973)));
        ControlTextWriter.SetText(applyMapChToNormalColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11994)));
        ControlTextWriter.SetText(ShadingTypeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12030)));

        ControlTextWriter.SetText(ColumnTwentyThirdText, ResourceLookup.GetText(EncodedStringTable.GetString(11915)));
        // ColumnHeaderWriter2 is used for the labels and tab pages, and ControlTextWriter for the
        // grid columns. Keep each new control with the writer its kind already uses.
        ColumnHeaderWriter2.SetText(PositionLabel, ResourceLookup.GetText(EncodedStringTable.GetString(11952)));
        ColumnHeaderWriter2.SetText(SelectionLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10588)));
        ColumnHeaderWriter2.SetText(PageLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10605)));
        ColumnHeaderWriter2.SetText(RowsLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10619)));
        ColumnHeaderWriter2.SetText(TotalLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10513)));
        ControlTextWriter.SetText(ColumnFourteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(10541)));
        ControlTextWriter.SetText(ColumnThirteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(10694)));
        ControlTextWriter.SetText(offscreenDistanceColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10717)));
        ControlTextWriter.SetText(commentTextColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10741)));
        ControlTextWriter.SetText(orientationColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10745)));

        ControlTextWriter.SetText(applyButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10647)));
        ControlTextWriter.SetText(opacityColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10658)));
        ControlTextWriter.SetText(deleteColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10311)));
        ControlTextWriter.SetText(nameColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(10334)));
        ControlTextWriter.SetText(captionColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(10344)));
        ControlTextWriter.SetText(ColumnCheckJ, ResourceLookup.GetText(EncodedStringTable.GetString(10255)));
        ControlTextWriter.SetText(enableButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10274)));
        ControlTextWriter.SetText(ColumnCheckQ, ResourceLookup.GetText(EncodedStringTable.GetString(10452)));
        ControlTextWriter.SetText(exportButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10481)));
        ControlTextWriter.SetText(ColumnTextPa, ResourceLookup.GetText(EncodedStringTable.GetString(10410)));
        ControlTextWriter.SetText(ColumnTextZ, ResourceLookup.GetText(EncodedStringTable.GetString(11074)));

        ControlTextWriter.SetText(specularLevelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11098)));
        ControlTextWriter.SetText(squashColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11126)));
        ControlTextWriter.SetText(NameColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(11009)));
        ControlTextWriter.SetText(strokeScaleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11230)));
        ColumnHeaderWriter2.SetText(styleTab, ResourceLookup.GetText(EncodedStringTable.GetString(11241)));
        ColumnHeaderWriter2.SetText(lockedTab, ResourceLookup.GetText(EncodedStringTable.GetString(11248)));
        ColumnHeaderWriter2.SetText(chartTabA, ResourceLookup.GetText(EncodedStringTable.GetString(11142)));
        ColumnHeaderWriter2.SetText(chartTabB, ResourceLookup.GetText(EncodedStringTable.GetString(11148)));
        ColumnHeaderWriter2.SetText(chartTabC, ResourceLookup.GetText(EncodedStringTable.GetString(11190)));
        ColumnHeaderWriter2.SetText(chartTabD, ResourceLookup.GetText(EncodedStringTable.GetString(10775)));
        ColumnHeaderWriter2.SetText(chartTabE, ResourceLookup.GetText(EncodedStringTable.GetString(10793)));

        ControlTextWriter.SetText(StarColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10958)));
        ControlTextWriter.SetText(ApproveColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10997)));
        ControlTextWriter.SetText(ExportColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(10902)));
        ControlTextWriter.SetText(FlagColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10925)));
        ControlTextWriter.SetText(OwnerColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13648)));
        ControlTextWriter.SetText(PrintColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13665)));
        ControlTextWriter.SetText(FormulaColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13582)));
        ControlTextWriter.SetText(glossinessColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13596)));
        ControlTextWriter.SetText(gradationOffsetMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13611)));
        ControlTextWriter.SetText(gradationOffsetMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13762)));
        ControlTextWriter.SetText(outputOffsetColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13799)));

        ColumnHeaderWriter2.SetText(chartTabF, ResourceLookup.GetText(EncodedStringTable.GetString(13819)));
        ColumnHeaderWriter2.SetText(viewTabA, ResourceLookup.GetText(EncodedStringTable.GetString(13697)));
        ColumnHeaderWriter2.SetText(viewTabB, ResourceLookup.GetText(EncodedStringTable.GetString(13719)));
        ColumnHeaderWriter2.SetText(GridTab, ResourceLookup.GetText(EncodedStringTable.GetString(13725)));
        ColumnHeaderWriter2.SetText(dataTabA, ResourceLookup.GetText(EncodedStringTable.GetString(13732)));
        ColumnHeaderWriter2.SetText(dataTabB, ResourceLookup.GetText(EncodedStringTable.GetString(13738)));
        ColumnHeaderWriter2.SetText(dataTabC, ResourceLookup.GetText(EncodedStringTable.GetString(13744)));
        ColumnHeaderWriter2.SetText(dataTabD, ResourceLookup.GetText(EncodedStringTable.GetString(13382)));
        ColumnHeaderWriter2.SetText(dataTabI, ResourceLookup.GetText(EncodedStringTable.GetString(13388)));
        ColumnHeaderWriter2.SetText(dataTabE, ResourceLookup.GetText(EncodedStringTable.GetString(13394)));
        ColumnHeaderWriter2.SetText(dataTabF, ResourceLookup.GetText(EncodedStringTable.GetString(13400)));

        ControlTextWriter.SetText(highlightMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13422)));
        ControlTextWriter.SetText(CheckColumnSix, ResourceLookup.GetText(EncodedStringTable.GetString(13433)));
        ControlTextWriter.SetText(multithreadColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13342)));
        ControlTextWriter.SetText(CheckColumnEight, ResourceLookup.GetText(EncodedStringTable.GetString(13354)));
        ControlTextWriter.SetText(CheckColumnThree, ResourceLookup.GetText(EncodedStringTable.GetString(13510)));
        ControlTextWriter.SetText(PinColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13527)));
        ControlTextWriter.SetText(CheckColumnTwo, ResourceLookup.GetText(EncodedStringTable.GetString(13536)));
        ControlTextWriter.SetText(HoldColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13552)));
        ControlTextWriter.SetText(RejectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13451)));
        ControlTextWriter.SetText(outputRenderElementsColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13475)));
        ControlTextWriter.SetText(animationOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14147)));

        ControlTextWriter.SetText(ColumnCheckK, ResourceLookup.GetText(EncodedStringTable.GetString(14190)));
        ControlTextWriter.SetText(ColumnCheckR, ResourceLookup.GetText(EncodedStringTable.GetString(14110)));
        ControlTextWriter.SetText(ColumnCheckX, ResourceLookup.GetText(EncodedStringTable.GetString(14293)));
        ControlTextWriter.SetText(ColumnCheckG, ResourceLookup.GetText(EncodedStringTable.GetString(14211)));
        ControlTextWriter.SetText(ColumnCheckU, ResourceLookup.GetText(EncodedStringTable.GetString(14262)));
        ControlTextWriter.SetText(ColumnCheckM, ResourceLookup.GetText(EncodedStringTable.GetString(13925)));
        ControlTextWriter.SetText(ColumnCheckB, ResourceLookup.GetText(EncodedStringTable.GetString(13825)));
        ControlTextWriter.SetText(ColumnCheckO, ResourceLookup.GetText(EncodedStringTable.GetString(13866)));
        ControlTextWriter.SetText(ColumnCheckPc, ResourceLookup.GetText(EncodedStringTable.GetString(14053)));
        ControlTextWriter.SetText(ColumnCheckI, ResourceLookup.GetText(EncodedStringTable.GetString(13962)));
        ControlTextWriter.SetText(ColumnCheckE, ResourceLookup.GetText(EncodedStringTable.GetString(13987)));

        ControlTextWriter.SetText(ColumnLastText, ResourceLookup.GetText(EncodedStringTable.GetString(14008)));
        ControlTextWriter.SetText(ColumnTwentyFifthText, ResourceLookup.GetText(EncodedStringTable.GetString(12627)));
        ControlTextWriter.SetText(unitComboColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12652)));
        ControlTextWriter.SetText(dateColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12551)));
        ControlTextWriter.SetText(idColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12561)));
        ControlTextWriter.SetText(titleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12581)));
        ControlTextWriter.SetText(checkedColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12599)));
        ControlTextWriter.SetText(editButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12749)));
        ControlTextWriter.SetText(descriptionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12766)));
        ColumnHeaderWriter2.SetText(StatusLabel, ResourceLookup.GetText(EncodedStringTable.GetString(12777)));
        ControlTextWriter.SetText(zoneShadingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12677)));

        ControlTextWriter.SetText(channelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12691)));
        ControlTextWriter.SetText(bumpMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12709)));
        ControlTextWriter.SetText(MuteColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12733)));
        ColumnHeaderWriter2.SetText(rowCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(12374)));
        // Sets individual items of the list that CellStyleLookup.GetItems returns for
        // columnIndexSource. ConstantProvider.GetValue selects the item, so that list must already
        // hold at least as many entries as the largest index used here, or the call has no item to
        // write.
        CellFormatWriter.SetItem(CellStyleLookup.GetItems(columnIndexSource), ConstantProvider.GetInt(3), ResourceLookup.GetText(EncodedStringTable.GetString(12382)));
        CellFormatWriter.SetItem(CellStyleLookup.GetItems(columnIndexSource), ConstantProvider.GetInt(5), ResourceLookup.GetText(EncodedStringTable.GetString(12397)));
        ControlTextWriter.SetText(diffractionEffectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12413)));
        // These item writes are spread among the column header calls and do not run in index
        // order. Each write targets its own index, so the order does not matter.
        CellFormatWriter.SetItem(CellStyleLookup.GetItems(columnIndexSource), ConstantProvider.GetInt(0), ResourceLookup.GetText(EncodedStringTable.GetString(12309)));
        ControlTextWriter.SetText(bumpMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12324)));
        ControlTextWriter.SetText(labelTextColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12350)));
        CellFormatWriter.SetItem(CellStyleLookup.GetItems(columnIndexSource), ConstantProvider.GetInt(7), ResourceLookup.GetText(EncodedStringTable.GetString(12480)));

        ControlTextWriter.SetText(gradientColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12511)));
        // cellKeyProvider, highlightBlendModeColumn and dataView are captioned through the same column writer
        // as the grid columns. They are named here as they stand.
        ControlTextWriter.SetText(cellKeyProvider, ResourceLookup.GetText(EncodedStringTable.GetString(12521)));
        ControlTextWriter.SetText(nameColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12420)));
        ControlTextWriter.SetText(textColumnC, ResourceLookup.GetText(EncodedStringTable.GetString(12446)));
        ControlTextWriter.SetText(textColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(12459)));
        ControlTextWriter.SetText(pickColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12474)));
        ControlTextWriter.SetText(actionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13130)));
        ControlTextWriter.SetText(stringColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13147)));
        ControlTextWriter.SetText(actionColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13174)));
        ControlTextWriter.SetText(tagColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13059)));
        ControlTextWriter.SetText(labelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13075)));

        ControlTextWriter.SetText(enabledColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13088)));
        ControlTextWriter.SetText(bumpMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13115)));
        ControlTextWriter.SetText(HiddenColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13270)));
        ControlTextWriter.SetText(renderStrokesOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13292)));
        ControlTextWriter.SetText(ColorColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13189)));
        ControlTextWriter.SetText(strokeAnimationInMotionOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13208)));
        ControlTextWriter.SetText(gradationOffsetMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13240)));
        ControlTextWriter.SetText(SelectColumnC, ResourceLookup.GetText(EncodedStringTable.GetString(12880)));
        ControlTextWriter.SetText(ApprovedColumnC, ResourceLookup.GetText(EncodedStringTable.GetString(12913)));
        ControlTextWriter.SetText(visibleColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(12824)));
        ControlTextWriter.SetText(lockedColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12849)));

        ControlTextWriter.SetText(codeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13014)));
        ControlTextWriter.SetText(ExportColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13025)));
        ControlTextWriter.SetText(colName, ResourceLookup.GetText(EncodedStringTable.GetString(13041)));
        ControlTextWriter.SetText(columnSource, ResourceLookup.GetText(EncodedStringTable.GetString(12942)));
        ControlTextWriter.SetText(ascendingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12952)));
        ControlTextWriter.SetText(highlightMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12981)));
        ControlTextWriter.SetText(highlightMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12987)));
        ControlTextWriter.SetText(fallbackColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15691)));
        ControlTextWriter.SetText(ColumnTwentiethText, ResourceLookup.GetText(EncodedStringTable.GetString(15708)));
        ControlTextWriter.SetText(ColumnNineteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(15737)));
        ControlTextWriter.SetText(ColumnTwentyFourthText, ResourceLookup.GetText(EncodedStringTable.GetString(15652)));

        ControlTextWriter.SetText(applyInMotionOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15672)));
        ControlTextWriter.SetText(ApprovedColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15861)));
        ControlTextWriter.SetText(reflectionMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15757)));
        ControlTextWriter.SetText(removeHiddenSurfaceColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15770)));
        ControlTextWriter.SetText(italicColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15806)));
        ControlTextWriter.SetText(CheckColumnSeven, ResourceLookup.GetText(EncodedStringTable.GetString(15444)));
        ControlTextWriter.SetText(ShareColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15471)));
        ControlTextWriter.SetText(hiddenColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15481)));
        ControlTextWriter.SetText(ColumnFlagCheck, ResourceLookup.GetText(EncodedStringTable.GetString(15381)));
        ControlTextWriter.SetText(ReadOnlyColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(15402)));
        ControlTextWriter.SetText(SelectColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(15563)));

        ControlTextWriter.SetText(LockColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15589)));
        ControlTextWriter.SetText(NotifyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15501)));
        ControlTextWriter.SetText(CommentColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15520)));
        ControlTextWriter.SetText(NameColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16223)));
        ControlTextWriter.SetText(TitleColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(16237)));
        ControlTextWriter.SetText(checkColumnA, ResourceLookup.GetText(EncodedStringTable.GetString(16251)));
        ControlTextWriter.SetText(ResolveColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16149)));
        ControlTextWriter.SetText(ArchiveColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16187)));
        ControlTextWriter.SetText(DueDateColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16330)));
        ControlTextWriter.SetText(SelectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16373)));
        ControlTextWriter.SetText(TagColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16259)));

        ControlTextWriter.SetText(ColumnCheckD, ResourceLookup.GetText(EncodedStringTable.GetString(16286)));
        ControlTextWriter.SetText(ApprovedColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(16304)));
        ControlTextWriter.SetText(SelectColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(15954)));
        ControlTextWriter.SetText(DetailsColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15990)));
        ControlTextWriter.SetText(enabledColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(15885)));
        ControlTextWriter.SetText(disableForHighlightColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15909)));
        ControlTextWriter.SetText(ApprovedColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(16071)));
        ControlTextWriter.SetText(CheckColumnFour, ResourceLookup.GetText(EncodedStringTable.GetString(16099)));
        ControlTextWriter.SetText(boldColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16126)));
        ControlTextWriter.SetText(firstRangeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16011)));
        ControlTextWriter.SetText(middleRangeColumn1, ResourceLookup.GetText(EncodedStringTable.GetString(16033)));

        ControlTextWriter.SetText(deleteButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14663)));
        ControlTextWriter.SetText(strokeAnimationOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14702)));
        ControlTextWriter.SetText(ColumnSixteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(14595)));
        ControlTextWriter.SetText(textColumnD, ResourceLookup.GetText(EncodedStringTable.GetString(14630)));
        ControlTextWriter.SetText(ColumnSecondText, ResourceLookup.GetText(EncodedStringTable.GetString(14648)));
        ControlTextWriter.SetText(NameColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(14800)));
        ControlTextWriter.SetText(SelectColumnAlt, ResourceLookup.GetText(EncodedStringTable.GetString(14838)));
        ControlTextWriter.SetText(visibleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14733)));
        ControlTextWriter.SetText(QuantityColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(14748)));
        ControlTextWriter.SetText(ColumnFifteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(14772)));
        ControlTextWriter.SetText(ApprovedColumnAlt, ResourceLookup.GetText(EncodedStringTable.GetString(14421)));

        ControlTextWriter.SetText(anisotropicColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14450)));
        ControlTextWriter.SetText(ColumnTenthText, ResourceLookup.GetText(EncodedStringTable.GetString(14337)));
        ControlTextWriter.SetText(QuantityColumnAlt, ResourceLookup.GetText(EncodedStringTable.GetString(14361)));
        ControlTextWriter.SetText(AmountColumnAlt, ResourceLookup.GetText(EncodedStringTable.GetString(14388)));
        ControlTextWriter.SetText(AmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14539)));
        ControlTextWriter.SetText(LabelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14563)));
        ControlTextWriter.SetText(colKey, ResourceLookup.GetText(EncodedStringTable.GetString(14468)));
        ControlTextWriter.SetText(highlightBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14483)));
        ControlTextWriter.SetText(highlightBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14499)));
        ControlTextWriter.SetText(fontColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14514)));
        ControlTextWriter.SetText(captionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15168)));

        ColumnHeaderWriter2.SetText(dataTabG, ResourceLookup.GetText(EncodedStringTable.GetString(15199)));
        ColumnHeaderWriter2.SetText(dataTabH, ResourceLookup.GetText(EncodedStringTable.GetString(15205)));
        ColumnHeaderWriter2.SetText(chartTabG, ResourceLookup.GetText(EncodedStringTable.GetString(15211)));
        ColumnHeaderWriter2.SetText(ChartTab, ResourceLookup.GetText(EncodedStringTable.GetString(15217)));
        ColumnHeaderWriter2.SetText(fillTab, ResourceLookup.GetText(EncodedStringTable.GetString(15224)));
        ColumnHeaderWriter2.SetText(alignTab, ResourceLookup.GetText(EncodedStringTable.GetString(15119)));
        ColumnHeaderWriter2.SetText(numberTab, ResourceLookup.GetText(EncodedStringTable.GetString(15126)));
        ColumnHeaderWriter2.SetText(protectTab, ResourceLookup.GetText(EncodedStringTable.GetString(15133)));
        ColumnHeaderWriter2.SetText(conditionTab, ResourceLookup.GetText(EncodedStringTable.GetString(15140)));
        ControlTextWriter.SetText(ColumnNinthText, ResourceLookup.GetText(EncodedStringTable.GetString(15147)));
        ControlTextWriter.SetText(ColumnOptionButton, ResourceLookup.GetText(EncodedStringTable.GetString(15298)));

        ControlTextWriter.SetText(headerLabelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15324)));
        ControlTextWriter.SetText(NameColumn3, ResourceLookup.GetText(EncodedStringTable.GetString(15341)));
        ControlTextWriter.SetText(AmountColumnC, ResourceLookup.GetText(EncodedStringTable.GetString(15234)));
        ControlTextWriter.SetText(AmountColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(15267)));
        ControlTextWriter.SetText(CodeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14917)));
        ControlTextWriter.SetText(textColumnA, ResourceLookup.GetText(EncodedStringTable.GetString(14944)));
        ControlTextWriter.SetText(tooltipColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14968)));
        ControlTextWriter.SetText(colorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14865)));
        ControlTextWriter.SetText(actionColumn3, ResourceLookup.GetText(EncodedStringTable.GetString(14901)));
        ControlTextWriter.SetText(blendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15050)));
        ControlTextWriter.SetText(resetButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15086)));

        ControlTextWriter.SetText(CheckColumnFive, ResourceLookup.GetText(EncodedStringTable.GetString(15096)));
        ControlTextWriter.SetText(marginColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15006)));
        ControlTextWriter.SetText(indentColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15030)));
        // From here on the string ids switch to a lower range. They are still plain ids looked up
        // in the same table, and nothing here depends on their being ordered.
        ControlTextWriter.SetText(CheckColumnNine, ResourceLookup.GetText(EncodedStringTable.GetString(1353)));
        ControlTextWriter.SetText(CheckColumnOne, ResourceLookup.GetText(EncodedStringTable.GetString(1372)));
        ColumnHeaderWriter2.SetText(columnLabel, ResourceLookup.GetText(EncodedStringTable.GetString(1398)));
        ControlTextWriter.SetText(colStatus, ResourceLookup.GetText(EncodedStringTable.GetString(1392)));
        ControlTextWriter.SetText(secondBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1284)));
        ControlTextWriter.SetText(ColumnSixthText, ResourceLookup.GetText(EncodedStringTable.GetString(1306)));
        ControlTextWriter.SetText(ColumnEighthText, ResourceLookup.GetText(EncodedStringTable.GetString(1343)));
        ControlTextWriter.SetText(ColumnSeventhText, ResourceLookup.GetText(EncodedStringTable.GetString(1496)));

        ControlTextWriter.SetText(ColumnTwelfthText, ResourceLookup.GetText(EncodedStringTable.GetString(1531)));
        ControlTextWriter.SetText(ColumnEleventhText, ResourceLookup.GetText(EncodedStringTable.GetString(1427)));
        ControlTextWriter.SetText(overSamplingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1449)));
        ControlTextWriter.SetText(intervalColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1094)));
        ControlTextWriter.SetText(antialiasingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1124)));
        ControlTextWriter.SetText(lineSizeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1146)));
        ControlTextWriter.SetText(randomSeedColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1045)));
        ControlTextWriter.SetText(rangeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1060)));
        ControlTextWriter.SetText(reflectionMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1064)));
        ControlTextWriter.SetText(reflectionMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1220)));
        ColumnHeaderWriter2.SetText(nameLabel, ResourceLookup.GetText(EncodedStringTable.GetString(1246)));

        ControlTextWriter.SetText(ColumnTwentySecondText, ResourceLookup.GetText(EncodedStringTable.GetString(1255)));
        ControlTextWriter.SetText(ColumnTwentyFirstText, ResourceLookup.GetText(EncodedStringTable.GetString(1274)));
        ControlTextWriter.SetText(ShadingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1179)));
        ControlTextWriter.SetText(ColumnFourthText, ResourceLookup.GetText(EncodedStringTable.GetString(1197)));
        ControlTextWriter.SetText(blendModeColumn3, ResourceLookup.GetText(EncodedStringTable.GetString(1862)));
        ControlTextWriter.SetText(ColumnThirdText, ResourceLookup.GetText(EncodedStringTable.GetString(1872)));
        ControlTextWriter.SetText(ColumnActionButton, ResourceLookup.GetText(EncodedStringTable.GetString(1897)));
        ControlTextWriter.SetText(ColumnFifthText, ResourceLookup.GetText(EncodedStringTable.GetString(1913)));
        ControlTextWriter.SetText(sharpnessColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1822)));
        ControlTextWriter.SetText(ColumnEighteenthText, ResourceLookup.GetText(EncodedStringTable.GetString(1838)));
        ControlTextWriter.SetText(ColumnSeventeenthText, ResourceLookup.GetText(EncodedStringTable.GetString(1999)));

        ControlTextWriter.SetText(ColumnCheckW, ResourceLookup.GetText(EncodedStringTable.GetString(2027)));
        ControlTextWriter.SetText(publishButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1935)));
        ControlTextWriter.SetText(checkColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(1983)));
        ControlTextWriter.SetText(flagButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1608)));
        ControlTextWriter.SetText(ColumnCheckA, ResourceLookup.GetText(EncodedStringTable.GetString(1661)));
        ControlTextWriter.SetText(ColumnCheckT, ResourceLookup.GetText(EncodedStringTable.GetString(1557)));
        ControlTextWriter.SetText(archiveButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1578)));
        ControlTextWriter.SetText(detailButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1755)));
        ControlTextWriter.SetText(ColumnCheckN, ResourceLookup.GetText(EncodedStringTable.GetString(1670)));
        ControlTextWriter.SetText(reviewButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1703)));
        ControlTextWriter.SetText(ColumnCheckPb, ResourceLookup.GetText(EncodedStringTable.GetString(340)));

        // Add appends instead of replacing. Calling this method a second time would leave
        // duplicate entries in Names, while every other call in it only overwrites text.
        ColumnNameWriter.Add(Names, ResourceLookup.GetText(EncodedStringTable.GetString(367)));
        ColumnNameWriter.Add(Names, ResourceLookup.GetText(EncodedStringTable.GetString(374)));
        // Tooltips are attached through the shared toolTip component, so primaryButton and
        // ApplyButton both need that component to exist before this runs.
        DataBindingWriter.SetToolTip(toolTip, primaryButton, ResourceLookup.GetText(EncodedStringTable.GetString(381)));
        DataBindingWriter.SetToolTip(toolTip, ApplyButton, ResourceLookup.GetText(EncodedStringTable.GetString(269)));
    }

    /// <summary>
    /// Styles every column of secondaryGrid and then every column of gridView. Both loops apply the
    /// same button and check-box settings, so a style change must be made in both to keep the two
    /// grids looking alike.
    /// </summary>
    private void ConfigureGridColumns()
    {
        // The loop walks the grid's current columns. Columns added after this call do not receive
        // these settings.
        foreach (DataGridViewColumn column in ColumnCollectionSource.GetColumns(secondaryGrid))
        {
            // This is an exact type comparison, not "is". A column whose type derives from
            // DataGridViewButtonColumn is skipped here and gets only the settings that follow both
            // if blocks.
            if (column.GetType() == typeof(DataGridViewButtonColumn))
            {
                DataGridViewButtonColumn buttonColumn = (DataGridViewButtonColumn)column;
                ButtonColumnStyler.SetFlatStyle(buttonColumn, (FlatStyle)ConstantProvider.GetInt(5));
                // Each cell style call passes the result of ColumnCellAccessor.GetStyle again. The
                // padding, colour and alignment therefore all land on whatever style object that
                // call returns each time.
                PaddingWriter.SetPadding(ColumnCellAccessor.GetStyle(buttonColumn), new Padding(ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0)));
                // The four values go to FromArgb in alpha, red, green, blue order when that
                // factory follows the usual Color.FromArgb order. The first value is the alpha,
                // and the last three are equal, so the colour is a grey.
                MarginWriter.SetColor(ColumnCellAccessor.GetStyle(buttonColumn), ColorFactory2.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27)));
                // The integer is cast to the enum without any check. A value that matches no
                // DataGridViewContentAlignment member is still passed on as an undefined
                // alignment.
                AlignmentWriter.SetAlignment(ColumnCellAccessor.GetStyle(buttonColumn), (DataGridViewContentAlignment)ConstantProvider.GetInt(6));
            }
            // This is also an exact type check, so a derived check-box column type keeps its
            // default flat style.
            if (column.GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                CheckBoxStyler.SetFlatStyle((DataGridViewCheckBoxColumn)column, (FlatStyle)ConstantProvider.GetInt(3));
            }
            // These two calls run for every column, including button and check-box columns. The
            // binding source is found again for each column, and Create builds a new one on every
            // pass.
            CellBindingWriter.Apply(ColumnCellAccessor.GetStyle(column), BindingSourceFactory.Create(BindingSourceLookup.Find(secondaryGrid)));
            // This step reads the grid's binding source again instead of using the value created
            // in the line above. Both calls must find the same source for the column to stay
            // consistent.
            ColumnDataWriter.Apply(ColumnCellAccessor.GetStyle(column), ColumnDataLookup.Find(BindingSourceLookup.Find(secondaryGrid)));
        }

        // This is the same sequence as the loop above but applied to gridView. This loop alone
        // also sets the read-only state.
        foreach (DataGridViewColumn column in ColumnCollectionSource.GetColumns(gridView))
        {
            if (column.GetType() == typeof(DataGridViewButtonColumn))
            {
                DataGridViewButtonColumn buttonColumn = (DataGridViewButtonColumn)column;
                ButtonColumnStyler.SetFlatStyle(buttonColumn, (FlatStyle)ConstantProvider.GetInt(5));
                PaddingWriter.SetPadding(ColumnCellAccessor.GetStyle(buttonColumn), new Padding(ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0)));
                MarginWriter.SetColor(ColumnCellAccessor.GetStyle(buttonColumn), ColorFactory2.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27)));
                AlignmentWriter.SetAlignment(ColumnCellAccessor.GetStyle(buttonColumn), (DataGridViewContentAlignment)ConstantProvider.GetInt(6));
            }
            if (column.GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                CheckBoxStyler.SetFlatStyle((DataGridViewCheckBoxColumn)column, (FlatStyle)ConstantProvider.GetInt(3));
            }
            // The binding setup here mirrors that of secondaryGrid but looks up gridView's own
            // source.
            CellBindingWriter.Apply(ColumnCellAccessor.GetStyle(column), BindingSourceFactory.Create(BindingSourceLookup.Find(gridView)));
            ColumnDataWriter.Apply(ColumnCellAccessor.GetStyle(column), ColumnDataLookup.Find(BindingSourceLookup.Find(gridView)));
            // Runs once per gridView column with the same value each time, so the repeats have no
            // extra effect. If gridView has no columns, neither grid's ReadOnly is set by this
            // method.
            ReadOnlyWriter.SetReadOnly(gridView, ConstantProvider.GetInt(5) != 0);
            // The read-only state of secondaryGrid is set inside the gridView loop, so it depends
            // on gridView having at least one column, not on secondaryGrid's own columns.
            ReadOnlyWriter.SetReadOnly(secondaryGrid, ConstantProvider.GetInt(5) != 0);
        }
    }
}
