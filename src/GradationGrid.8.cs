using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// Cells are resolved by column index, so the column must belong to the same grid that owns the
	/// row.
	/// </summary>
	private DataGridViewCell ColumnCell(PageNode row, DataGridViewColumn column)
	{
		return RowCellLocator.Locate(RowItemLookup.Lookup(row), ColumnHandleProvider.GetIndex(column));
	}

	/// <summary>
	/// Columns are found by name in lineGrid's column collection, and the name comes from the
	/// string table by key. A column renamed in the designer has to keep its table entry in step.
	/// </summary>
	private DataGridViewCell LineGridCell(PageNode row, int nameKey)
	{
		return this.ColumnCell(row, ColumnCatalog.Find(ColumnCollectionSource.GetColumns(this.lineGrid), EncodedStringTable.GetString(nameKey)));
	}

	/// <summary>
	/// Fills one row from an edge-detection node. Each setting group writes its checkboxes, sets
	/// its column, styles and labels its button, then sets the button column. Every cast below
	/// needs the named column to really hold checkbox, button or text cells, or it throws
	/// InvalidCastException.
	/// </summary>
	private void FillHiddenLineEdgeDetection(IEdgeDetection edge, PageNode row)
	{
		// Each setting is read once and reused for every cell in its group, so all of them reflect
		// the same setting object.
		var outline = ItemNameReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2176), ItemEnabledReader.Read(outline));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 3016), ItemBoolReader.Read(outline));
		ColumnValueSetter.Set(this.hiddenOutlineIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell outlineButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenOutlineBrushColumn);
		CellStyleApplier.Apply(outlineButton, outline);
		CellValueWriter.Write(outlineButton, ButtonTextProvider.GetText(outline));
		ColumnValueSetter.Set(this.hiddenOutlineBrushColumn, ConstantProvider.GetInt(42));
		// These cells read from the edge itself, not from the group's setting.
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2707), ItemRatingReader.Read(edge));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2741), ItemNotesReader.Read(edge));

		var objectSetting = ItemOwnerReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2200), ItemEnabledReader.Read(objectSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2225), ItemBoolReader.Read(objectSetting));
		ColumnValueSetter.Set(this.hiddenObjectIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell objectButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenObjectBrushColumn);
		CellStyleApplier.Apply(objectButton, objectSetting);
		CellValueWriter.Write(objectButton, ButtonTextProvider.GetText(objectSetting));
		ColumnValueSetter.Set(this.hiddenObjectBrushColumn, ConstantProvider.GetInt(42));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5426), ItemLinkReader.Read(edge));

		var intersection = ItemDateReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 3057), ItemEnabledReader.Read(intersection));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2964), ItemBoolReader.Read(intersection));
		ColumnValueSetter.Set(this.hiddenIntersectionIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell intersectionButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenIntersectionBrushColumn);
		CellStyleApplier.Apply(intersectionButton, intersection);
		CellValueWriter.Write(intersectionButton, ButtonTextProvider.GetText(intersection));
		ColumnValueSetter.Set(this.hiddenIntersectionBrushColumn, ConstantProvider.GetInt(42));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2628), ItemPriorityReader.Read(edge));

		var smoothingGroupBoundary = ItemCountReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2940), ItemEnabledReader.Read(smoothingGroupBoundary));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2845), ItemBoolReader.Read(smoothingGroupBoundary));
		ColumnValueSetter.Set(this.hiddenSmoothingGroupBoundaryIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell smoothingGroupBoundaryButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenSmoothingGroupBoundaryBrushColumn);
		CellStyleApplier.Apply(smoothingGroupBoundaryButton, smoothingGroupBoundary);
		CellValueWriter.Write(smoothingGroupBoundaryButton, ButtonTextProvider.GetText(smoothingGroupBoundary));
		ColumnValueSetter.Set(this.hiddenSmoothingGroupBoundaryBrushColumn, ConstantProvider.GetInt(42));

		var mtlIdBoundary = ItemStatusReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2592), ItemEnabledReader.Read(mtlIdBoundary));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5579), ItemBoolReader.Read(mtlIdBoundary));
		ColumnValueSetter.Set(this.hiddenMtlIdBoundaryIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell mtlIdBoundaryButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenMtlIdBoundaryBrushColumn);
		CellStyleApplier.Apply(mtlIdBoundaryButton, mtlIdBoundary);
		CellValueWriter.Write(mtlIdBoundaryButton, ButtonTextProvider.GetText(mtlIdBoundary));
		ColumnValueSetter.Set(this.hiddenMtlIdBoundaryBrushColumn, ConstantProvider.GetInt(42));

		var selectedEdge = ItemPathReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5450), ItemEnabledReader.Read(selectedEdge));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5487), ItemBoolReader.Read(selectedEdge));
		ColumnValueSetter.Set(this.hiddenSelectedEdgeIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell selectedEdgeButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenSelectedEdgeBrushColumn);
		CellStyleApplier.Apply(selectedEdgeButton, selectedEdge);
		CellValueWriter.Write(selectedEdgeButton, ButtonTextProvider.GetText(selectedEdge));
		ColumnValueSetter.Set(this.hiddenSelectedEdgeBrushColumn, ConstantProvider.GetInt(42));

		var normalAngle = ItemSizeReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5406), ItemEnabledReader.Read(normalAngle));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2789), ItemBoolReader.Read(normalAngle));
		ColumnValueSetter.Set(this.hiddenNormalAngleIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell normalAngleButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenNormalAngleBrushColumn);
		CellStyleApplier.Apply(normalAngleButton, normalAngle);
		CellValueWriter.Write(normalAngleButton, ButtonTextProvider.GetText(normalAngle));
		ColumnValueSetter.Set(this.hiddenNormalAngleBrushColumn, ConstantProvider.GetInt(42));

		var wireframe = ItemFlagReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2656), ItemEnabledReader.Read(wireframe));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 2683), ItemBoolReader.Read(wireframe));
		ColumnValueSetter.Set(this.hiddenWireframeIndividualColumn, ConstantProvider.GetInt(62));
		DataGridViewButtonCell wireframeButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenWireframeBrushColumn);
		CellStyleApplier.Apply(wireframeButton, wireframe);
		CellValueWriter.Write(wireframeButton, ButtonTextProvider.GetText(wireframe));
		ColumnValueSetter.Set(this.hiddenWireframeBrushColumn, ConstantProvider.GetInt(42));

		// The text cells are built with this control passed in, unlike the checkbox and button
		// cells.
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 2916), ErrorMessageBuilder.Build(this, ItemTagReader.Read(edge)));
		ColumnValueSetter.Set(this.hiddenEdgeMaxColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 2765), ErrorMessageBuilder.Build(this, ItemTitleReader.Read(edge)));
		ColumnValueSetter.Set(this.hiddenEdgeMinColumn, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Fills the near and far halves of one row. Both halves write the same five cells in the same
	/// order, only into different columns.
	/// </summary>
	private void FillVisibleLineAttenuation(IAttenuationSetting attenuation, PageNode row)
	{
		var sizeReduction = CellValueTarget.Get(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5506), StateReader.Read(sizeReduction));
		// Every numeric cell is formatted with the sheet's font metrics, read fresh for each cell.
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5345), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(sizeReduction)));
		ColumnValueSetter.Set(this.NameColumn2, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5532), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(sizeReduction)));
		ColumnValueSetter.Set(this.FormulaColumn2, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5185), StatusLookup.Lookup(sizeReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5160), SizeFormatter.Format(sizeReduction));
		ColumnValueSetter.Set(this.AmountColumn, ConstantProvider.GetInt(20));

		var alphaReduction = CellOwnerLookup.Lookup(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5209), StateReader.Read(alphaReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5312), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(alphaReduction)));
		ColumnValueSetter.Set(this.visibleAlphaReductionStartColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5149), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(alphaReduction)));
		ColumnValueSetter.Set(this.visibleAlphaReductionEndColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5232), StatusLookup.Lookup(alphaReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5546), SizeFormatter.Format(alphaReduction));
		ColumnValueSetter.Set(this.visibleAlphaReductionObjectColumn, ConstantProvider.GetInt(20));
	}

	/// <summary>
	/// Same layout as FillVisibleLineAttenuation but with its own column keys and columns. A cell added to
	/// one should be mirrored in the other.
	/// </summary>
	private void FillHiddenLineAttenuation(IAttenuationSetting attenuation, PageNode row)
	{
		var sizeReduction = CellValueTarget.Get(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5373), StateReader.Read(sizeReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5941), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(sizeReduction)));
		ColumnValueSetter.Set(this.hiddenSizeReductionStartColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 6036), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(sizeReduction)));
		ColumnValueSetter.Set(this.hiddenSizeReductionEndColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 6014), StatusLookup.Lookup(sizeReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 6130), SizeFormatter.Format(sizeReduction));
		ColumnValueSetter.Set(this.hiddenSizeReductionObjectColumn, ConstantProvider.GetInt(20));

		var alphaReduction = CellOwnerLookup.Lookup(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 5298), StateReader.Read(alphaReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5971), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(alphaReduction)));
		ColumnValueSetter.Set(this.hiddenAlphaReductionStartColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5904), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(alphaReduction)));
		ColumnValueSetter.Set(this.hiddenAlphaReductionEndColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.LineGridCell(row, 6091), StatusLookup.Lookup(alphaReduction));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.LineGridCell(row, 5265), SizeFormatter.Format(alphaReduction));
		ColumnValueSetter.Set(this.hiddenAlphaReductionObjectColumn, ConstantProvider.GetInt(20));
	}

	/// <summary>
	/// Rebuilds a row for each node of the root's list that the name box lists, then writes the count
	/// into materialCountLabel.
	/// </summary>
	private void LoadMaterialRows()
	{
		DataLoader.Load();
		IRootNode root = RowSetFactory.Create(ControlHost.GetHost(this));
		// The counter is reset before the loop so that a reload does not add to the previous
		// count.
		this.rowCounter = ConstantProvider.GetInt(5);
		int rowNumber = ConstantProvider.GetInt(0);
		// List<T>.Enumerator is a struct and is passed by ref. A copy would not advance and would
		// not be the instance disposed in the finally block.
		List<INode>.Enumerator nodes = NodeListUtil.GetEnumerator(RecordSource.GetNodes(root));
		try
		{
			while (EnumeratorMover.MoveNext(ref nodes))
			{
				// Every node in the list must be an IMtlNode. Any other type throws and aborts the
				// load partway, leaving earlier rows filled.
				IMtlNode node = (IMtlNode)EnumeratorCurrent4.GetCurrent(ref nodes);
				if (!IsListed(node))
				{
					continue;
				}
				this.rowCounter += ConstantProvider.GetInt(0);
				// The row is found by the node's index among gridView's existing rows, so the rows
				// must already exist before this runs.
				PageNode row = RowSelector.Select(RowSourceReader.Read(this.gridView), RowIndexLookup.Lookup(node));
				row.Image = this.thumbnailList.Images[node.NType - ConstantProvider.GetInt(7)];
				SelectionSetter.Set(row, ConstantProvider.GetInt(5));
				// The node is stored on the row so later handlers can map the row back to its
				// node.
				ColumnValueSetter.Set(row, node);

				DataGridViewCell numberCell = CellFinder.Find(RowItemLookup.Lookup(row), EncodedStringTable.GetString(6060));
				// The row gets the value from before the increment.
				int number = rowNumber;
				rowNumber = number + ConstantProvider.GetInt(0);
				CellValueWriter.Write(numberCell, number);
				ColumnValueSetter.Set(this.materialOrderColumn, ConstantProvider.GetInt(7));

				var slot = ColumnSlotProvider.Get(row);
				// AccentColor must be set on the slot before the next line, which reads
				// slot.AccentColor back.
				slot.AccentColor = PositionCalculator.Calculate(FontLookup.Lookup(this.sheet), ColorLookupService.Lookup(this, ValueUnwrapper.Unwrap(ItemHandleReader.Read(node))));
				CellBindingWriter.Write(ViewModelReader.Read(slot), ContrastingTextColor(slot.AccentColor, ConstantProvider.GetInt(5) != 0));

				// Each setting group fills its own columns, in the order of the basic, advanced and
				// line-function interfaces.
				IMtlBasicSetting basicSetting = RowIndexReader.Read(node);
				FillHighlight(LabelKeyReader.Read(basicSetting), row);
				FillZoneList(TitleKeyReader.GetZoneList(basicSetting), row);
				FillBump(TitleSourceReader.Read(basicSetting), row);
				FillReflection(DetailKeyReader.Read(basicSetting), row);
				FillStrokeAnm(DetailSourceReader.Read(basicSetting), row);
				FillOther(SummaryKeyReader.Read(basicSetting), row);
				FillNitrousViewport(SummarySourceReader.Read(basicSetting), row);

				IMtlAdvancedSetting advancedSetting = RowHandleReader.Read(node);
				FillGradationOffset(FooterKeyReader.Read(advancedSetting), row);
				FillHighlightDesign(AltKeyReader.Read(advancedSetting), row);
				FillShadowBlend(AltSourceReader.Read(advancedSetting), row);
				FillLightColor(HeaderKeyReader.Read(advancedSetting), row);
				FillLightInfluence(HeaderSourceReader.Read(advancedSetting), row);
				FillTransparentMtl(GroupKeyReader.Read(advancedSetting), row);
				FillZoneAntialiasing(GroupSourceReader.Read(advancedSetting), row);

				ILineFuncSetting lineFuncSetting = RecordKeyReader.Read(node);
				FillReplaceLineColor(RecordKeyResolver.Resolve(lineFuncSetting), row);
				FillMtlEdgeDetection(FlagKeyReader.Read(lineFuncSetting), row);

				// Label text and status icon both come from the node's handle, read separately for
				// each cell.
				CellValueWriter.Write(this.ColumnCell(row, this.labelTextColumn), ValueFormatter.Format(ItemHandleReader.Read(node)));
				CellStyleApplier.Apply(this.ColumnCell(row, this.colStatus), IconLookup.Lookup(ValueUnwrapper.Unwrap(ItemHandleReader.Read(node)), -1, -1));
			}
		}
		finally
		{
			// Runs even when a cast or binder throws partway through the list.
			nodes.Dispose();
		}
		// The zones of the current page are written into the zone slots of all rows at once.
		ShowPage(ScrollOffset);
		// Written after the loop, so the label shows the final counter even if rows were skipped
		// by the lookup. The counter is passed by ref to the converter.
		ColumnHeaderWriter2.Write(this.materialCountLabel, KeyLookup.Lookup(ResourceLookup.GetText(EncodedStringTable.GetString(6064)), IntToStringConverter.Convert(ref this.rowCounter)));
	}

	/// <summary>
	/// Builds lineGrid's line tree from the line manager's root: a row per line filled from its
	/// own settings, under it a row per line set filled from the set's settings, and under that a
	/// row per object and material.
	/// Each row keeps its node and, in lineOrderColumn, its position in the scene's order. Open
	/// lines are expanded once their rows are in place; RebuildGrid then opens the open line sets.
	/// </summary>
	private void LoadLineRows()
	{
		int rowNumber = ConstantProvider.GetInt(0);
		PageNode AddRow(PageRenderer rows, INode node)
		{
			PageNode row = RowSelector.Select(rows, NameResolver.GetName(node));
			row.Image = this.thumbnailList.Images[node.NType - ConstantProvider.GetInt(7)];
			ColumnValueSetter.Set(row, node);
			CellValueWriter.Write(this.ColumnCell(row, this.lineOrderColumn), rowNumber++);
			return row;
		}
		foreach (INode line in RecordSource.GetNodes(GridSourceProvider.kxq(GridOwnerProvider.GetOwner(this))).Where(IsListed))
		{
			PageNode lineRow = AddRow(RowSourceReader.Read(this.lineGrid), line);
			// Column group D1, the line's own settings, in the cells and column kinds that
			// ApplyLineBasicSettingEdit reads: the size type's value member, checks, whole numbers and
			// formatted numbers.
			ILineSetting basic = ((ILineNode)line).Line.BasicSetting;
			CellValueWriter.Write(this.ColumnCell(lineRow, this.lineSizeColumn), StringBuilderText.ToText(DataRowReader.GetItem(DataRowViewReader.GetRow(SourceIndexer.GetAt(ComboColumnSource.GetSource(this.lineSizeColumn), (int)basic.LineSize) as DataRowView), ConstantProvider.GetInt(0))));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.animationOnColumn), basic.AnimationOn);
			CellValueWriter.Write(this.ColumnCell(lineRow, this.intervalColumn), basic.Interval);
			ColumnValueSetter.Set(this.intervalColumn, ConstantProvider.GetInt(7));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.applyInMotionOnlyColumn), basic.ApplyInMotionOnly);
			CellValueWriter.Write(this.ColumnCell(lineRow, this.outputRenderElementsColumn), basic.OutputRenderElements);
			CellValueWriter.Write(this.ColumnCell(lineRow, this.overSamplingColumn), basic.OverSampling);
			ColumnValueSetter.Set(this.overSamplingColumn, ConstantProvider.GetInt(7));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.antialiasingColumn), ErrorMessageBuilder.Build(this, basic.Antialiasing));
			ColumnValueSetter.Set(this.antialiasingColumn, ConstantProvider.GetInt(3));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.offscreenDistanceColumn), ErrorMessageBuilder.Build(this, basic.OffscreenDistance));
			ColumnValueSetter.Set(this.offscreenDistanceColumn, ConstantProvider.GetInt(3));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.randomSeedColumn), basic.RandomSeed);
			ColumnValueSetter.Set(this.randomSeedColumn, ConstantProvider.GetInt(7));
			CellValueWriter.Write(this.ColumnCell(lineRow, this.multithreadColumn), basic.Multithread);
			foreach (ILinesetNode lineset in RecordSource.GetNodes(line).Where(IsListed))
			{
				PageNode linesetRow = AddRow(NodeChildrenReader.GetChildren(lineRow), lineset);
				ILinesetSettings settings = BindingResolver.Resolve(lineset);
				// Column groups D2 to D8 in order: ID, visible brush, visible edges, visible
				// attenuation, hidden brush, hidden edges, hidden attenuation.
				FillLinesetId(settings.LinesetID, linesetRow);
				FillVisibleLineBrush(cac.ljb(settings), linesetRow);
				FillVisibleLineEdgeDetection(SettingsResolver.Resolve(settings), linesetRow);
				FillVisibleLineAttenuation(CellOwnerResolver.Resolve(settings), linesetRow);
				FillHiddenLineBrush(BindingUnwrapper.Unwrap(settings), linesetRow);
				FillHiddenLineEdgeDetection(ParamBlockReader.Read(settings), linesetRow);
				FillHiddenLineAttenuation(CellLookup.Lookup(settings), linesetRow);
				CellValueWriter.Write(this.ColumnCell(linesetRow, this.linesetCommentColumn), ValueFormatter.Format(ValueWrapperReader.Read(settings)));
				CellStyleApplier.Apply(this.ColumnCell(linesetRow, this.linesetLabelColorColumn), IconLookup.Lookup(ValueUnwrapper.Unwrap(ValueWrapperReader.Read(settings)), -1, -1));
				foreach (INode child in RecordSource.GetNodes(lineset).Where(IsListed))
				{
					AddRow(NodeChildrenReader.GetChildren(linesetRow), child);
				}
			}
			if (NodeSelectionChecker.IsSelected(line))
			{
				RowExpander.Expand(lineRow);
			}
		}
		ColumnValueSetter.Set(this.lineOrderColumn, ConstantProvider.GetInt(7));
	}
}
