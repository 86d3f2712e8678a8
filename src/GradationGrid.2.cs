/*
 * Puts localized captions on the control's grid columns, tab pages, labels, list items and
 * tooltips, and gives the columns of lineGrid and gridView a shared flat look. ApplyLocalizedTexts
 * gets every string the same way. An integer goes to EncodedStringTable.GetString, that result
 * goes to ResourceLookup.GetText, and the returned text is stored on one property of one control.
 * ConfigureGridColumns reads no captions. It styles each column by its exact type and copies each
 * grid's default text colours onto that grid's own columns, so those grid defaults must be in
 * place before it runs. Neither method reads a property the other writes.
 */
using System.Windows.Forms;
using System.Drawing;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Runs straight through, with no branches and no checks. Every field it names must already
    /// refer to a created control, column or collection. A null one throws NullReferenceException
    /// on its line, and because nothing catches it, every target after that line keeps its earlier
    /// text. The same is true if either lookup call throws. No statement reads a value that another
    /// statement writes. So moving a statement only matters if it writes the same target as another
    /// one, as the two Names.Add calls near the end do.
    /// </summary>
    private void ApplyLocalizedTexts()
    {
        // No caption is written as literal text in this method. To change a caption, change the
        // integer passed to EncodedStringTable.GetString or the entry it selects; the rest of the
        // chain stays the same for every statement.
        strokeAnimationIntervalsColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12120));

        // HeaderText changes only the text shown in the column header. The column's Name, which
        // DataGridView uses to find a column by string, is left as it was, so lookups by column
        // name keep working whatever language the captions are in.
        lightColorZoneColumn3.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12225));
        lightColorZoneColumn4.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12263));
        lightColorZoneColumn5.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12285));
        lightColorZoneColumn6.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12179));
        lightColorZoneColumn7.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12201));
        // The numbered lightColorZone columns are not set in sequence. lightColorZoneColumn1 and
        // lightColorZoneColumn2 get their captions much further down, next to lightColorOnColumn,
        // so check both places when changing this group.
        lightColorZoneColumn8.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11903));
        lightInfluenceOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11797));
        linesetIdOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11822));
        visibleEdgeDetectionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11973));
        applyMapChToNormalColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11994));
        viewportTextureOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12030));

        // replaceNormalAngleColorColumn is captioned apart from its siblings.
        // replaceNormalAngleOnColumn and replaceNormalAngleAmountColumn are set in later blocks,
        // so a change to one caption of that set has to be matched there.
        replaceNormalAngleColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11915));
        // Labels and tab pages take their caption through Text, grid columns through HeaderText.
        materialCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11952));
        // Label.Text replaces the label's whole text. If a label has AutoSize on, a longer
        // translated string widens it and can reach into neighbouring controls, because nothing
        // here limits the length of what GetText returns.
        lineCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10588));
        linesetCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10605));
        selectedLinesetCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10619));
        selectedMaterialCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10513));
        // replaceObjectAmountColumn and replaceObjectColorColumn are set here, while
        // replaceObjectOnColumn is set in a later block. Grouping in this method does not follow
        // grouping in the grids.
        replaceObjectAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10541));
        replaceObjectColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10694));
        offscreenDistanceColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10717));
        materialOrderColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10741));
        orientationColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10745));

        // The hidden-line columns are spread over several blocks. Map, brush, size and stretch are
        // here; colour, blend mode, blend amount, angle and size-map columns come much later,
        // beside hiddenAlphaReductionEndColumn.
        hiddenLineMapButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10647));
        hiddenLineMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10658));
        hiddenLineBrushButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10311));
        hiddenLineSizeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10334));
        hiddenLineStretchColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10344));
        // The hiddenIntersection, hiddenMtlIdBoundary and similar columns come in sets of On,
        // Brush and Individual. The Individual members are captioned in a separate block further
        // down, so a new member of a set needs its own statement wherever it fits.
        hiddenIntersectionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10255));
        hiddenIntersectionBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10274));
        hiddenMtlIdBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10452));
        hiddenMtlIdBoundaryBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10481));
        hiddenEdgeMinColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10410));
        hiddenEdgeMaxColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11074));

        specularLevelColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11098));
        squashColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11126));
        // NameColumn2 is captioned through the same chain as the others. Its header changes only
        // here, so any other code that writes this HeaderText would override the localized text.
        NameColumn2.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11009));
        strokeScaleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(11230));
        // TabPage.Text is the caption drawn on the tab itself. When the TabControl sizes tabs to
        // their text, a longer translation widens that tab and shifts the tabs after it.
        highlightTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11241));
        viewportTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11248));
        gradationOffsetTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11142));
        highlightDesignTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11148));
        shadowBlendTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11190));
        lightInfluenceTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10775));
        transparentMtlTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(10793));

        // Many visible-line columns have a hidden-line partner with the same suffix, such as
        // visibleIntersectionIndividualColumn and hiddenIntersectionIndividualColumn. The partners
        // sit in different blocks of this method, so search for both names when editing one.
        visibleIntersectionIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10958));
        visibleOutlineIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10997));
        visibleSmoothingGroupBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10902));
        visibleObjectIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(10925));
        visibleWireframeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13648));
        visibleSmoothingGroupBoundaryIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13665));
        // FormulaColumn2 and the gradation-offset columns get only a header here. Cell values and
        // formatting are not touched by this method.
        FormulaColumn2.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13582));
        glossinessColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13596));
        gradationOffsetMapColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13611));
        gradationOffsetMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13762));
        outputOffsetColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13799));

        // No loop walks the TabPages. Each tab is captioned by its own statement, and tabs are
        // split across several blocks, so a new tab added to the designer stays uncaptioned until
        // a statement for it is added here.
        zoneAntialiasingTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13819));
        replaceLineColorTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13697));
        mtlEdgeDetectionTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13719));
        zoneColorTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13725));
        lineBasicTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13732));
        linesetIdTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13738));
        visibleLineBrushTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13744));
        visibleLineEdgeDetectionTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13382));
        visibleLineAttenuationTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13388));
        hiddenLineBrushTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13394));
        hiddenLineEdgeDetectionTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(13400));

        // This block mixes On columns from several groups. Their Amount and Color partners are set
        // elsewhere in the method, each through the same lookup chain.
        highlightMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13422));
        replaceMtlIdBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13433));
        multithreadColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13342));
        replaceNormalAngleOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13354));
        replaceObjectOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13510));
        visibleObjectOpenEdgeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13527));
        replaceOutlineOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13536));
        visibleOutlineGroupColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13552));
        visibleOutlineOpenEdgeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13451));
        outputRenderElementsColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13475));
        animationOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14147));

        // The hidden Individual, OpenEdge and Group columns are captioned together here, while
        // their visible counterparts, such as visibleObjectOpenEdgeColumn and
        // visibleOutlineGroupColumn, were set in the block just above.
        hiddenIntersectionIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14190));
        hiddenMtlIdBoundaryIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14110));
        hiddenNormalAngleIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14293));
        hiddenObjectIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14211));
        hiddenSelectedEdgeIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14262));
        hiddenEdgeSelfIntersectionColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13925));
        hiddenOutlineIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13825));
        hiddenSmoothingGroupBoundaryIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13866));
        hiddenWireframeIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14053));
        hiddenObjectOpenEdgeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13962));
        hiddenOutlineGroupColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13987));

        // replaceWireframeAmountColumn and replaceWireframeColorColumn are set here, but
        // replaceWireframeOnColumn is captioned near the end of the method, among the last column
        // headers.
        replaceWireframeAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14008));
        replaceWireframeColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12627));
        unitComboColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12652));
        // dateColumn, idColumn, titleColumn, checkedColumn, editButtonColumn and descriptionColumn
        // are set one after another. Each write is independent of the others, so their order can
        // change without changing the result.
        dateColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12551));
        idColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12561));
        titleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12581));
        checkedColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12599));
        editButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12749));
        descriptionColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12766));
        // StatusLabel receives a fixed caption here. Any later code that writes a message into the
        // same Text property replaces this caption, and calling this method again would put the
        // caption back.
        StatusLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(12777));
        zoneShadingColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12677));

        channelColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12691));
        bumpMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12709));
        visibleIntersectionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12733));
        // rowCountLabel takes its caption through Text like the other labels. The
        // columnIndexSource writes below change list items, not a control property.
        rowCountLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(12374));
        // Sets individual items of columnIndexSource's Items. ConstantProvider.GetInt selects the
        // item, so that list must already hold more entries than the largest index used here, or
        // the write throws.
        columnIndexSource.Items[ConstantProvider.GetInt(3)] = ResourceLookup.GetText(EncodedStringTable.GetString(12382));
        // These writes replace items in place. The item count stays the same, and any item whose
        // index is never written here keeps whatever text it already had.
        columnIndexSource.Items[ConstantProvider.GetInt(5)] = ResourceLookup.GetText(EncodedStringTable.GetString(12397));
        diffractionEffectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12413));
        // Each of these writes goes to the slot whose index ConstantProvider.GetInt returns, so
        // their order does not matter while those results differ. If two calls returned the same
        // index, the later write would win and the earlier caption would be lost.
        columnIndexSource.Items[ConstantProvider.GetInt(0)] = ResourceLookup.GetText(EncodedStringTable.GetString(12309));
        bumpMapColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12324));
        labelTextColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12350));
        columnIndexSource.Items[ConstantProvider.GetInt(7)] = ResourceLookup.GetText(EncodedStringTable.GetString(12480));

        // The visibleLine colour, blend and map columns are captioned here. The other visible-line
        // columns, such as size, stretch and angle, are set in separate blocks.
        visibleLineColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12511));
        // visibleLineBlendModeColumn, highlightBlendModeColumn and lineSizeColumn are captioned
        // through HeaderText like the other grid columns.
        visibleLineBlendModeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12521));
        visibleLineBlendAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12420));
        textColumnC.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12446));
        textColumnB.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12459));
        pickColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12474));
        // visibleLineMapButtonColumn gets only its header here. ConfigureGridColumns decides its
        // look by the column's actual type, not by its name.
        visibleLineMapButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13130));
        visibleLineMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13147));
        actionColumn2.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13174));
        visibleLineSizeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13059));
        visibleLineStretchColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13075));

        // enabledColumn and the other On columns in this block take their header from the chain
        // like every other column. Their checked state comes from the grid's data, not from this
        // method.
        enabledColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13088));
        bumpMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13115));
        // drawHiddenLinesAsVisibleColumn and drawHiddenLinesOfTargetsAsVisibleColumn are separate
        // columns with separate strings, so changing one caption leaves the other as it was.
        drawHiddenLinesAsVisibleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13270));
        renderStrokesOnlyColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13292));
        drawHiddenLinesOfTargetsAsVisibleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13189));
        strokeAnimationInMotionOnlyColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13208));
        gradationOffsetMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13240));
        hiddenAlphaReductionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12880));
        hiddenAlphaReductionRenderObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12913));
        hiddenLineMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12824));
        hiddenLineSizeMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12849));

        // The lineset columns are grouped here. linesetIdOnColumn is the exception and is
        // captioned near the top of the method.
        linesetCommentColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13014));
        linesetIdColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13025));
        linesetLabelColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(13041));
        lineTreeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12942));
        lineOrderColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12952));
        highlightMapColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12981));
        highlightMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(12987));
        // materialTreeColumn and lineTreeColumn are captioned in separate blocks. Both are plain
        // HeaderText writes with nothing that connects them.
        materialTreeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15691));
        replaceMtlIdBoundaryAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15708));
        replaceMtlIdBoundaryColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15737));
        replaceNormalAngleAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15652));

        // applyInMotionOnlyColumn and strokeAnimationInMotionOnlyColumn are different columns with
        // different strings. Matching names do not make them share a caption.
        applyInMotionOnlyColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15672));
        visibleSizeReductionRenderObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15861));
        reflectionMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15757));
        removeHiddenSurfaceColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15770));
        lightColorReplaceOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15806));
        replaceSelectedEdgeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15444));
        visibleEdgeSelfIntersectionColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15471));
        shadowBlendOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15481));
        shadowBlendMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15381));
        maskHiddenLinesOfTargetsColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15402));
        // SelectColumn2 and SelectColumn are separate fields, each set from its own string, so
        // editing one caption leaves the other header unchanged.
        SelectColumn2.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15563));

        visibleMtlIdBoundaryIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15589));
        visibleMtlIdBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15501));
        visibleSelectedEdgeIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15520));
        // visibleEdgeMinColumn and visibleEdgeMaxColumn mirror hiddenEdgeMinColumn and
        // hiddenEdgeMaxColumn, which are set near the top, so a change to one pair's caption
        // source may need the same change on the other.
        visibleEdgeMinColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16223));
        visibleEdgeMaxColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16237));
        visibleNormalAngleOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16251));
        visibleNormalAngleIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16149));
        visibleObjectOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16187));
        visibleWireframeIndividualColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16330));
        SelectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16373));
        visibleSelectedEdgeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16259));

        // The hidden size-reduction columns are split up. On and RenderObject are here, Start and
        // End come in the next block, and Object comes later, beside the hidden alpha-reduction
        // columns.
        hiddenOutlineOpenEdgeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16286));
        hiddenSizeReductionRenderObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16304));
        hiddenSizeReductionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15954));
        visibleEdgeDetectionOnSecondaryColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15990));
        highlightDesignOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15885));
        disableForHighlightColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15909));
        disableIntersectionColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16071));
        replaceIntersectionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16099));
        lightColorOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16126));
        // These two numbered light colour zone columns finish the set that begins with
        // lightColorZoneColumn3 near the top of the method.
        lightColorZoneColumn1.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16011));
        lightColorZoneColumn2.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(16033));

        // This block interleaves hidden, visible and replace columns. Each line is still a single
        // independent write through the same chain.
        hiddenWireframeBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14663));
        strokeAnimationOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14702));
        replaceIntersectionAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14595));
        highlightDesignInfluenceColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14630));
        highlightDesignRotateColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14648));
        hiddenSizeReductionStartColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14800));
        visibleAlphaReductionOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14838));
        visibleLineMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14733));
        hiddenSizeReductionEndColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14748));
        replaceIntersectionColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14772));
        visibleAlphaReductionRenderObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14421));

        anisotropicColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14450));
        zoneAntialiasingAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14337));
        visibleAlphaReductionEndColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14361));
        visibleAlphaReductionObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14388));
        // AmountColumn has no group prefix. It is captioned from its own string, separate from the
        // many prefixed Amount columns.
        AmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14539));
        visibleAlphaReductionStartColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14563));
        // colKey and, further down, colStatus use a different naming style from the other columns
        // but are captioned the same way, through HeaderText.
        colKey.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14468));
        highlightBlendModeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14483));
        highlightBlendAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14499));
        visibleLineSizeMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14514));
        visibleLineAngleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15168));

        // hiddenLineAttenuationTab is captioned here, while visibleLineAttenuationTab is captioned
        // in the earlier tab block. Both are plain Text writes.
        hiddenLineAttenuationTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15199));
        // dataTabH takes its caption through Text like the other tabs, from its own string.
        dataTabH.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15205));
        lightColorTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15211));
        zoneListTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15217));
        bumpTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15224));
        reflectionTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15119));
        strokeAnimationTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15126));
        otherTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15133));
        conditionTab.Text = ResourceLookup.GetText(EncodedStringTable.GetString(15140));
        // The transparent material map columns are split. Amount and button are here, while
        // transparentMtlMapOnColumn and transparentMtlOnColumn come two blocks later.
        transparentMtlMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15147));
        transparentMtlMapButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15298));

        // headerLabelColumn and labelTextColumn are different columns, each set from its own
        // string.
        headerLabelColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15324));
        hiddenAlphaReductionEndColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15341));
        hiddenAlphaReductionObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15234));
        hiddenSizeReductionObjectColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15267));
        hiddenAlphaReductionStartColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14917));
        hiddenLineSizeMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14944));
        hiddenLineAngleColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14968));
        // The hidden-line colour, blend and size-map columns sit here, far from the hidden-line
        // map and brush columns at the top, so keep both blocks in mind when editing hidden-line
        // captions.
        hiddenLineColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14865));
        hiddenLineBlendModeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(14901));
        hiddenLineBlendAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15050));
        hiddenLineSizeMapButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15086));

        replaceSmoothingGroupBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15096));
        transparentMtlMapOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15006));
        transparentMtlOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(15030));
        // replaceWireframeOnColumn finishes the replaceWireframe set whose Amount and Color
        // columns were captioned much earlier.
        replaceWireframeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1353));
        zoneAntialiasingOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1372));
        // columnLabel is a Text write and colStatus is a HeaderText write. The property follows
        // the kind of object, not where the statement sits.
        columnLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(1398));
        colStatus.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1392));
        lightColorBlendModeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1284));
        lightColorBlendAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1306));
        lightColorReplaceAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1343));
        lightColorReplaceColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1496));

        // The replace outline, selected edge and smoothing group boundary Amount and Color columns
        // are set in these last blocks, away from their On columns higher up.
        replaceOutlineAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1531));
        replaceOutlineColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1427));
        overSamplingColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1449));
        intervalColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1094));
        antialiasingColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1124));
        lineSizeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1146));
        randomSeedColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1045));
        rangeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1060));
        reflectionMapColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1064));
        reflectionMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1220));
        // nameLabel is the last label captioned. Labels are scattered through the method rather
        // than gathered in one place.
        nameLabel.Text = ResourceLookup.GetText(EncodedStringTable.GetString(1246));

        replaceSelectedEdgeAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1255));
        replaceSelectedEdgeColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1274));
        viewportShadingColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1179));
        shadowBlendColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1197));
        shadowBlendModeColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1862));
        shadowBlendAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1872));
        shadowBlendMapButtonColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1897));
        shadowBlendMapAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1913));
        sharpnessColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1822));
        replaceSmoothingGroupBoundaryAmountColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1838));
        replaceSmoothingGroupBoundaryColorColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1999));

        // The hidden On and Brush column pairs for normal angle, object, outline, selected edge,
        // smoothing group boundary and wireframe are set here. Their Individual partners were set
        // in an earlier block.
        hiddenNormalAngleOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(2027));
        hiddenNormalAngleBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1935));
        hiddenObjectOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1983));
        hiddenObjectBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1608));
        hiddenOutlineOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1661));
        hiddenSelectedEdgeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1557));
        hiddenSelectedEdgeBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1578));
        hiddenOutlineBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1755));
        hiddenSmoothingGroupBoundaryOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1670));
        hiddenSmoothingGroupBoundaryBrushColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(1703));
        hiddenWireframeOnColumn.HeaderText = ResourceLookup.GetText(EncodedStringTable.GetString(340));

        // Names takes these two captions through Add, not by index, so what a repeated run does
        // depends on that collection's Add. With a list, a second run of this method would leave
        // four entries instead of two.
        Names.Add(ResourceLookup.GetText(EncodedStringTable.GetString(367)));
        Names.Add(ResourceLookup.GetText(EncodedStringTable.GetString(374)));
        // SetToolTip stores the text for this button in the toolTip component and replaces any
        // text it held for that button before. The tip then shows on hover with no further code.
        toolTip.SetToolTip(primaryButton, ResourceLookup.GetText(EncodedStringTable.GetString(381)));
        // This is the last statement, so an exception anywhere above leaves ApplyButton, and
        // perhaps primaryButton too, without a localized tooltip.
        toolTip.SetToolTip(ApplyButton, ResourceLookup.GetText(EncodedStringTable.GetString(269)));
    }

    /// <summary>
    /// Styles every column of lineGrid and then every column of gridView. Both loops apply the
    /// same button and check-box settings, so a style change must be made in both to keep the two
    /// grids looking alike.
    /// </summary>
    private void ConfigureGridColumns()
    {
        // Walks the columns lineGrid holds at this moment. A column added after this runs gets
        // none of this styling unless the method runs again. Each column takes one of three paths,
        // button, check box or neither, and all three end with the text-colour copy.
        foreach (DataGridViewColumn column in lineGrid.Columns)
        {
            // GetType() == typeof(...) matches only the exact type. A column whose class derives
            // from DataGridViewButtonColumn skips this block, which an is test would not.
            if (column.GetType() == typeof(DataGridViewButtonColumn))
            {
                // This cast cannot fail, because the exact-type test above has just shown the
                // column is a DataGridViewButtonColumn.
                DataGridViewButtonColumn buttonColumn = (DataGridViewButtonColumn)column;
                // Casting an int to FlatStyle succeeds for any value, so nothing on this line
                // limits the result to a named FlatStyle member.
                buttonColumn.FlatStyle = (FlatStyle)ConstantProvider.GetInt(5);
                // The padding, colour and alignment all land on the column's DefaultCellStyle.
                buttonColumn.DefaultCellStyle.Padding = new Padding(ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0));
                // Color.FromArgb takes alpha, red, green and blue; the last three are equal, so
                // the colour is a grey.
                buttonColumn.DefaultCellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
                // Values on a column's DefaultCellStyle give way to a row's or a cell's own Style
                // when those set the same property, so a cell styled directly can still look
                // different from the rest of its column.
                buttonColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ConstantProvider.GetInt(6);
            }
            // This test runs even after the button block ran. The two exact types cannot both
            // match, so at most one block runs for any column. A text-box or combo-box column, for
            // example, gets only the two colour writes below.
            if (column.GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                ((DataGridViewCheckBoxColumn)column).FlatStyle = (FlatStyle)ConstantProvider.GetInt(3);
            }
            // These two writes run for every column, including button and check-box columns, and
            // copy the grid's own text colours.
            column.DefaultCellStyle.ForeColor = lineGrid.DefaultCellStyle.ForeColor;
            // Color is a value type, so this copies the grid colour as it is now. Changing
            // lineGrid.DefaultCellStyle later does not update columns that have already been
            // styled.
            column.DefaultCellStyle.SelectionForeColor = lineGrid.DefaultCellStyle.SelectionForeColor;
        }

        // Repeats the lineGrid treatment for gridView. If gridView has no columns, the body never
        // runs, so neither ReadOnly write at the end of this loop happens.
        foreach (DataGridViewColumn column in gridView.Columns)
        {
            // This is the same exact-type test as in the lineGrid loop, so derived button column
            // types fall through here as well.
            if (column.GetType() == typeof(DataGridViewButtonColumn))
            {
                DataGridViewButtonColumn buttonColumn = (DataGridViewButtonColumn)column;
                // Uses the same GetInt argument as lineGrid's button columns, so the buttons in
                // both grids get the same FlatStyle value.
                buttonColumn.FlatStyle = (FlatStyle)ConstantProvider.GetInt(5);
                buttonColumn.DefaultCellStyle.Padding = new Padding(ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0), ConstantProvider.GetInt(0));
                // Color.FromArgb throws ArgumentException if any component is outside 0 to 255.
                // Because the values come from ConstantProvider, that range is a precondition on
                // what it returns.
                buttonColumn.DefaultCellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
                // Uses the same alignment argument as the lineGrid loop, so button text sits the
                // same way in both grids.
                buttonColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ConstantProvider.GetInt(6);
            }
            // Check-box columns get only a FlatStyle here, the same value as in lineGrid, and keep
            // their default padding, back colour and alignment.
            if (column.GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                ((DataGridViewCheckBoxColumn)column).FlatStyle = (FlatStyle)ConstantProvider.GetInt(3);
            }
            // The text colours mirror those of lineGrid but come from gridView's own default
            // style.
            column.DefaultCellStyle.ForeColor = gridView.DefaultCellStyle.ForeColor;
            // Each column's selection text colour is copied from gridView's own default style, so
            // the two grids can still differ if their defaults differ.
            column.DefaultCellStyle.SelectionForeColor = gridView.DefaultCellStyle.SelectionForeColor;
            // Any nonzero result gives true and zero gives false; a result of 2, for example,
            // makes the grid read-only. The same value is written on every pass, so gridView ends
            // the same way with one column or ten.
            gridView.ReadOnly = ConstantProvider.GetInt(5) != 0;
            // The read-only state of lineGrid is set inside the gridView loop, so it depends
            // on gridView having at least one column, not on lineGrid's own columns.
            lineGrid.ReadOnly = ConstantProvider.GetInt(5) != 0;
        }
    }
}
