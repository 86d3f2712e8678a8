using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Picks the text colour for a cell drawn on the given background. Highlighted cells skip every
    /// colour test and always use a single fixed colour. Otherwise only two results are possible:
    /// the colour returned for dark backgrounds, or the one returned for all others.
    /// </summary>
    private Color ContrastingTextColor(Color color, bool isHighlighted = false)
    {
        if (isHighlighted)
        {
            return SystemColors.HighlightText;
        }
        // The first test reads the colour's brightness. If that value is below the threshold,
        // the colour for dark backgrounds is returned, so the hue band further down is never
        // checked.
        if (color.GetBrightness() < ConstantProvider.GetFloat(24))
        {
            return Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
        }
        var hue = color.GetHue();
        // Only colours whose hue lies inside this closed band get the second test. Both bounds
        // are inclusive, so a value exactly on either edge counts as inside. Colours outside the
        // band fall through to the colour returned last.
        if (hue <= ConstantProvider.GetFloat(26) && hue >= ConstantProvider.GetFloat(25))
        {
            // The larger of the red and green channels is taken first. The larger of that and the
            // blue channel is then divided before the comparison.
            var level = cbs.lmh(color.R, color.G);
            // This uses the same threshold as the brightness test, so both paths agree on what
            // counts as below the cut-off.
            if (cbs.lmh(color.B, level) / ConstantProvider.GetFloat(7) < ConstantProvider.GetFloat(24))
            {
                // This is the same colour as the one for dark backgrounds. If you change one,
                // change the other too, or colours inside the band will be handled differently
                // from colours that fail the first test.
                return Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
            }
        }
        return Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(11), ConstantProvider.GetInt(11), ConstantProvider.GetInt(11));
    }

    /// <summary>
    /// Fills the check-box and text cells of the row that belongs to the node from the line-set.
    /// The row must already exist in lineGrid.
    /// </summary>
    private void FillLinesetId(ILinesetId lineset, PageNode node)
    {
        var cells = node.Cells;
        var columns = lineGrid.Columns;
        // Each column is found by its encoded key, and the cell is cast to a specific cell type.
        // If a column's cell type changes, this cast throws InvalidCastException.
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3503)].Index]).Value = lineset.On;
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3142)].Index]).Value = lineset.ID;
        // This setter acts on a whole column, not on one cell. Because it runs for every row
        // rendered, it only repeats the same value.
        linesetIdColumn.Tag = ConstantProvider.GetInt(7);
    }

    /// <summary>
    /// Fills one row from a brush setting: a drop-down, text cells, check boxes and button cells.
    /// The column-wide setters placed between cell writes do not depend on this row. They are
    /// applied again on every call.
    /// </summary>
    private void FillVisibleLineBrush(ILineBrushSetting setting, PageNode node)
    {
        var cells = node.Cells;
        var columns = lineGrid.Columns;
        var blendModeCell = (DataGridViewComboBoxCell)cells[columns[EncodedStringTable.GetString(3158)].Index];
        // The setting's value is read as a row index into the drop-down's data source. The cell is
        // then given the text of field 0 of that row.
        var blendModeIndex = (int)setting.Blend.BMode;
        // The `as` cast gives null when the item is not a DataRowView, so the text helpers receive
        // null in that case.
        blendModeCell.Value = (((IListSource)visibleLineBlendModeColumn.DataSource).GetList()[blendModeIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();

        // Number cells get their value as text through FormatDouble.
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3169)].Index]).Value = FormatDouble(setting.Stretch);
        visibleLineStretchColumn.Tag = ConstantProvider.GetInt(3);
        visibleLineSizeMapAmountColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3198)].Index]).Value = setting.Map.On;
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3085)].Index]).Value = FormatDouble(setting.SizeMap.Amount);
        visibleLineBlendAmountColumn.Tag = ConstantProvider.GetInt(3);

        // This button cell is styled and given its text from the setting itself. The other buttons
        // use one of the setting's sub-values instead.
        var brushButton = (DataGridViewButtonCell)cells[actionColumn2.Index];
        brushButton.Tag = setting;
        brushButton.Value = setting.GetBrushDetailName();

        // The colour cell's Tag is a colour marker holding the blend colour and the indices of the
        // map on and map button columns.
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3099)].Index]).Tag = new ColorMarker(setting.Blend.Color, visibleLineMapOnColumn.Index, visibleLineMapButtonColumn.Index);

        // For this button the text is written before the Tag. The brush button above uses the
        // opposite order.
        var mapButton = (DataGridViewButtonCell)cells[columns[EncodedStringTable.GetString(3125)].Index];
        mapButton.Value = setting.Map.Text;
        mapButton.Tag = setting.Map;

        // These two action columns are given different display modes, even though they sit next to
        // each other.
        actionColumn2.Tag = ConstantProvider.GetInt(42);
        visibleLineMapButtonColumn.Tag = ConstantProvider.GetInt(54);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3270)].Index]).Value = setting.SizeMap.On;
        visibleLineColorColumn.Tag = ConstantProvider.GetInt(31);
        visibleLineSizeColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3281)].Index]).Value = FormatDouble(setting.Map.Amount);
        visibleLineMapAmountColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3308)].Index]).Value = FormatDouble(setting.Blend.Amount);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3206)].Index]).Value = FormatDouble(setting.Angle);

        // This button shows the size map's text; the size map also feeds the size map on check
        // box and the size map amount cell above.
        var sizeMapButton = (DataGridViewButtonCell)cells[columns[EncodedStringTable.GetString(3221)].Index];
        sizeMapButton.Value = setting.SizeMap.Text;
        sizeMapButton.Tag = setting.SizeMap;

        pickColumn.Tag = ConstantProvider.GetInt(54);
        visibleLineAngleColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3237)].Index]).Value = FormatDouble(setting.Size);
    }

    /// <summary>
    /// Fills one row from an edge-detection object. Each sub-item feeds a pair of check boxes, its
    /// On and Individual flags, and a brush button that keeps the sub-item and shows its brush
    /// name.
    /// </summary>
    private void FillVisibleLineEdgeDetection(IEdgeDetection detection, PageNode node)
    {
        var cells = node.Cells;
        var columns = lineGrid.Columns;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3253)].Index]).Value = detection.Outline.On;

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3907)].Index]).Value = detection.Wireframe.Individual;
        // Button cells are found through their own column field, not by encoded key. Renaming a
        // column key does not affect them.
        var wireframeButton = (DataGridViewButtonCell)cells[visibleWireframeBrushColumn.Index];
        wireframeButton.Tag = detection.Wireframe;
        wireframeButton.Value = detection.Wireframe.GetBrushName();
        // The Individual check-box columns are given one column kind and the brush button columns
        // another. Keep this split when adding a sub-item.
        visibleWireframeIndividualColumn.Tag = ConstantProvider.GetInt(62);

        buttonColumnA.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3950)].Index]).Value = detection.OutlineOpenEdge;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3846)].Index]).Value = detection.OutlineGroup;

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3857)].Index]).Value = detection.Outline.Individual;
        visibleOutlineIndividualColumn.Tag = ConstantProvider.GetInt(62);
        var outlineButton = (DataGridViewButtonCell)cells[buttonColumnA.Index];
        outlineButton.Tag = detection.Outline;
        outlineButton.Value = detection.Outline.GetBrushName();

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3888)].Index]).Value = detection.Intersection.On;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(4041)].Index]).Value = detection.Intersection.Individual;
        visibleIntersectionIndividualColumn.Tag = ConstantProvider.GetInt(62);

        // visibleWireframeBrushColumn is given the same column kind as buttonColumnA, the outline
        // brush column.
        visibleWireframeBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(4095)].Index]).Value = FormatDouble(detection.Max);
        visibleEdgeMaxColumn.Tag = ConstantProvider.GetInt(3);

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3981)].Index]).Value = detection.SmoothingGroupBoundary.On;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(4004)].Index]).Value = detection.SmoothingGroupBoundary.Individual;
        visibleSmoothingGroupBoundaryIndividualColumn.Tag = ConstantProvider.GetInt(62);

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3669)].Index]).Value = detection.Object.On;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3684)].Index]).Value = detection.Object.Individual;
        visibleObjectIndividualColumn.Tag = ConstantProvider.GetInt(62);

        var normalAngleButton = (DataGridViewButtonCell)cells[visibleNormalAngleBrushColumn.Index];
        normalAngleButton.Tag = detection.NormalAngle;
        normalAngleButton.Value = detection.NormalAngle.GetBrushName();
        visibleNormalAngleBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3597)].Index]).Value = detection.Wireframe.On;

        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(3614)].Index]).Value = FormatDouble(detection.Min);
        visibleEdgeMinColumn.Tag = ConstantProvider.GetInt(3);
        // This check box, like the open-edge, group, self-intersection and secondary ones, reads
        // the detection object directly, not one of its sub-items.
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3628)].Index]).Value = detection.On;

        var smoothingGroupBoundaryButton = (DataGridViewButtonCell)cells[visibleSmoothingGroupBoundaryBrushColumn.Index];
        smoothingGroupBoundaryButton.Tag = detection.SmoothingGroupBoundary;
        smoothingGroupBoundaryButton.Value = detection.SmoothingGroupBoundary.GetBrushName();
        visibleSmoothingGroupBoundaryBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3777)].Index]).Value = detection.MtlIDBoundary.On;

        var objectButton = (DataGridViewButtonCell)cells[visibleObjectBrushColumn.Index];
        objectButton.Tag = detection.Object;
        objectButton.Value = detection.Object.GetBrushName();
        visibleObjectBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3812)].Index]).Value = detection.ObjectOpenEdge;

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3837)].Index]).Value = detection.NormalAngle.On;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3735)].Index]).Value = detection.NormalAngle.Individual;
        visibleNormalAngleIndividualColumn.Tag = ConstantProvider.GetInt(62);

        var intersectionButton = (DataGridViewButtonCell)cells[visibleIntersectionBrushColumn.Index];
        intersectionButton.Tag = detection.Intersection;
        intersectionButton.Value = detection.Intersection.GetBrushName();
        visibleIntersectionBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(3771)].Index]).Value = detection.EdgeSelfIsect;

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2389)].Index]).Value = detection.MtlIDBoundary.Individual;
        visibleMtlIdBoundaryIndividualColumn.Tag = ConstantProvider.GetInt(62);
        var mtlIdBoundaryButton = (DataGridViewButtonCell)cells[visibleMtlIdBoundaryBrushColumn.Index];
        mtlIdBoundaryButton.Tag = detection.MtlIDBoundary;
        mtlIdBoundaryButton.Value = detection.MtlIDBoundary.GetBrushName();

        visibleSelectedEdgeIndividualColumn.Tag = ConstantProvider.GetInt(62);
        var selectedEdgeButton = (DataGridViewButtonCell)cells[visibleSelectedEdgeBrushColumn.Index];
        selectedEdgeButton.Tag = detection.SelectedEdge;
        selectedEdgeButton.Value = detection.SelectedEdge.GetBrushName();
        visibleSelectedEdgeBrushColumn.Tag = ConstantProvider.GetInt(42);

        visibleMtlIdBoundaryBrushColumn.Tag = ConstantProvider.GetInt(42);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2306)].Index]).Value = detection.SelectedEdge.On;
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2333)].Index]).Value = detection.SelectedEdge.Individual;

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2498)].Index]).Value = detection.OnSecondary;
    }

    /// <summary>
    /// This is the same kind of fill as FillVisibleLineBrush but for a different set of columns. The
    /// setting fields are the same, yet they go to different encoded keys and column fields.
    /// </summary>
    private void FillHiddenLineBrush(ILineBrushSetting setting, PageNode node)
    {
        var cells = node.Cells;
        var columns = lineGrid.Columns;
        var blendModeCell = (DataGridViewComboBoxCell)cells[columns[EncodedStringTable.GetString(2521)].Index];
        // The index comes from the setting, and the lookup is the same as in FillVisibleLineBrush.
        // A value outside the data source's range is not checked here.
        var blendModeIndex = (int)setting.Blend.BMode;
        blendModeCell.Value = (((IListSource)visibleLineBlendModeColumn.DataSource).GetList()[blendModeIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();

        hiddenLineColorColumn.Tag = ConstantProvider.GetInt(31);
        hiddenLineSizeColumn.Tag = ConstantProvider.GetInt(3);
        // The colour marker takes hiddenLineMapOnColumn and hiddenLineMapButtonColumn, the
        // counterparts of the columns used for the visible line colour.
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2558)].Index]).Tag = new ColorMarker(setting.Blend.Color, hiddenLineMapOnColumn.Index, hiddenLineMapButtonColumn.Index);
        hiddenLineStretchColumn.Tag = ConstantProvider.GetInt(3);

        var sizeMapButton = (DataGridViewButtonCell)cells[columns[EncodedStringTable.GetString(2450)].Index];
        sizeMapButton.Value = setting.SizeMap.Text;
        sizeMapButton.Tag = setting.SizeMap;

        hiddenLineBrushButtonColumn.Tag = ConstantProvider.GetInt(42);

        var mapButton = (DataGridViewButtonCell)cells[columns[EncodedStringTable.GetString(2476)].Index];
        mapButton.Value = setting.Map.Text;
        mapButton.Tag = setting.Map;

        hiddenLineMapButtonColumn.Tag = ConstantProvider.GetInt(54);
        hiddenLineAngleColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2119)].Index]).Value = FormatDouble(setting.Blend.Amount);
        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2139)].Index]).Value = setting.Map.On;
        hiddenLineBlendAmountColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2164)].Index]).Value = FormatDouble(setting.SizeMap.Amount);
        hiddenLineSizeMapButtonColumn.Tag = ConstantProvider.GetInt(54);

        // The brush button takes the whole setting and its brush detail name, like the visible
        // line brush button.
        var brushButton = (DataGridViewButtonCell)cells[hiddenLineBrushButtonColumn.Index];
        brushButton.Tag = setting;
        brushButton.Value = setting.GetBrushDetailName();

        ((DataGridViewCheckBoxCell)cells[columns[EncodedStringTable.GetString(2060)].Index]).Value = setting.SizeMap.On;
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2081)].Index]).Value = FormatDouble(setting.Angle);
        hiddenLineMapAmountColumn.Tag = ConstantProvider.GetInt(3);
        hiddenLineSizeMapAmountColumn.Tag = ConstantProvider.GetInt(3);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2106)].Index]).Value = FormatDouble(setting.Size);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2260)].Index]).Value = FormatDouble(setting.Map.Amount);
        ((DataGridViewTextBoxCell)cells[columns[EncodedStringTable.GetString(2281)].Index]).Value = FormatDouble(setting.Stretch);
    }
}
