using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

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
		return (T)m.Cells[gridView.Columns[columnName].Index];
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
		IBlendSetting blend = e.Blend;
		IAmountMapSetting map = e.Map;
		int modeIndex = (int)blend.BMode;
		ColumnCell(m, highlightBlendModeColumn).Value = (((IListSource)highlightBlendModeColumn.DataSource).GetList()[modeIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();
		ColumnCell(m, highlightBlendAmountColumn).Value = FormatDouble(blend.Amount);
		highlightBlendAmountColumn.Tag = ConstantProvider.GetInt(3);
		ColumnCell(m, colKey).Tag = new ColorMarker(blend.Color, highlightMapOnColumn.Index, highlightMapColumn.Index);
		colKey.Tag = ConstantProvider.GetInt(31);
		ColumnCell(m, highlightMapOnColumn).Value = map.On;
		ColumnCell(m, highlightMapAmountColumn).Value = FormatDouble(map.Amount);
		highlightMapAmountColumn.Tag = ConstantProvider.GetInt(3);
		ColumnCell(m, highlightMapColumn).Value = map.Text;
		ColumnCell(m, highlightMapColumn).Tag = map;
		highlightMapColumn.Tag = ConstantProvider.GetInt(54);

		// Integer parameters are written as numbers, as the edit handler writes them back.
		ColumnCell(m, specularLevelColumn).Value = e.SpecularLevel;
		ColumnCell(m, glossinessColumn).Value = e.Glossiness;
		ColumnCell(m, anisotropicColumn).Value = e.Anisolrpic;
		ColumnCell(m, orientationColumn).Value = e.Orientation;
		ColumnCell(m, sharpnessColumn).Value = e.Sharpness;
		ColumnCell(m, squashColumn).Value = e.Squash;
		ColumnCell(m, diffractionEffectColumn).Value = e.DiffractionEffect;
		ColumnCell(m, rangeColumn).Value = e.Range;
		ColumnCell(m, applyMapChToNormalColumn).Value = e.ApplyMapChToNomal;
		ColumnCell(m, channelColumn).Value = e.Channel;
		foreach (DataGridViewColumn column in new DataGridViewColumn[] { specularLevelColumn, glossinessColumn, anisotropicColumn, orientationColumn, sharpnessColumn, squashColumn, diffractionEffectColumn, rangeColumn, channelColumn })
		{
			column.Tag = ConstantProvider.GetInt(7);
		}
	}

	/// <summary>
	/// Copies the shading of the zone list. The zone slots of the current page are filled for all
	/// rows at once by ShowPage, after LoadMaterialRows has filled every row.
	/// </summary>
	private void FillZoneList(IZoneListSetting e, PageNode m)
	{
		ColumnCell(m, zoneShadingColumn).Value = FormatDouble(e.Shading);
		zoneShadingColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Copies the bump map (enabled flag, integer amount, button) and the highlight switch.
	/// </summary>
	private void FillBump(IBumpSetting e, PageNode m)
	{
		FillIntegerMapCells(m, e.Map, bumpMapOnColumn, bumpMapAmountColumn, bumpMapColumn);
		ColumnCell(m, disableForHighlightColumn).Value = e.DisableForHighlight;
	}

	/// <summary>
	/// Copies the reflection map: enabled flag, integer amount and button.
	/// </summary>
	private void FillReflection(IReflectionSetting e, PageNode m)
	{
		FillIntegerMapCells(m, e.Map, reflectionMapOnColumn, reflectionMapAmountColumn, reflectionMapColumn);
	}

	/// <summary>
	/// Copies the stroke animation switch, its interval and the motion-only flag.
	/// </summary>
	private void FillStrokeAnm(IStrokeAnimationSetting e, PageNode m)
	{
		ColumnCell(m, strokeAnimationOnColumn).Value = e.On;
		ColumnCell(m, strokeAnimationIntervalsColumn).Value = e.Intervals;
		strokeAnimationIntervalsColumn.Tag = ConstantProvider.GetInt(7);
		ColumnCell(m, strokeAnimationInMotionOnlyColumn).Value = e.ApplyInMotionOnly;
	}

	/// <summary>
	/// Copies the two stroke flags and the stroke scale.
	/// </summary>
	private void FillOther(IOtherSetting e, PageNode m)
	{
		ColumnCell(m, renderStrokesOnlyColumn).Value = e.RenderStrokesOnly;
		ColumnCell(m, removeHiddenSurfaceColumn).Value = e.RemoveHiddenSurface;
		ColumnCell(m, strokeScaleColumn).Value = FormatDouble(e.StrokeScale);
		strokeScaleColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Copies the gradation offset map (enabled flag, integer amount, button) and the output
	/// offset.
	/// </summary>
	private void FillGradationOffset(IGradationOffsetSetting e, PageNode m)
	{
		FillIntegerMapCells(m, e.Map, gradationOffsetMapOnColumn, gradationOffsetMapAmountColumn, gradationOffsetMapColumn);
		ColumnCell(m, outputOffsetColumn).Value = FormatDouble(e.OutputOffset);
		outputOffsetColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// An integer map fills three columns: its enabled flag, its amount as a number and its button,
	/// which shows the map's name and keeps the map itself.
	/// </summary>
	private void FillIntegerMapCells(PageNode m, IIntegerMapSetting map, DataGridViewColumn mapOnColumn, DataGridViewColumn mapAmountColumn, DataGridViewColumn mapButtonColumn)
	{
		ColumnCell(m, mapOnColumn).Value = map.On;
		ColumnCell(m, mapAmountColumn).Value = map.Amount;
		mapAmountColumn.Tag = ConstantProvider.GetInt(7);
		ColumnCell(m, mapButtonColumn).Value = map.Text;
		ColumnCell(m, mapButtonColumn).Tag = map;
		mapButtonColumn.Tag = ConstantProvider.GetInt(54);
	}

	/// <summary>
	/// Copies the highlight design settings into the row: the enabled flag, then the influence and
	/// rotation as text, and sets the column kinds around them.
	/// </summary>
	private void FillHighlightDesign(IHighlightDesignSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 4270).Value = e.On;
		highlightDesignInfluenceColumn.Tag = ConstantProvider.GetInt(3);
		GetRowCell<DataGridViewTextBoxCell>(m, 4934).Value = FormatDouble(e.Influence);
		GetRowCell<DataGridViewTextBoxCell>(m, 4952).Value = FormatDouble(e.Rotate);
		highlightDesignRotateColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Copies the shadow blend settings: the enabled flag, the map's amount, enabled flag and
	/// button, the blend colour as a colour marker, the blend mode as a combo choice and the blend
	/// amount as text, and the related column kinds.
	/// </summary>
	private void FillShadowBlend(IShadowBlendSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 4976).Value = e.On;
		shadowBlendMapButtonColumn.Tag = ConstantProvider.GetInt(54);
		GetRowCell<DataGridViewTextBoxCell>(m, 4876).Value = FormatDouble(e.Map.Amount);
		// The colour marker keeps the indices of the map on and map button columns; the other
		// colour markers in this file pass -1 for both.
		GetRowCell<DataGridViewTextBoxCell>(m, 4897).Tag = new ColorMarker(e.Blend.Color, shadowBlendMapOnColumn.Index, shadowBlendMapButtonColumn.Index);
		GetRowCell<DataGridViewCheckBoxCell>(m, 4922).Value = e.Map.On;

		DataGridViewComboBoxCell modeCell = GetRowCell<DataGridViewComboBoxCell>(m, 5087);
		// The blend-mode parameter is read as a position in the combo column's data source; the
		// display text comes from that row's item, so the mode order must match the source's row
		// order.
		int modeIndex = (int)e.Blend.BMode;
		modeCell.Value = (((IListSource)shadowBlendModeColumn.DataSource).GetList()[modeIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();

		shadowBlendAmountColumn.Tag = ConstantProvider.GetInt(3);

		// The button cell shows the map's name and also takes its style from the map itself.
		DataGridViewButtonCell mapCell = GetRowCell<DataGridViewButtonCell>(m, 5097);
		mapCell.Value = e.Map.Text;
		mapCell.Tag = e.Map;

		GetRowCell<DataGridViewTextBoxCell>(m, 5113).Value = FormatDouble(e.Blend.Amount);
		shadowBlendColorColumn.Tag = ConstantProvider.GetInt(31);
		shadowBlendMapAmountColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Copies the light colour settings: the enabled and replace flags, the blend mode as a combo
	/// choice, the blend and replace amounts as text, the replace colour's marker and one check box
	/// per entry in the zone ID list.
	/// </summary>
	private void FillLightColor(ILightColorSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 5010).Value = e.On;
		lightColorReplaceColorColumn.Tag = ConstantProvider.GetInt(31);
		lightColorBlendAmountColumn.Tag = ConstantProvider.GetInt(3);
		GetRowCell<DataGridViewCheckBoxCell>(m, 5039).Value = e.ReplaceOn;
		lightColorReplaceAmountColumn.Tag = ConstantProvider.GetInt(3);

		DataGridViewComboBoxCell modeCell = GetRowCell<DataGridViewComboBoxCell>(m, 4677);
		// Same lookup as the shadow blend mode, but against lightColorBlendModeColumn's source; an
		// index past the end of that source fails before any text is written.
		int modeIndex = (int)e.Blend.BMode;
		modeCell.Value = (((IListSource)lightColorBlendModeColumn.DataSource).GetList()[modeIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();

		GetRowCell<DataGridViewTextBoxCell>(m, 4699).Value = FormatDouble(e.ReplaceBlend.Amount);
		// The loop counter starts from the same provider value that it later steps by and
		// subtracts for the list position.
		int index = ConstantProvider.GetInt(0);
		GetRowCell<DataGridViewTextBoxCell>(m, 4612).Value = FormatDouble(e.Blend.Amount);
		List<bool> flags = e.ZoneIDList;
		GetRowCell<DataGridViewTextBoxCell>(m, 4633).Tag = new ColorMarker(e.ReplaceBlend.Color, -1, -1);

		// The bound uses <=, so the loop runs once more than a zero-based count would; each pass
		// builds a column name from a prefix, the current index and a suffix, and reads the flag
		// at index minus the same step.
		while (index <= flags.Count)
		{
			string columnName = string.Concat(EncodedStringTable.GetString(4668), index.ToString(), EncodedStringTable.GetString(4809));
			GetRowCell<DataGridViewCheckBoxCell>(m, columnName).Value = flags[index - ConstantProvider.GetInt(0)];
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
		GetRowCell<DataGridViewCheckBoxCell>(m, 4818).Value = e.On;
	}

	/// <summary>
	/// Copies the transparency settings: the enabled flag, whether the map is enabled, the map as
	/// text and as a styled button.
	/// </summary>
	private void FillTransparentMtl(ITransparentMtlSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 4843).Value = e.On;
		GetRowCell<DataGridViewCheckBoxCell>(m, 4750).Value = e.Map.On;
		transparentMtlMapAmountColumn.Tag = ConstantProvider.GetInt(3);
		GetRowCell<DataGridViewTextBoxCell>(m, 4774).Value = FormatDouble(e.Map.Amount);
		transparentMtlMapButtonColumn.Tag = ConstantProvider.GetInt(54);

		DataGridViewButtonCell mapCell = GetRowCell<DataGridViewButtonCell>(m, 4797);
		mapCell.Value = e.Map.Text;
		mapCell.Tag = e.Map;
	}

	/// <summary>
	/// Copies the zone antialiasing enabled flag and amount.
	/// </summary>
	private void FillZoneAntialiasing(IZoneAntialiasingSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 7511).Value = e.On;
		GetRowCell<DataGridViewTextBoxCell>(m, 7521).Value = FormatDouble(e.Amount);
		zoneAntialiasingAmountColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Fills eight line-colour groups, each with its own enabled, amount and colour column ids, and
	/// then sets the colour and amount column kinds in pairs.
	/// </summary>
	private void FillReplaceLineColor(IReplaceLineColorSetting e, PageNode m)
	{
		FillEdgeColorCells(m, e.Outline, 7545, 7366, 7390);
		FillEdgeColorCells(m, e.Object, 7951, 8019, 7952);
		FillEdgeColorCells(m, e.Intersection, 7991, 8044, 7242);
		FillEdgeColorCells(m, e.SmoothingGroupBoundary, 7477, 7412, 7627);
		FillEdgeColorCells(m, e.MtlIDBoundary, 7275, 8130, 7336);
		FillEdgeColorCells(m, e.SelectedEdge, 7582, 7317, 7593);
		FillEdgeColorCells(m, e.NormalAngle, 7671, 7168, 7204);
		FillEdgeColorCells(m, e.Wireframe, 7433, 7555, 7452);

		replaceOutlineColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceOutlineAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceObjectColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceObjectAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceIntersectionColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceIntersectionAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceSmoothingGroupBoundaryColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceSmoothingGroupBoundaryAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceMtlIdBoundaryColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceMtlIdBoundaryAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceSelectedEdgeColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceSelectedEdgeAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceNormalAngleColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceNormalAngleAmountColumn.Tag = ConstantProvider.GetInt(3);
		replaceWireframeColorColumn.Tag = ConstantProvider.GetInt(31);
		replaceWireframeAmountColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Each line group writes an enabled check box, an amount text and a colour icon; the three ids
	/// must name columns of those three cell types.
	/// </summary>
	private void FillEdgeColorCells(PageNode m, IEdgeColorSetting line, int enabledNameId, int amountNameId, int colorNameId)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, enabledNameId).Value = line.On;
		GetRowCell<DataGridViewTextBoxCell>(m, amountNameId).Value = FormatDouble(line.Amount);
		GetRowCell<DataGridViewTextBoxCell>(m, colorNameId).Tag = new ColorMarker(line.Color, -1, -1);
	}

	/// <summary>
	/// Copies the four edge-detection check boxes: disable intersection and the three hidden-line
	/// flags.
	/// </summary>
	private void FillMtlEdgeDetection(IMtlEdgeDetectionSetting e, PageNode m)
	{
		GetRowCell<DataGridViewCheckBoxCell>(m, 8175).Value = e.DisableIntersection;
		GetRowCell<DataGridViewCheckBoxCell>(m, 8075).Value = e.DrawHiddenLinesAsVisibleLines;
		GetRowCell<DataGridViewCheckBoxCell>(m, 8097).Value = e.DrawHiddenLinesOfTargetsAsVisibleLines;
		GetRowCell<DataGridViewCheckBoxCell>(m, 7748).Value = e.MaskHiddenLinesOfTargets;
	}

	#endregion
}
