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

        ControlTextWriter.SetText(lightColorZoneColumn3, ResourceLookup.GetText(EncodedStringTable.GetString(12225)));
        ControlTextWriter.SetText(lightColorZoneColumn4, ResourceLookup.GetText(EncodedStringTable.GetString(12263)));
        ControlTextWriter.SetText(lightColorZoneColumn5, ResourceLookup.GetText(EncodedStringTable.GetString(12285)));
        ControlTextWriter.SetText(lightColorZoneColumn6, ResourceLookup.GetText(EncodedStringTable.GetString(12179)));
        ControlTextWriter.SetText(lightColorZoneColumn7, ResourceLookup.GetText(EncodedStringTable.GetString(12201)));
        ControlTextWriter.SetText(lightColorZoneColumn8, ResourceLookup.GetText(EncodedStringTable.GetString(11903)));
        ControlTextWriter.SetText(lightInfluenceOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11797)));
        ControlTextWriter.SetText(linesetIdOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11822)));
        ControlTextWriter.SetText(visibleEdgeDetectionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11973)));
        ControlTextWriter.SetText(applyMapChToNormalColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11994)));
        ControlTextWriter.SetText(viewportTextureOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12030)));

        ControlTextWriter.SetText(replaceNormalAngleColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11915)));
        // ColumnHeaderWriter2 is used for the labels and tab pages, and ControlTextWriter for the
        // grid columns. Keep each new control with the writer its kind already uses.
        ColumnHeaderWriter2.SetText(materialCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(11952)));
        ColumnHeaderWriter2.SetText(lineCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10588)));
        ColumnHeaderWriter2.SetText(linesetCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10605)));
        ColumnHeaderWriter2.SetText(selectedLinesetCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10619)));
        ColumnHeaderWriter2.SetText(selectedMaterialCountLabel, ResourceLookup.GetText(EncodedStringTable.GetString(10513)));
        ControlTextWriter.SetText(replaceObjectAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10541)));
        ControlTextWriter.SetText(replaceObjectColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10694)));
        ControlTextWriter.SetText(offscreenDistanceColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10717)));
        ControlTextWriter.SetText(materialOrderColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10741)));
        ControlTextWriter.SetText(orientationColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10745)));

        ControlTextWriter.SetText(hiddenLineMapButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10647)));
        ControlTextWriter.SetText(hiddenLineMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10658)));
        ControlTextWriter.SetText(hiddenLineBrushButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10311)));
        ControlTextWriter.SetText(hiddenLineSizeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10334)));
        ControlTextWriter.SetText(hiddenLineStretchColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10344)));
        ControlTextWriter.SetText(hiddenIntersectionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10255)));
        ControlTextWriter.SetText(hiddenIntersectionBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10274)));
        ControlTextWriter.SetText(hiddenMtlIdBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10452)));
        ControlTextWriter.SetText(hiddenMtlIdBoundaryBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10481)));
        ControlTextWriter.SetText(hiddenEdgeMinColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10410)));
        ControlTextWriter.SetText(hiddenEdgeMaxColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11074)));

        ControlTextWriter.SetText(specularLevelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11098)));
        ControlTextWriter.SetText(squashColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11126)));
        ControlTextWriter.SetText(NameColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(11009)));
        ControlTextWriter.SetText(strokeScaleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(11230)));
        ColumnHeaderWriter2.SetText(highlightTab, ResourceLookup.GetText(EncodedStringTable.GetString(11241)));
        ColumnHeaderWriter2.SetText(viewportTab, ResourceLookup.GetText(EncodedStringTable.GetString(11248)));
        ColumnHeaderWriter2.SetText(gradationOffsetTab, ResourceLookup.GetText(EncodedStringTable.GetString(11142)));
        ColumnHeaderWriter2.SetText(highlightDesignTab, ResourceLookup.GetText(EncodedStringTable.GetString(11148)));
        ColumnHeaderWriter2.SetText(shadowBlendTab, ResourceLookup.GetText(EncodedStringTable.GetString(11190)));
        ColumnHeaderWriter2.SetText(lightInfluenceTab, ResourceLookup.GetText(EncodedStringTable.GetString(10775)));
        ColumnHeaderWriter2.SetText(transparentMtlTab, ResourceLookup.GetText(EncodedStringTable.GetString(10793)));

        ControlTextWriter.SetText(visibleIntersectionIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10958)));
        ControlTextWriter.SetText(visibleOutlineIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10997)));
        ControlTextWriter.SetText(visibleSmoothingGroupBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10902)));
        ControlTextWriter.SetText(visibleObjectIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(10925)));
        ControlTextWriter.SetText(visibleWireframeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13648)));
        ControlTextWriter.SetText(visibleSmoothingGroupBoundaryIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13665)));
        ControlTextWriter.SetText(FormulaColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13582)));
        ControlTextWriter.SetText(glossinessColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13596)));
        ControlTextWriter.SetText(gradationOffsetMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13611)));
        ControlTextWriter.SetText(gradationOffsetMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13762)));
        ControlTextWriter.SetText(outputOffsetColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13799)));

        ColumnHeaderWriter2.SetText(zoneAntialiasingTab, ResourceLookup.GetText(EncodedStringTable.GetString(13819)));
        ColumnHeaderWriter2.SetText(replaceLineColorTab, ResourceLookup.GetText(EncodedStringTable.GetString(13697)));
        ColumnHeaderWriter2.SetText(mtlEdgeDetectionTab, ResourceLookup.GetText(EncodedStringTable.GetString(13719)));
        ColumnHeaderWriter2.SetText(zoneColorTab, ResourceLookup.GetText(EncodedStringTable.GetString(13725)));
        ColumnHeaderWriter2.SetText(lineBasicTab, ResourceLookup.GetText(EncodedStringTable.GetString(13732)));
        ColumnHeaderWriter2.SetText(linesetIdTab, ResourceLookup.GetText(EncodedStringTable.GetString(13738)));
        ColumnHeaderWriter2.SetText(visibleLineBrushTab, ResourceLookup.GetText(EncodedStringTable.GetString(13744)));
        ColumnHeaderWriter2.SetText(visibleLineEdgeDetectionTab, ResourceLookup.GetText(EncodedStringTable.GetString(13382)));
        ColumnHeaderWriter2.SetText(visibleLineAttenuationTab, ResourceLookup.GetText(EncodedStringTable.GetString(13388)));
        ColumnHeaderWriter2.SetText(hiddenLineBrushTab, ResourceLookup.GetText(EncodedStringTable.GetString(13394)));
        ColumnHeaderWriter2.SetText(hiddenLineEdgeDetectionTab, ResourceLookup.GetText(EncodedStringTable.GetString(13400)));

        ControlTextWriter.SetText(highlightMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13422)));
        ControlTextWriter.SetText(replaceMtlIdBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13433)));
        ControlTextWriter.SetText(multithreadColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13342)));
        ControlTextWriter.SetText(replaceNormalAngleOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13354)));
        ControlTextWriter.SetText(replaceObjectOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13510)));
        ControlTextWriter.SetText(visibleObjectOpenEdgeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13527)));
        ControlTextWriter.SetText(replaceOutlineOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13536)));
        ControlTextWriter.SetText(visibleOutlineGroupColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13552)));
        ControlTextWriter.SetText(visibleOutlineOpenEdgeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13451)));
        ControlTextWriter.SetText(outputRenderElementsColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13475)));
        ControlTextWriter.SetText(animationOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14147)));

        ControlTextWriter.SetText(hiddenIntersectionIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14190)));
        ControlTextWriter.SetText(hiddenMtlIdBoundaryIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14110)));
        ControlTextWriter.SetText(hiddenNormalAngleIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14293)));
        ControlTextWriter.SetText(hiddenObjectIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14211)));
        ControlTextWriter.SetText(hiddenSelectedEdgeIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14262)));
        ControlTextWriter.SetText(hiddenEdgeSelfIntersectionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13925)));
        ControlTextWriter.SetText(hiddenOutlineIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13825)));
        ControlTextWriter.SetText(hiddenSmoothingGroupBoundaryIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13866)));
        ControlTextWriter.SetText(hiddenWireframeIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14053)));
        ControlTextWriter.SetText(hiddenObjectOpenEdgeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13962)));
        ControlTextWriter.SetText(hiddenOutlineGroupColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13987)));

        ControlTextWriter.SetText(replaceWireframeAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14008)));
        ControlTextWriter.SetText(replaceWireframeColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12627)));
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
        ControlTextWriter.SetText(visibleIntersectionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12733)));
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

        ControlTextWriter.SetText(visibleLineColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12511)));
        // visibleLineBlendModeColumn, highlightBlendModeColumn and lineSizeColumn are captioned through the same column writer
        // as the grid columns. They are named here as they stand.
        ControlTextWriter.SetText(visibleLineBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12521)));
        ControlTextWriter.SetText(visibleLineBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12420)));
        ControlTextWriter.SetText(textColumnC, ResourceLookup.GetText(EncodedStringTable.GetString(12446)));
        ControlTextWriter.SetText(textColumnB, ResourceLookup.GetText(EncodedStringTable.GetString(12459)));
        ControlTextWriter.SetText(pickColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12474)));
        ControlTextWriter.SetText(visibleLineMapButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13130)));
        ControlTextWriter.SetText(visibleLineMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13147)));
        ControlTextWriter.SetText(actionColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(13174)));
        ControlTextWriter.SetText(visibleLineSizeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13059)));
        ControlTextWriter.SetText(visibleLineStretchColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13075)));

        ControlTextWriter.SetText(enabledColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13088)));
        ControlTextWriter.SetText(bumpMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13115)));
        ControlTextWriter.SetText(drawHiddenLinesAsVisibleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13270)));
        ControlTextWriter.SetText(renderStrokesOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13292)));
        ControlTextWriter.SetText(drawHiddenLinesOfTargetsAsVisibleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13189)));
        ControlTextWriter.SetText(strokeAnimationInMotionOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13208)));
        ControlTextWriter.SetText(gradationOffsetMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13240)));
        ControlTextWriter.SetText(hiddenAlphaReductionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12880)));
        ControlTextWriter.SetText(hiddenAlphaReductionRenderObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12913)));
        ControlTextWriter.SetText(hiddenLineMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12824)));
        ControlTextWriter.SetText(hiddenLineSizeMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12849)));

        ControlTextWriter.SetText(linesetCommentColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13014)));
        ControlTextWriter.SetText(linesetIdColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13025)));
        ControlTextWriter.SetText(linesetLabelColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(13041)));
        ControlTextWriter.SetText(lineTreeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12942)));
        ControlTextWriter.SetText(lineOrderColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12952)));
        ControlTextWriter.SetText(highlightMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12981)));
        ControlTextWriter.SetText(highlightMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(12987)));
        ControlTextWriter.SetText(materialTreeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15691)));
        ControlTextWriter.SetText(replaceMtlIdBoundaryAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15708)));
        ControlTextWriter.SetText(replaceMtlIdBoundaryColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15737)));
        ControlTextWriter.SetText(replaceNormalAngleAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15652)));

        ControlTextWriter.SetText(applyInMotionOnlyColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15672)));
        ControlTextWriter.SetText(visibleSizeReductionRenderObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15861)));
        ControlTextWriter.SetText(reflectionMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15757)));
        ControlTextWriter.SetText(removeHiddenSurfaceColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15770)));
        ControlTextWriter.SetText(lightColorReplaceOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15806)));
        ControlTextWriter.SetText(replaceSelectedEdgeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15444)));
        ControlTextWriter.SetText(visibleEdgeSelfIntersectionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15471)));
        ControlTextWriter.SetText(shadowBlendOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15481)));
        ControlTextWriter.SetText(shadowBlendMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15381)));
        ControlTextWriter.SetText(maskHiddenLinesOfTargetsColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15402)));
        ControlTextWriter.SetText(SelectColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(15563)));

        ControlTextWriter.SetText(visibleMtlIdBoundaryIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15589)));
        ControlTextWriter.SetText(visibleMtlIdBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15501)));
        ControlTextWriter.SetText(visibleSelectedEdgeIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15520)));
        ControlTextWriter.SetText(visibleEdgeMinColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16223)));
        ControlTextWriter.SetText(visibleEdgeMaxColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16237)));
        ControlTextWriter.SetText(visibleNormalAngleOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16251)));
        ControlTextWriter.SetText(visibleNormalAngleIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16149)));
        ControlTextWriter.SetText(visibleObjectOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16187)));
        ControlTextWriter.SetText(visibleWireframeIndividualColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16330)));
        ControlTextWriter.SetText(SelectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16373)));
        ControlTextWriter.SetText(visibleSelectedEdgeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16259)));

        ControlTextWriter.SetText(hiddenOutlineOpenEdgeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16286)));
        ControlTextWriter.SetText(hiddenSizeReductionRenderObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16304)));
        ControlTextWriter.SetText(hiddenSizeReductionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15954)));
        ControlTextWriter.SetText(visibleEdgeDetectionOnSecondaryColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15990)));
        ControlTextWriter.SetText(highlightDesignOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15885)));
        ControlTextWriter.SetText(disableForHighlightColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15909)));
        ControlTextWriter.SetText(disableIntersectionColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16071)));
        ControlTextWriter.SetText(replaceIntersectionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16099)));
        ControlTextWriter.SetText(lightColorOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(16126)));
        ControlTextWriter.SetText(lightColorZoneColumn1, ResourceLookup.GetText(EncodedStringTable.GetString(16011)));
        ControlTextWriter.SetText(lightColorZoneColumn2, ResourceLookup.GetText(EncodedStringTable.GetString(16033)));

        ControlTextWriter.SetText(hiddenWireframeBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14663)));
        ControlTextWriter.SetText(strokeAnimationOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14702)));
        ControlTextWriter.SetText(replaceIntersectionAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14595)));
        ControlTextWriter.SetText(highlightDesignInfluenceColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14630)));
        ControlTextWriter.SetText(highlightDesignRotateColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14648)));
        ControlTextWriter.SetText(hiddenSizeReductionStartColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14800)));
        ControlTextWriter.SetText(visibleAlphaReductionOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14838)));
        ControlTextWriter.SetText(visibleLineMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14733)));
        ControlTextWriter.SetText(hiddenSizeReductionEndColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14748)));
        ControlTextWriter.SetText(replaceIntersectionColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14772)));
        ControlTextWriter.SetText(visibleAlphaReductionRenderObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14421)));

        ControlTextWriter.SetText(anisotropicColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14450)));
        ControlTextWriter.SetText(zoneAntialiasingAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14337)));
        ControlTextWriter.SetText(visibleAlphaReductionEndColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14361)));
        ControlTextWriter.SetText(visibleAlphaReductionObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14388)));
        ControlTextWriter.SetText(AmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14539)));
        ControlTextWriter.SetText(visibleAlphaReductionStartColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14563)));
        ControlTextWriter.SetText(colKey, ResourceLookup.GetText(EncodedStringTable.GetString(14468)));
        ControlTextWriter.SetText(highlightBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14483)));
        ControlTextWriter.SetText(highlightBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14499)));
        ControlTextWriter.SetText(visibleLineSizeMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14514)));
        ControlTextWriter.SetText(visibleLineAngleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15168)));

        ColumnHeaderWriter2.SetText(hiddenLineAttenuationTab, ResourceLookup.GetText(EncodedStringTable.GetString(15199)));
        ColumnHeaderWriter2.SetText(dataTabH, ResourceLookup.GetText(EncodedStringTable.GetString(15205)));
        ColumnHeaderWriter2.SetText(lightColorTab, ResourceLookup.GetText(EncodedStringTable.GetString(15211)));
        ColumnHeaderWriter2.SetText(zoneListTab, ResourceLookup.GetText(EncodedStringTable.GetString(15217)));
        ColumnHeaderWriter2.SetText(bumpTab, ResourceLookup.GetText(EncodedStringTable.GetString(15224)));
        ColumnHeaderWriter2.SetText(reflectionTab, ResourceLookup.GetText(EncodedStringTable.GetString(15119)));
        ColumnHeaderWriter2.SetText(strokeAnimationTab, ResourceLookup.GetText(EncodedStringTable.GetString(15126)));
        ColumnHeaderWriter2.SetText(otherTab, ResourceLookup.GetText(EncodedStringTable.GetString(15133)));
        ColumnHeaderWriter2.SetText(conditionTab, ResourceLookup.GetText(EncodedStringTable.GetString(15140)));
        ControlTextWriter.SetText(transparentMtlMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15147)));
        ControlTextWriter.SetText(transparentMtlMapButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15298)));

        ControlTextWriter.SetText(headerLabelColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15324)));
        ControlTextWriter.SetText(hiddenAlphaReductionEndColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15341)));
        ControlTextWriter.SetText(hiddenAlphaReductionObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15234)));
        ControlTextWriter.SetText(hiddenSizeReductionObjectColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15267)));
        ControlTextWriter.SetText(hiddenAlphaReductionStartColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14917)));
        ControlTextWriter.SetText(hiddenLineSizeMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14944)));
        ControlTextWriter.SetText(hiddenLineAngleColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14968)));
        ControlTextWriter.SetText(hiddenLineColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14865)));
        ControlTextWriter.SetText(hiddenLineBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(14901)));
        ControlTextWriter.SetText(hiddenLineBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15050)));
        ControlTextWriter.SetText(hiddenLineSizeMapButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15086)));

        ControlTextWriter.SetText(replaceSmoothingGroupBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15096)));
        ControlTextWriter.SetText(transparentMtlMapOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15006)));
        ControlTextWriter.SetText(transparentMtlOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(15030)));
        // From here on the string ids switch to a lower range. They are still plain ids looked up
        // in the same table, and nothing here depends on their being ordered.
        ControlTextWriter.SetText(replaceWireframeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1353)));
        ControlTextWriter.SetText(zoneAntialiasingOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1372)));
        ColumnHeaderWriter2.SetText(columnLabel, ResourceLookup.GetText(EncodedStringTable.GetString(1398)));
        ControlTextWriter.SetText(colStatus, ResourceLookup.GetText(EncodedStringTable.GetString(1392)));
        ControlTextWriter.SetText(lightColorBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1284)));
        ControlTextWriter.SetText(lightColorBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1306)));
        ControlTextWriter.SetText(lightColorReplaceAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1343)));
        ControlTextWriter.SetText(lightColorReplaceColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1496)));

        ControlTextWriter.SetText(replaceOutlineAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1531)));
        ControlTextWriter.SetText(replaceOutlineColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1427)));
        ControlTextWriter.SetText(overSamplingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1449)));
        ControlTextWriter.SetText(intervalColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1094)));
        ControlTextWriter.SetText(antialiasingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1124)));
        ControlTextWriter.SetText(lineSizeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1146)));
        ControlTextWriter.SetText(randomSeedColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1045)));
        ControlTextWriter.SetText(rangeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1060)));
        ControlTextWriter.SetText(reflectionMapColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1064)));
        ControlTextWriter.SetText(reflectionMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1220)));
        ColumnHeaderWriter2.SetText(nameLabel, ResourceLookup.GetText(EncodedStringTable.GetString(1246)));

        ControlTextWriter.SetText(replaceSelectedEdgeAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1255)));
        ControlTextWriter.SetText(replaceSelectedEdgeColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1274)));
        ControlTextWriter.SetText(viewportShadingColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1179)));
        ControlTextWriter.SetText(shadowBlendColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1197)));
        ControlTextWriter.SetText(shadowBlendModeColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1862)));
        ControlTextWriter.SetText(shadowBlendAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1872)));
        ControlTextWriter.SetText(shadowBlendMapButtonColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1897)));
        ControlTextWriter.SetText(shadowBlendMapAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1913)));
        ControlTextWriter.SetText(sharpnessColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1822)));
        ControlTextWriter.SetText(replaceSmoothingGroupBoundaryAmountColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1838)));
        ControlTextWriter.SetText(replaceSmoothingGroupBoundaryColorColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1999)));

        ControlTextWriter.SetText(hiddenNormalAngleOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(2027)));
        ControlTextWriter.SetText(hiddenNormalAngleBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1935)));
        ControlTextWriter.SetText(hiddenObjectOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1983)));
        ControlTextWriter.SetText(hiddenObjectBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1608)));
        ControlTextWriter.SetText(hiddenOutlineOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1661)));
        ControlTextWriter.SetText(hiddenSelectedEdgeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1557)));
        ControlTextWriter.SetText(hiddenSelectedEdgeBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1578)));
        ControlTextWriter.SetText(hiddenOutlineBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1755)));
        ControlTextWriter.SetText(hiddenSmoothingGroupBoundaryOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1670)));
        ControlTextWriter.SetText(hiddenSmoothingGroupBoundaryBrushColumn, ResourceLookup.GetText(EncodedStringTable.GetString(1703)));
        ControlTextWriter.SetText(hiddenWireframeOnColumn, ResourceLookup.GetText(EncodedStringTable.GetString(340)));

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
    /// Styles every column of lineGrid and then every column of gridView. Both loops apply the
    /// same button and check-box settings, so a style change must be made in both to keep the two
    /// grids looking alike.
    /// </summary>
    private void ConfigureGridColumns()
    {
        // The loop walks the grid's current columns. Columns added after this call do not receive
        // these settings.
        foreach (DataGridViewColumn column in ColumnCollectionSource.GetColumns(lineGrid))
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
            CellBindingWriter.Apply(ColumnCellAccessor.GetStyle(column), BindingSourceFactory.Create(BindingSourceLookup.Find(lineGrid)));
            // This step reads the grid's binding source again instead of using the value created
            // in the line above. Both calls must find the same source for the column to stay
            // consistent.
            ColumnDataWriter.Apply(ColumnCellAccessor.GetStyle(column), ColumnDataLookup.Find(BindingSourceLookup.Find(lineGrid)));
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
            // The binding setup here mirrors that of lineGrid but looks up gridView's own
            // source.
            CellBindingWriter.Apply(ColumnCellAccessor.GetStyle(column), BindingSourceFactory.Create(BindingSourceLookup.Find(gridView)));
            ColumnDataWriter.Apply(ColumnCellAccessor.GetStyle(column), ColumnDataLookup.Find(BindingSourceLookup.Find(gridView)));
            // Runs once per gridView column with the same value each time, so the repeats have no
            // extra effect. If gridView has no columns, neither grid's ReadOnly is set by this
            // method.
            ReadOnlyWriter.SetReadOnly(gridView, ConstantProvider.GetInt(5) != 0);
            // The read-only state of lineGrid is set inside the gridView loop, so it depends
            // on gridView having at least one column, not on lineGrid's own columns.
            ReadOnlyWriter.SetReadOnly(lineGrid, ConstantProvider.GetInt(5) != 0);
        }
    }
}
