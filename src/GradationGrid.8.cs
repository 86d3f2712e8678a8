using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class GradationGrid : UserControl
{
	/// <summary>
	/// Cells are resolved by column index, so the column must belong to the same grid that owns the
	/// row.
	/// </summary>
	private DataGridViewCell ColumnCell(PageNode row, DataGridViewColumn column)
	{
		return row.Cells[column.Index];
	}

	/// <summary>
	/// Columns are found by name in lineGrid's column collection, and the name comes from the
	/// string table by key. A column renamed in the designer has to keep its table entry in step.
	/// </summary>
	private DataGridViewCell LineGridCell(PageNode row, int nameKey)
	{
		return this.ColumnCell(row, this.lineGrid.Columns[EncodedStringTable.GetString(nameKey)]);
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
		var outline = edge.Outline;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2176)).Value = outline.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 3016)).Value = outline.Individual;
		this.hiddenOutlineIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell outlineButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenOutlineBrushColumn);
		outlineButton.Tag = outline;
		outlineButton.Value = outline.GetBrushName();
		this.hiddenOutlineBrushColumn.Tag = ConstantProvider.GetInt(42);
		// These cells read from the edge itself, not from the group's setting.
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2707)).Value = edge.OutlineOpenEdge;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2741)).Value = edge.OutlineGroup;

		var objectSetting = edge.Object;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2200)).Value = objectSetting.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2225)).Value = objectSetting.Individual;
		this.hiddenObjectIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell objectButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenObjectBrushColumn);
		objectButton.Tag = objectSetting;
		objectButton.Value = objectSetting.GetBrushName();
		this.hiddenObjectBrushColumn.Tag = ConstantProvider.GetInt(42);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5426)).Value = edge.ObjectOpenEdge;

		var intersection = edge.Intersection;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 3057)).Value = intersection.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2964)).Value = intersection.Individual;
		this.hiddenIntersectionIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell intersectionButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenIntersectionBrushColumn);
		intersectionButton.Tag = intersection;
		intersectionButton.Value = intersection.GetBrushName();
		this.hiddenIntersectionBrushColumn.Tag = ConstantProvider.GetInt(42);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2628)).Value = edge.EdgeSelfIsect;

		var smoothingGroupBoundary = edge.SmoothingGroupBoundary;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2940)).Value = smoothingGroupBoundary.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2845)).Value = smoothingGroupBoundary.Individual;
		this.hiddenSmoothingGroupBoundaryIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell smoothingGroupBoundaryButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenSmoothingGroupBoundaryBrushColumn);
		smoothingGroupBoundaryButton.Tag = smoothingGroupBoundary;
		smoothingGroupBoundaryButton.Value = smoothingGroupBoundary.GetBrushName();
		this.hiddenSmoothingGroupBoundaryBrushColumn.Tag = ConstantProvider.GetInt(42);

		var mtlIdBoundary = edge.MtlIDBoundary;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2592)).Value = mtlIdBoundary.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5579)).Value = mtlIdBoundary.Individual;
		this.hiddenMtlIdBoundaryIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell mtlIdBoundaryButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenMtlIdBoundaryBrushColumn);
		mtlIdBoundaryButton.Tag = mtlIdBoundary;
		mtlIdBoundaryButton.Value = mtlIdBoundary.GetBrushName();
		this.hiddenMtlIdBoundaryBrushColumn.Tag = ConstantProvider.GetInt(42);

		var selectedEdge = edge.SelectedEdge;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5450)).Value = selectedEdge.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5487)).Value = selectedEdge.Individual;
		this.hiddenSelectedEdgeIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell selectedEdgeButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenSelectedEdgeBrushColumn);
		selectedEdgeButton.Tag = selectedEdge;
		selectedEdgeButton.Value = selectedEdge.GetBrushName();
		this.hiddenSelectedEdgeBrushColumn.Tag = ConstantProvider.GetInt(42);

		var normalAngle = edge.NormalAngle;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5406)).Value = normalAngle.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2789)).Value = normalAngle.Individual;
		this.hiddenNormalAngleIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell normalAngleButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenNormalAngleBrushColumn);
		normalAngleButton.Tag = normalAngle;
		normalAngleButton.Value = normalAngle.GetBrushName();
		this.hiddenNormalAngleBrushColumn.Tag = ConstantProvider.GetInt(42);

		var wireframe = edge.Wireframe;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2656)).Value = wireframe.On;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 2683)).Value = wireframe.Individual;
		this.hiddenWireframeIndividualColumn.Tag = ConstantProvider.GetInt(62);
		DataGridViewButtonCell wireframeButton = (DataGridViewButtonCell)this.ColumnCell(row, this.hiddenWireframeBrushColumn);
		wireframeButton.Tag = wireframe;
		wireframeButton.Value = wireframe.GetBrushName();
		this.hiddenWireframeBrushColumn.Tag = ConstantProvider.GetInt(42);

		// The text cells get their numbers as text through FormatDouble.
		((DataGridViewTextBoxCell)this.LineGridCell(row, 2916)).Value = FormatDouble(edge.Max);
		this.hiddenEdgeMaxColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewTextBoxCell)this.LineGridCell(row, 2765)).Value = FormatDouble(edge.Min);
		this.hiddenEdgeMinColumn.Tag = ConstantProvider.GetInt(3);
	}

	/// <summary>
	/// Fills the size reduction and alpha reduction cells of one row. Both write the same five
	/// cells in the same order, only into different columns.
	/// </summary>
	private void FillVisibleLineAttenuation(IAttenuationSetting attenuation, PageNode row)
	{
		var sizeReduction = attenuation.SizeReduction;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5506)).Value = sizeReduction.On;
		// Every distance cell is formatted through the sheet's UnitConverter, read fresh for each
		// cell.
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5345)).Value = this.sheet.UnitConverter.FormatValue((float)sizeReduction.Start);
		this.NameColumn2.Tag = ConstantProvider.GetInt(3);
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5532)).Value = this.sheet.UnitConverter.FormatValue((float)sizeReduction.End);
		this.FormulaColumn2.Tag = ConstantProvider.GetInt(3);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5185)).Value = sizeReduction.RenderObject;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5160)).Value = sizeReduction.Object;
		this.AmountColumn.Tag = ConstantProvider.GetInt(20);

		var alphaReduction = attenuation.AlphaReduction;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5209)).Value = alphaReduction.On;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5312)).Value = this.sheet.UnitConverter.FormatValue((float)alphaReduction.Start);
		this.visibleAlphaReductionStartColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5149)).Value = this.sheet.UnitConverter.FormatValue((float)alphaReduction.End);
		this.visibleAlphaReductionEndColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5232)).Value = alphaReduction.RenderObject;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5546)).Value = alphaReduction.Object;
		this.visibleAlphaReductionObjectColumn.Tag = ConstantProvider.GetInt(20);
	}

	/// <summary>
	/// Same layout as FillVisibleLineAttenuation but with its own column keys and columns. A cell added to
	/// one should be mirrored in the other.
	/// </summary>
	private void FillHiddenLineAttenuation(IAttenuationSetting attenuation, PageNode row)
	{
		var sizeReduction = attenuation.SizeReduction;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5373)).Value = sizeReduction.On;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5941)).Value = this.sheet.UnitConverter.FormatValue((float)sizeReduction.Start);
		this.hiddenSizeReductionStartColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewTextBoxCell)this.LineGridCell(row, 6036)).Value = this.sheet.UnitConverter.FormatValue((float)sizeReduction.End);
		this.hiddenSizeReductionEndColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 6014)).Value = sizeReduction.RenderObject;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 6130)).Value = sizeReduction.Object;
		this.hiddenSizeReductionObjectColumn.Tag = ConstantProvider.GetInt(20);

		var alphaReduction = attenuation.AlphaReduction;
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 5298)).Value = alphaReduction.On;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5971)).Value = this.sheet.UnitConverter.FormatValue((float)alphaReduction.Start);
		this.hiddenAlphaReductionStartColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5904)).Value = this.sheet.UnitConverter.FormatValue((float)alphaReduction.End);
		this.hiddenAlphaReductionEndColumn.Tag = ConstantProvider.GetInt(3);
		((DataGridViewCheckBoxCell)this.LineGridCell(row, 6091)).Value = alphaReduction.RenderObject;
		((DataGridViewTextBoxCell)this.LineGridCell(row, 5265)).Value = alphaReduction.Object;
		this.hiddenAlphaReductionObjectColumn.Tag = ConstantProvider.GetInt(20);
	}

	/// <summary>
	/// Rebuilds a row for each node of the root's list that the name box lists, then writes the count
	/// into materialCountLabel.
	/// </summary>
	private void LoadMaterialRows()
	{
		Application.DoEvents();
		IRootNode root = GetMtlManager().MtlRoot;
		// The counter is reset before the loop so that a reload does not add to the previous
		// count.
		this.rowCounter = ConstantProvider.GetInt(5);
		int rowNumber = ConstantProvider.GetInt(0);
		// List<T>.Enumerator is a struct and is passed by ref. A copy would not advance and would
		// not be the instance disposed in the finally block.
		List<INode>.Enumerator nodes = root.Children.GetEnumerator();
		try
		{
			while (nodes.MoveNext())
			{
				// Every node in the list must be an IMtlNode. Any other type throws and aborts the
				// load partway, leaving earlier rows filled.
				IMtlNode node = (IMtlNode)nodes.Current;
				if (!IsListed(node))
				{
					continue;
				}
				this.rowCounter += ConstantProvider.GetInt(0);
				// A new row is added to gridView for each listed node.
				PageNode row = this.gridView.GetNodes().CreateNode(node.Name);
				row.Image = this.thumbnailList.Images[node.NType - ConstantProvider.GetInt(7)];
				row.DividerHeight = ConstantProvider.GetInt(5);
				// The node is stored on the row so later handlers can map the row back to its
				// node.
				row.Tag = node;

				DataGridViewCell numberCell = row.Cells[EncodedStringTable.GetString(6060)];
				// The row gets the value from before the increment.
				int number = rowNumber;
				rowNumber = number + ConstantProvider.GetInt(0);
				numberCell.Value = number;
				this.materialOrderColumn.Tag = ConstantProvider.GetInt(7);

				var slot = row.GetCell();
				// AccentColor must be set on the slot before the next line, which reads
				// slot.AccentColor back.
				slot.AccentColor = this.sheet.GammaConverter.Convert(ToDisplayColor(node.UserDef.Label));
				slot.Style.ForeColor = ContrastingTextColor(slot.AccentColor, ConstantProvider.GetInt(5) != 0);

				// Each setting group fills its own columns, in the order of the basic, advanced and
				// line-function interfaces.
				IMtlBasicSetting basicSetting = node.MtlBasic;
				FillHighlight(basicSetting.Highlight, row);
				FillZoneList(basicSetting.ZoneList, row);
				FillBump(basicSetting.Bump, row);
				FillReflection(basicSetting.Reflection, row);
				FillStrokeAnm(basicSetting.StrokeAnm, row);
				FillOther(basicSetting.Other, row);
				FillNitrousViewport(basicSetting.NitrousViewport, row);

				IMtlAdvancedSetting advancedSetting = node.Advanced;
				FillGradationOffset(advancedSetting.GradationOffset, row);
				FillHighlightDesign(advancedSetting.HighlightDesign, row);
				FillShadowBlend(advancedSetting.ShadowBlend, row);
				FillLightColor(advancedSetting.LightColor, row);
				FillLightInfluence(advancedSetting.LightInfluence, row);
				FillTransparentMtl(advancedSetting.TransparentMtl, row);
				FillZoneAntialiasing(advancedSetting.ZoneAntialiasing, row);

				ILineFuncSetting lineFuncSetting = node.LineFunc;
				FillReplaceLineColor(lineFuncSetting.ReplaceLineColor, row);
				FillMtlEdgeDetection(lineFuncSetting.MtlEdgeDetection, row);

				// The comment and the label colour both come from the node's UserDef, read separately
				// for each cell.
				this.ColumnCell(row, this.labelTextColumn).Value = node.UserDef.Comment;
				this.ColumnCell(row, this.colStatus).Tag = new ColorMarker(node.UserDef.Label, -1, -1);
			}
		}
		finally
		{
			// Runs even when a cast or binder throws partway through the list.
			nodes.Dispose();
		}
		// The zones of the current page are written into the zone slots of all rows at once.
		ShowPage(ScrollOffset);
		// Written after the loop, so the label shows the final counter; nodes left out by
		// IsListed are not counted.
		this.materialCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(6064)), this.rowCounter.ToString());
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
			PageNode row = rows.CreateNode(node.Name);
			row.Image = this.thumbnailList.Images[node.NType - ConstantProvider.GetInt(7)];
			row.Tag = node;
			this.ColumnCell(row, this.lineOrderColumn).Value = rowNumber++;
			return row;
		}
		foreach (INode line in GetLineManager().LineRoot.Children.Where(IsListed))
		{
			PageNode lineRow = AddRow(this.lineGrid.GetNodes(), line);
			// Column group D1, the line's own settings, in the cells and column kinds that
			// ApplyLineBasicSettingEdit reads: the size type's value member, checks, whole numbers and
			// formatted numbers.
			ILineSetting basic = ((ILineNode)line).Line.BasicSetting;
			this.ColumnCell(lineRow, this.lineSizeColumn).Value = (((IListSource)this.lineSizeColumn.DataSource).GetList()[(int)basic.LineSize] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();
			this.ColumnCell(lineRow, this.animationOnColumn).Value = basic.AnimationOn;
			this.ColumnCell(lineRow, this.intervalColumn).Value = basic.Interval;
			this.intervalColumn.Tag = ConstantProvider.GetInt(7);
			this.ColumnCell(lineRow, this.applyInMotionOnlyColumn).Value = basic.ApplyInMotionOnly;
			this.ColumnCell(lineRow, this.outputRenderElementsColumn).Value = basic.OutputRenderElements;
			this.ColumnCell(lineRow, this.overSamplingColumn).Value = basic.OverSampling;
			this.overSamplingColumn.Tag = ConstantProvider.GetInt(7);
			this.ColumnCell(lineRow, this.antialiasingColumn).Value = FormatDouble(basic.Antialiasing);
			this.antialiasingColumn.Tag = ConstantProvider.GetInt(3);
			this.ColumnCell(lineRow, this.offscreenDistanceColumn).Value = FormatDouble(basic.OffscreenDistance);
			this.offscreenDistanceColumn.Tag = ConstantProvider.GetInt(3);
			this.ColumnCell(lineRow, this.randomSeedColumn).Value = basic.RandomSeed;
			this.randomSeedColumn.Tag = ConstantProvider.GetInt(7);
			this.ColumnCell(lineRow, this.multithreadColumn).Value = basic.Multithread;
			foreach (ILinesetNode lineset in line.Children.Where(IsListed))
			{
				PageNode linesetRow = AddRow(lineRow.GetNodes(), lineset);
				ILinesetSettings settings = lineset.Lineset;
				// Column groups D2 to D8 in order: ID, visible brush, visible edges, visible
				// attenuation, hidden brush, hidden edges, hidden attenuation.
				FillLinesetId(settings.LinesetID, linesetRow);
				FillVisibleLineBrush(settings.VisibleLineBrushSetting, linesetRow);
				FillVisibleLineEdgeDetection(settings.VisibleLineEdgeDetection, linesetRow);
				FillVisibleLineAttenuation(settings.VisibleAttenuationSetting, linesetRow);
				FillHiddenLineBrush(settings.HiddenLineBrushSetting, linesetRow);
				FillHiddenLineEdgeDetection(settings.HiddenLineEdgeDetection, linesetRow);
				FillHiddenLineAttenuation(settings.HiddenAttenuationSetting, linesetRow);
				this.ColumnCell(linesetRow, this.linesetCommentColumn).Value = settings.UserDef.Comment;
				this.ColumnCell(linesetRow, this.linesetLabelColorColumn).Tag = new ColorMarker(settings.UserDef.Label, -1, -1);
				foreach (INode child in lineset.Children.Where(IsListed))
				{
					AddRow(linesetRow.GetNodes(), child);
				}
			}
			if (line.IsOpen)
			{
				lineRow.Expand();
			}
		}
		this.lineOrderColumn.Tag = ConstantProvider.GetInt(7);
	}
}
