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
	/// Columns are found by name in secondaryGrid's column collection, and the name comes from the
	/// string table by key. A column renamed in the designer has to keep its table entry in step.
	/// </summary>
	private DataGridViewCell SecondaryCell(PageNode row, int nameKey)
	{
		return this.ColumnCell(row, ColumnCatalog.Find(ColumnCollectionSource.GetColumns(this.secondaryGrid), EncodedStringTable.GetString(nameKey)));
	}

	/// <summary>
	/// Fills one row from an edge-detection node. Each setting group writes its checkboxes, sets
	/// its column, styles and labels its button, then sets the button column. Every cast below
	/// needs the named column to really hold checkbox, button or text cells, or it throws
	/// InvalidCastException.
	/// </summary>
	private void FillPrimaryRow(IEdgeDetection edge, PageNode row)
	{
		// Each setting is read once and reused for every cell in its group, so all of them reflect
		// the same setting object.
		var nameSetting = ItemNameReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2176), ItemEnabledReader.Read(nameSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 3016), ItemBoolReader.Read(nameSetting));
		ColumnValueSetter.Set(this.ColumnCheckB, ConstantProvider.GetInt(62));
		DataGridViewButtonCell detailButton = (DataGridViewButtonCell)this.ColumnCell(row, this.detailButtonColumn);
		CellStyleApplier.Apply(detailButton, nameSetting);
		CellValueWriter.Write(detailButton, ButtonTextProvider.GetText(nameSetting));
		ColumnValueSetter.Set(this.detailButtonColumn, ConstantProvider.GetInt(42));
		// These cells read from the edge itself, not from the group's setting.
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2707), ItemRatingReader.Read(edge));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2741), ItemNotesReader.Read(edge));

		var ownerSetting = ItemOwnerReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2200), ItemEnabledReader.Read(ownerSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2225), ItemBoolReader.Read(ownerSetting));
		ColumnValueSetter.Set(this.ColumnCheckG, ConstantProvider.GetInt(62));
		DataGridViewButtonCell flagButton = (DataGridViewButtonCell)this.ColumnCell(row, this.flagButtonColumn);
		CellStyleApplier.Apply(flagButton, ownerSetting);
		CellValueWriter.Write(flagButton, ButtonTextProvider.GetText(ownerSetting));
		ColumnValueSetter.Set(this.flagButtonColumn, ConstantProvider.GetInt(42));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5426), ItemLinkReader.Read(edge));

		var dateSetting = ItemDateReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 3057), ItemEnabledReader.Read(dateSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2964), ItemBoolReader.Read(dateSetting));
		ColumnValueSetter.Set(this.ColumnCheckK, ConstantProvider.GetInt(62));
		DataGridViewButtonCell enableButton = (DataGridViewButtonCell)this.ColumnCell(row, this.enableButtonColumn);
		CellStyleApplier.Apply(enableButton, dateSetting);
		CellValueWriter.Write(enableButton, ButtonTextProvider.GetText(dateSetting));
		ColumnValueSetter.Set(this.enableButtonColumn, ConstantProvider.GetInt(42));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2628), ItemPriorityReader.Read(edge));

		var countSetting = ItemCountReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2940), ItemEnabledReader.Read(countSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2845), ItemBoolReader.Read(countSetting));
		ColumnValueSetter.Set(this.ColumnCheckO, ConstantProvider.GetInt(62));
		DataGridViewButtonCell reviewButton = (DataGridViewButtonCell)this.ColumnCell(row, this.reviewButtonColumn);
		CellStyleApplier.Apply(reviewButton, countSetting);
		CellValueWriter.Write(reviewButton, ButtonTextProvider.GetText(countSetting));
		ColumnValueSetter.Set(this.reviewButtonColumn, ConstantProvider.GetInt(42));

		var statusSetting = ItemStatusReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2592), ItemEnabledReader.Read(statusSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5579), ItemBoolReader.Read(statusSetting));
		ColumnValueSetter.Set(this.ColumnCheckR, ConstantProvider.GetInt(62));
		DataGridViewButtonCell exportButton = (DataGridViewButtonCell)this.ColumnCell(row, this.exportButtonColumn);
		CellStyleApplier.Apply(exportButton, statusSetting);
		CellValueWriter.Write(exportButton, ButtonTextProvider.GetText(statusSetting));
		ColumnValueSetter.Set(this.exportButtonColumn, ConstantProvider.GetInt(42));

		var pathSetting = ItemPathReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5450), ItemEnabledReader.Read(pathSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5487), ItemBoolReader.Read(pathSetting));
		ColumnValueSetter.Set(this.ColumnCheckU, ConstantProvider.GetInt(62));
		DataGridViewButtonCell archiveButton = (DataGridViewButtonCell)this.ColumnCell(row, this.archiveButtonColumn);
		CellStyleApplier.Apply(archiveButton, pathSetting);
		CellValueWriter.Write(archiveButton, ButtonTextProvider.GetText(pathSetting));
		ColumnValueSetter.Set(this.archiveButtonColumn, ConstantProvider.GetInt(42));

		var sizeSetting = ItemSizeReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5406), ItemEnabledReader.Read(sizeSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2789), ItemBoolReader.Read(sizeSetting));
		ColumnValueSetter.Set(this.ColumnCheckX, ConstantProvider.GetInt(62));
		DataGridViewButtonCell publishButton = (DataGridViewButtonCell)this.ColumnCell(row, this.publishButtonColumn);
		CellStyleApplier.Apply(publishButton, sizeSetting);
		CellValueWriter.Write(publishButton, ButtonTextProvider.GetText(sizeSetting));
		ColumnValueSetter.Set(this.publishButtonColumn, ConstantProvider.GetInt(42));

		var flagSetting = ItemFlagReader.Read(edge);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2656), ItemEnabledReader.Read(flagSetting));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 2683), ItemBoolReader.Read(flagSetting));
		ColumnValueSetter.Set(this.ColumnCheckPc, ConstantProvider.GetInt(62));
		DataGridViewButtonCell deleteButton = (DataGridViewButtonCell)this.ColumnCell(row, this.deleteButtonColumn);
		CellStyleApplier.Apply(deleteButton, flagSetting);
		CellValueWriter.Write(deleteButton, ButtonTextProvider.GetText(flagSetting));
		ColumnValueSetter.Set(this.deleteButtonColumn, ConstantProvider.GetInt(42));

		// The text cells are built with this control passed in, unlike the checkbox and button
		// cells.
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 2916), ErrorMessageBuilder.Build(this, ItemTagReader.Read(edge)));
		ColumnValueSetter.Set(this.ColumnTextZ, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 2765), ErrorMessageBuilder.Build(this, ItemTitleReader.Read(edge)));
		ColumnValueSetter.Set(this.ColumnTextPa, ConstantProvider.GetInt(3));
	}

	/// <summary>
	/// Fills the near and far halves of one row. Both halves write the same five cells in the same
	/// order, only into different columns.
	/// </summary>
	private void FillSecondaryRow(IAttenuationSetting attenuation, PageNode row)
	{
		var nearTarget = CellValueTarget.Get(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5506), StateReader.Read(nearTarget));
		// Every numeric cell is formatted with the sheet's font metrics, read fresh for each cell.
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5345), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(nearTarget)));
		ColumnValueSetter.Set(this.NameColumn2, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5532), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(nearTarget)));
		ColumnValueSetter.Set(this.FormulaColumn2, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5185), StatusLookup.Lookup(nearTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5160), SizeFormatter.Format(nearTarget));
		ColumnValueSetter.Set(this.AmountColumn, ConstantProvider.GetInt(20));

		var farTarget = CellOwnerLookup.Lookup(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5209), StateReader.Read(farTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5312), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(farTarget)));
		ColumnValueSetter.Set(this.LabelColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5149), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(farTarget)));
		ColumnValueSetter.Set(this.QuantityColumnAlt, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5232), StatusLookup.Lookup(farTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5546), SizeFormatter.Format(farTarget));
		ColumnValueSetter.Set(this.AmountColumnAlt, ConstantProvider.GetInt(20));
	}

	/// <summary>
	/// Same layout as FillSecondaryRow but with its own column keys and columns. A cell added to
	/// one should be mirrored in the other.
	/// </summary>
	private void FillTertiaryRow(IAttenuationSetting attenuation, PageNode row)
	{
		var nearTarget = CellValueTarget.Get(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5373), StateReader.Read(nearTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5941), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(nearTarget)));
		ColumnValueSetter.Set(this.NameColumnB, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 6036), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(nearTarget)));
		ColumnValueSetter.Set(this.QuantityColumnB, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 6014), StatusLookup.Lookup(nearTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 6130), SizeFormatter.Format(nearTarget));
		ColumnValueSetter.Set(this.AmountColumnB, ConstantProvider.GetInt(20));

		var farTarget = CellOwnerLookup.Lookup(attenuation);
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 5298), StateReader.Read(farTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5971), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)ValidatorResolver.Resolve(farTarget)));
		ColumnValueSetter.Set(this.CodeColumn, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5904), FloatConverter.Convert(FontMetricsReader.Read(this.sheet), (float)HeightRounder.Round(farTarget)));
		ColumnValueSetter.Set(this.NameColumn3, ConstantProvider.GetInt(3));
		CellValueWriter.Write((DataGridViewCheckBoxCell)this.SecondaryCell(row, 6091), StatusLookup.Lookup(farTarget));
		CellValueWriter.Write((DataGridViewTextBoxCell)this.SecondaryCell(row, 5265), SizeFormatter.Format(farTarget));
		ColumnValueSetter.Set(this.AmountColumnC, ConstantProvider.GetInt(20));
	}

	/// <summary>
	/// Rebuilds a row for each node of the root's list that the name box lists, then writes the count
	/// into PositionLabel.
	/// </summary>
	private void LoadRows()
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
				ColumnValueSetter.Set(this.commentTextColumn, ConstantProvider.GetInt(7));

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
				FillLookupRow(SummarySourceReader.Read(basicSetting), row);

				IMtlAdvancedSetting advancedSetting = RowHandleReader.Read(node);
				FillGradationOffset(FooterKeyReader.Read(advancedSetting), row);
				FillCheckCell(AltKeyReader.Read(advancedSetting), row);
				FillActionCells(AltSourceReader.Read(advancedSetting), row);
				FillPriceRows(HeaderKeyReader.Read(advancedSetting), row);
				FillStatusCell(HeaderSourceReader.Read(advancedSetting), row);
				FillTotalRow(GroupKeyReader.Read(advancedSetting), row);
				FillDetailRow(GroupSourceReader.Read(advancedSetting), row);

				ILineFuncSetting lineFuncSetting = RecordKeyReader.Read(node);
				FillValueRow(RecordKeyResolver.Resolve(lineFuncSetting), row);
				FillOptionRow(FlagKeyReader.Read(lineFuncSetting), row);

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
		ColumnHeaderWriter2.Write(this.PositionLabel, KeyLookup.Lookup(ResourceLookup.GetText(EncodedStringTable.GetString(6064)), IntToStringConverter.Convert(ref this.rowCounter)));
	}

	/// <summary>
	/// Builds secondaryGrid's line tree from the line manager's root: a row per line filled from its
	/// own settings, under it a row per line set filled from the set's settings, and under that a
	/// row per object and material.
	/// Each row keeps its node and, in ascendingColumn, its position in the scene's order. Open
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
			CellValueWriter.Write(this.ColumnCell(row, this.ascendingColumn), rowNumber++);
			return row;
		}
		foreach (INode line in RecordSource.GetNodes(GridSourceProvider.kxq(GridOwnerProvider.GetOwner(this))).Where(IsListed))
		{
			PageNode lineRow = AddRow(RowSourceReader.Read(this.secondaryGrid), line);
			// Column group D1, the line's own settings, in the cells and column kinds that
			// ApplyCellChange reads: the size type's value member, checks, whole numbers and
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
				RenderCheckCells(settings.LinesetID, linesetRow);
				RenderValueCells(cac.ljb(settings), linesetRow);
				RenderActionCells(SettingsResolver.Resolve(settings), linesetRow);
				FillSecondaryRow(CellOwnerResolver.Resolve(settings), linesetRow);
				RenderOrderCells(BindingUnwrapper.Unwrap(settings), linesetRow);
				FillPrimaryRow(ParamBlockReader.Read(settings), linesetRow);
				FillTertiaryRow(CellLookup.Lookup(settings), linesetRow);
				CellValueWriter.Write(this.ColumnCell(linesetRow, this.codeColumn), ValueFormatter.Format(ValueWrapperReader.Read(settings)));
				CellStyleApplier.Apply(this.ColumnCell(linesetRow, this.colName), IconLookup.Lookup(ValueUnwrapper.Unwrap(ValueWrapperReader.Read(settings)), -1, -1));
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
		ColumnValueSetter.Set(this.ascendingColumn, ConstantProvider.GetInt(7));
	}
}
