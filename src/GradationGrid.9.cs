using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	#region Cell Lookup

	/// <summary>
	/// Resolves a column name id through EncodedStringTable, then finds the cell in the row for
	/// this node.
	/// </summary>
	private T GetRowCell<T>(PageNode m, int columnNameId) where T : DataGridViewCell
	{
		return GetRowCell<T>(m, EncodedStringTable.GetString(columnNameId));
	}

	/// <summary>
	/// The cell is cast to T without a check, so the caller's cell type must match the column's
	/// cell type.
	/// </summary>
	private T GetRowCell<T>(PageNode m, string columnName) where T : DataGridViewCell
	{
		return (T)RowCellLocator.GetCell(RowItemLookup.Find(m),
		                                 ColumnHandleProvider.GetIndex(ColumnCatalog.GetColumn(
		                                 	ColumnCollectionSource.GetColumns(gridView), columnName)));
	}

	#endregion

	#region Row Filling

	/// <summary>
	/// Copies the highlight settings: the blend as a combo choice, amount and colour icon, the map
	/// as enabled flag, amount and button, then the integer parameters and the normal-map flag.
	/// The columns are the ones ApplyHighlightEdit writes back from.
	/// </summary>
	private void FillHighlight(IHighlightSetting e, PageNode m)
	{
		IBlendSetting blend = PrimarySettingReader.Read(e);
		IAmountMapSetting map = SecondarySettingReader.Read(e);
		int modeIndex = (int)ParameterValueReader.Read(blend);
		CellValueWriter.Write(ColumnCell(m, highlightBlendModeColumn), StringBuilderText.ToText(DataRowReader.GetItem(
			DataRowViewReader.GetRow(SourceIndexer.GetAt(ComboColumnSource.GetSource(highlightBlendModeColumn), modeIndex) as DataRowView),
			ConstantProvider.GetInt(0))));
		CellValueWriter.Write(ColumnCell(m, highlightBlendAmountColumn), ErrorMessageBuilder.Build(this, ValidationWrapper.Wrap(blend)));
		ColumnValueSetter.Apply(highlightBlendAmountColumn, ConstantProvider.GetInt(3));
		CellStyleApplier.Apply(ColumnCell(m, colKey),
		                       IconLookup.Find(ValueConverter.Convert(blend),
		                                       ColumnHandleProvider.GetIndex(highlightMapOnColumn),
		                                       ColumnHandleProvider.GetIndex(highlightMapColumn)));
		ColumnValueSetter.Apply(colKey, ConstantProvider.GetInt(31));
		CellValueWriter.Write(ColumnCell(m, highlightMapOnColumn), MapEnabledReader.Read(map));
		CellValueWriter.Write(ColumnCell(m, highlightMapAmountColumn), ErrorMessageBuilder.Build(this, TextWrapper.Wrap(map)));
		ColumnValueSetter.Apply(highlightMapAmountColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write(ColumnCell(m, highlightMapColumn), MapNameReader.Read(map));
		CellStyleApplier.Apply(ColumnCell(m, highlightMapColumn), map);
		ColumnValueSetter.Apply(highlightMapColumn, ConstantProvider.GetInt(54));

		// Integer parameters are written as numbers, as the edit handler writes them back.
		CellValueWriter.Write(ColumnCell(m, specularLevelColumn), DateValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, glossinessColumn), NoteValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, anisotropicColumn), CodeValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, orientationColumn), NameValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, sharpnessColumn), AddressValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, squashColumn), CeilValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, diffractionEffectColumn), ClampValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, rangeColumn), CountValueReader.Read(e));
		CellValueWriter.Write(ColumnCell(m, applyMapChToNormalColumn), e.ApplyMapChToNomal);
		CellValueWriter.Write(ColumnCell(m, channelColumn), DepthValueReader.Read(e));
		foreach (DataGridViewColumn column in new DataGridViewColumn[] { specularLevelColumn, glossinessColumn, anisotropicColumn, orientationColumn, sharpnessColumn, squashColumn, diffractionEffectColumn, rangeColumn, channelColumn })
		{
			ColumnValueSetter.Apply(column, ConstantProvider.GetInt(7));
		}
	}

	/// <summary>
	/// Copies the shading of the zone list. The zone slots of the current page are filled for all
	/// rows at once by ShowPage, after LoadMaterialRows has filled every row.
	/// </summary>
	private void FillZoneList(IZoneListSetting e, PageNode m)
	{
		CellValueWriter.Write(ColumnCell(m, zoneShadingColumn), ErrorMessageBuilder.Build(this, StepValueReader.Read(e)));
		ColumnValueSetter.Apply(zoneShadingColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Copies the bump map (enabled flag, integer amount, button) and the highlight switch.
	/// </summary>
	private void FillBump(IBumpSetting e, PageNode m)
	{
		FillIntegerMapCells(m, TitleTargetReader.Read(e), bumpMapOnColumn, bumpMapAmountColumn, bumpMapColumn);
		CellValueWriter.Write(ColumnCell(m, disableForHighlightColumn), e.DisableForHighlight);
	}

	/// <summary>
	/// Copies the reflection map: enabled flag, integer amount and button.
	/// </summary>
	private void FillReflection(IReflectionSetting e, PageNode m)
	{
		FillIntegerMapCells(m, DetailTargetReader.Read(e), reflectionMapOnColumn, reflectionMapAmountColumn, reflectionMapColumn);
	}

	/// <summary>
	/// Copies the stroke animation switch, its interval and the motion-only flag.
	/// </summary>
	private void FillStrokeAnm(IStrokeAnimationSetting e, PageNode m)
	{
		CellValueWriter.Write(ColumnCell(m, strokeAnimationOnColumn), e.On);
		CellValueWriter.Write(ColumnCell(m, strokeAnimationIntervalsColumn), DetailTextReader.Read(e));
		ColumnValueSetter.Apply(strokeAnimationIntervalsColumn, ConstantProvider.GetInt(7));
		CellValueWriter.Write(ColumnCell(m, strokeAnimationInMotionOnlyColumn), e.ApplyInMotionOnly);
	}

	/// <summary>
	/// Copies the two stroke flags and the stroke scale.
	/// </summary>
	private void FillOther(IOtherSetting e, PageNode m)
	{
		CellValueWriter.Write(ColumnCell(m, renderStrokesOnlyColumn), e.RenderStrokesOnly);
		CellValueWriter.Write(ColumnCell(m, removeHiddenSurfaceColumn), e.RemoveHiddenSurface);
		CellValueWriter.Write(ColumnCell(m, strokeScaleColumn), ErrorMessageBuilder.Build(this, SummaryValueReader.Read(e)));
		ColumnValueSetter.Apply(strokeScaleColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Copies the gradation offset map (enabled flag, integer amount, button) and the output
	/// offset.
	/// </summary>
	private void FillGradationOffset(IGradationOffsetSetting e, PageNode m)
	{
		FillIntegerMapCells(m, FooterTargetReader.Read(e), gradationOffsetMapOnColumn, gradationOffsetMapAmountColumn, gradationOffsetMapColumn);
		CellValueWriter.Write(ColumnCell(m, outputOffsetColumn), ErrorMessageBuilder.Build(this, FooterValueReader.Read(e)));
		ColumnValueSetter.Apply(outputOffsetColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// An integer map fills three columns: its enabled flag, its amount as a number and its button,
	/// which shows the map's name and keeps the map itself.
	/// </summary>
	private void FillIntegerMapCells(PageNode m, IIntegerMapSetting map, DataGridViewColumn mapOnColumn, DataGridViewColumn mapAmountColumn, DataGridViewColumn mapButtonColumn)
	{
		CellValueWriter.Write(ColumnCell(m, mapOnColumn), MapEnabledReader.Read(map));
		CellValueWriter.Write(ColumnCell(m, mapAmountColumn), NameTextReader.Read(map));
		ColumnValueSetter.Apply(mapAmountColumn, ConstantProvider.GetInt(7));
		CellValueWriter.Write(ColumnCell(m, mapButtonColumn), MapNameReader.Read(map));
		CellStyleApplier.Apply(ColumnCell(m, mapButtonColumn), map);
		ColumnValueSetter.Apply(mapButtonColumn, ConstantProvider.GetInt(54));
	}

	/// <summary>
	/// Copies the highlight settings into the row: the enabled flag, then the two amounts as text,
	/// and sets the column values around them.
	/// </summary>
	private void FillHighlightDesign(IHighlightDesignSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4270),
		                      HighlightEnabledAccessor.Get(e));
		ColumnValueSetter.Apply(highlightDesignInfluenceColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4934),
		                      ErrorMessageBuilder.Build(this, HighlightFirstAmountAccessor.Get(e)));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4952),
		                      ErrorMessageBuilder.Build(this, HighlightSecondAmountAccessor.Get(e)));
		ColumnValueSetter.Apply(highlightDesignRotateColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Copies the shadow blend settings: the enabled flag, the map as text and as a button, the
	/// blend mode as an icon, a combo choice and text, and the related column values.
	/// </summary>
	private void FillShadowBlend(IShadowBlendSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4976),
		                      ShadowBlendEnabledAccessor.Get(e));
		ColumnValueSetter.Apply(shadowBlendMapButtonColumn, ConstantProvider.GetInt(54));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4876),
		                      ErrorMessageBuilder.Build(this, TextWrapper.Wrap(ShadowBlendMapAccessor.Get(e))));
		// The icon for the mode cell is looked up with the indices of the flag-check and
		// action-button columns; the other icon lookups here pass -1 for both.
		CellStyleApplier.Apply(GetRowCell<DataGridViewTextBoxCell>(m, 4897),
		                       IconLookup.Find(ValueConverter.Convert(ShadowBlendModeAccessor.Get(e)),
		                                       ColumnHandleProvider.GetIndex(shadowBlendMapOnColumn),
		                                       ColumnHandleProvider.GetIndex(shadowBlendMapButtonColumn)));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4922),
		                      MapEnabledReader.Read(ShadowBlendMapAccessor.Get(e)));

		DataGridViewComboBoxCell modeCell = GetRowCell<DataGridViewComboBoxCell>(m, 5087);
		// The blend-mode parameter is read as a position in the combo column's data source; the
		// display text comes from that row's item, so the mode order must match the source's row
		// order.
		int modeIndex = (int)ParameterValueReader.Read(ShadowBlendModeAccessor.Get(e));
		CellValueWriter.Write(modeCell, StringBuilderText.ToText(DataRowReader.GetItem(
			DataRowViewReader.GetRow(SourceIndexer.GetAt(ComboColumnSource.GetSource(shadowBlendModeColumn), modeIndex) as DataRowView),
			ConstantProvider.GetInt(0))));

		ColumnValueSetter.Apply(shadowBlendAmountColumn, ConstantProvider.GetInt(3));

		// The button cell shows the map's name and also takes its style from the map itself.
		DataGridViewButtonCell mapCell = GetRowCell<DataGridViewButtonCell>(m, 5097);
		CellValueWriter.Write(mapCell, MapNameReader.Read(ShadowBlendMapAccessor.Get(e)));
		CellStyleApplier.Apply(mapCell, ShadowBlendMapAccessor.Get(e));

		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 5113),
		                      ErrorMessageBuilder.Build(this, ValidationWrapper.Wrap(ShadowBlendModeAccessor.Get(e))));
		ColumnValueSetter.Apply(shadowBlendColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(shadowBlendMapAmountColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Copies the light colour settings: two enabled flags, the mode as a combo choice, the amount
	/// and mode as text, the amount's icon and one check box per entry in the flag list.
	/// </summary>
	private void FillLightColor(ILightColorSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 5010),
		                      LightColorEnabledAccessor.Get(e));
		ColumnValueSetter.Apply(lightColorReplaceColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(lightColorBlendAmountColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 5039),
		                      LightColorSecondEnabledAccessor.Get(e));
		ColumnValueSetter.Apply(lightColorReplaceAmountColumn, ConstantProvider.GetInt(3));

		DataGridViewComboBoxCell modeCell = GetRowCell<DataGridViewComboBoxCell>(m, 4677);
		// Same lookup as the shadow blend mode, but against lightColorBlendModeColumn's source; an
		// index past the end of that source fails before any text is written.
		int modeIndex = (int)ParameterValueReader.Read(LightColorModeAccessor.Get(e));
		CellValueWriter.Write(modeCell, StringBuilderText.ToText(DataRowReader.GetItem(
			DataRowViewReader.GetRow(SourceIndexer.GetAt(ComboColumnSource.GetSource(lightColorBlendModeColumn), modeIndex) as DataRowView),
			ConstantProvider.GetInt(0))));

		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4699),
		                      ErrorMessageBuilder.Build(this, ValidationWrapper.Wrap(LightColorAmountAccessor.Get(e))));
		// The loop counter starts from the same provider value that it later steps by and
		// subtracts for the list position.
		int index = ConstantProvider.GetInt(0);
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4612),
		                      ErrorMessageBuilder.Build(this, ValidationWrapper.Wrap(LightColorModeAccessor.Get(e))));
		List<bool> flags = LightColorFlagsAccessor.Get(e);
		CellStyleApplier.Apply(GetRowCell<DataGridViewTextBoxCell>(m, 4633),
		                       IconLookup.Find(ValueConverter.Convert(LightColorAmountAccessor.Get(e)), -1, -1));

		// The bound uses <=, so the loop runs once more than a zero-based count would; each pass
		// builds a column name from a prefix, the current index and a suffix, and reads the flag
		// at index minus the same step.
		while (index <= ListCounter.Count(flags))
		{
			string columnName = TextJoiner.Join(EncodedStringTable.GetString(4668),
			                                    IntToStringConverter.Convert(ref index),
			                                    EncodedStringTable.GetString(4809));
			CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, columnName),
			                      ListIndexChecker.GetAt(flags, index - ConstantProvider.GetInt(0)));
			// The index advances by the same ConstantProvider value it started from, so the start,
			// the step and the list offset all depend on that one value.
			index += ConstantProvider.GetInt(0);
		}
	}

	/// <summary>
	/// Only the enabled flag of the light influence setting has a cell in the row.
	/// </summary>
	private void FillLightInfluence(ILightInfluenceSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4818),
		                      LightInfluenceEnabledAccessor.Get(e));
	}

	/// <summary>
	/// Copies the transparency settings: the enabled flag, whether the map is enabled, the map as
	/// text and as a styled button.
	/// </summary>
	private void FillTransparentMtl(ITransparentMtlSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4843),
		                      TransparentMtlEnabledAccessor.Get(e));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 4750),
		                      MapEnabledReader.Read(TransparentMtlMapAccessor.Get(e)));
		ColumnValueSetter.Apply(transparentMtlMapAmountColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 4774),
		                      ErrorMessageBuilder.Build(this, TextWrapper.Wrap(TransparentMtlMapAccessor.Get(e))));
		ColumnValueSetter.Apply(transparentMtlMapButtonColumn, ConstantProvider.GetInt(54));

		DataGridViewButtonCell mapCell = GetRowCell<DataGridViewButtonCell>(m, 4797);
		CellValueWriter.Write(mapCell, MapNameReader.Read(TransparentMtlMapAccessor.Get(e)));
		CellStyleApplier.Apply(mapCell, TransparentMtlMapAccessor.Get(e));
	}

	/// <summary>
	/// Copies the zone antialiasing enabled flag and amount.
	/// </summary>
	private void FillZoneAntialiasing(IZoneAntialiasingSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 7511),
		                      ZoneAntialiasingEnabledAccessor.Get(e));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, 7521),
		                      ErrorMessageBuilder.Build(this, ZoneAntialiasingAmountAccessor.Get(e)));
		ColumnValueSetter.Apply(zoneAntialiasingAmountColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Fills eight line-colour groups, each with its own enabled, amount and colour column ids, and
	/// then sets the column values in alternating pairs.
	/// </summary>
	private void FillReplaceLineColor(IReplaceLineColorSetting e, PageNode m)
	{
		FillEdgeColorCells(m, ReplaceLineFirstAccessor.Get(e), 7545, 7366, 7390);
		FillEdgeColorCells(m, ReplaceLineSecondAccessor.Get(e), 7951, 8019, 7952);
		FillEdgeColorCells(m, ReplaceLineThirdAccessor.Get(e), 7991, 8044, 7242);
		FillEdgeColorCells(m, ReplaceLineFourthAccessor.Get(e), 7477, 7412, 7627);
		FillEdgeColorCells(m, ReplaceLineFifthAccessor.Get(e), 7275, 8130, 7336);
		FillEdgeColorCells(m, ReplaceLineSixthAccessor.Get(e), 7582, 7317, 7593);
		FillEdgeColorCells(m, ReplaceLineSeventhAccessor.Get(e), 7671, 7168, 7204);
		FillEdgeColorCells(m, ReplaceLineEighthAccessor.Get(e), 7433, 7555, 7452);

		ColumnValueSetter.Apply(replaceOutlineColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceOutlineAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceObjectColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceObjectAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceIntersectionColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceIntersectionAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceSmoothingGroupBoundaryColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceSmoothingGroupBoundaryAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceMtlIdBoundaryColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceMtlIdBoundaryAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceSelectedEdgeColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceSelectedEdgeAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceNormalAngleColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceNormalAngleAmountColumn, ConstantProvider.GetInt(3));
		ColumnValueSetter.Apply(replaceWireframeColorColumn, ConstantProvider.GetInt(31));
		ColumnValueSetter.Apply(replaceWireframeAmountColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Each line group writes an enabled check box, an amount text and a colour icon; the three ids
	/// must name columns of those three cell types.
	/// </summary>
	private void FillEdgeColorCells(PageNode m, object line, int enabledNameId, int amountNameId, int colorNameId)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, enabledNameId),
		                      ReplaceLineEnabledReader.Get(line));
		CellValueWriter.Write(GetRowCell<DataGridViewTextBoxCell>(m, amountNameId),
		                      ErrorMessageBuilder.Build(this, ReplaceLineAmountReader.Get(line)));
		CellStyleApplier.Apply(GetRowCell<DataGridViewTextBoxCell>(m, colorNameId),
		                       IconLookup.Find(ReplaceLineColorReader.Get(line), -1, -1));
	}

	/// <summary>
	/// Copies four edge-detection check boxes, with the first one holding the overall enabled flag.
	/// </summary>
	private void FillMtlEdgeDetection(IMtlEdgeDetectionSetting e, PageNode m)
	{
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 8175),
		                      EdgeDetectionEnabledAccessor.Get(e));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 8075),
		                      EdgeDetectionFirstAccessor.Get(e));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 8097),
		                      EdgeDetectionSecondAccessor.Get(e));
		CellValueWriter.Write(GetRowCell<DataGridViewCheckBoxCell>(m, 7748),
		                      EdgeDetectionThirdAccessor.Get(e));
	}

	#endregion
}
