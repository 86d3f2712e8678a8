using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    private void OnColorPickerUpdate(ColorMapEventArgs e)
    {
        ApplyPickedColors(e, true);
    }

    private void OnColorPickerConfirm(ColorMapEventArgs e)
    {
        if (cellEventRaised)
        {
            // Cleared first so a repeated toggle never raises the same click twice.
            cellEventRaised = false;
            // Passes the last clicked cell to whichever grid is showing, falling back to
            // lineGrid when gridView is hidden.
            HandleCellClick(gridView.Visible ? gridView : lineGrid, lastCellArgs);
        }
    }

    private void OnColorPickerCancel(ColorMapEventArgs e)
    {
        ApplyPickedColors(e, false);
        // A selection change drops any pending click.
        cellEventRaised = false;
    }

    /// <summary>
    /// The picked colours, one per node, become the gradient that the colour branches of the
    /// cell-value handlers walk in row order; each cell takes its new marker as its value, which
    /// raises those handlers. The picker's live updates write the picked colour, its cancel the
    /// colours from before.
    /// </summary>
    private void ApplyPickedColors(ColorMapEventArgs e, bool confirm)
    {
        GridView grid = (GridView)e.GetSender();
        gridRows.Clear();
        gradientColors.Clear();
        foreach (DataGridViewRow row in grid.Rows)
        {
            INode node = GetRowItem(grid, row);
            ColorMarker marker = row.Cells[e.GetColumnIndex()].Tag as ColorMarker;
            if (node != null && marker != null && e.GetColors().ContainsKey(node.NativePtr))
            {
                gridRows.Add(row);
                gradientColors.Add(e.GetColors()[node.NativePtr]);
                row.Cells[e.GetColumnIndex()].Tag = row.Cells[e.GetColumnIndex()].Value = new ColorMarker(e.GetColors()[node.NativePtr], marker.Row, marker.Column);
            }
        }
    }
}
