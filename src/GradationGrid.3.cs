using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    private void HandleMouseDown(ColorMapEventArgs e)
    {
        RefreshCells(e, true);
    }

    private void HandleEditToggle(ColorMapEventArgs e)
    {
        if (cellEventRaised)
        {
            // Cleared first so a repeated toggle never raises the same click twice.
            cellEventRaised = false;
            // Passes the last clicked cell to whichever grid is showing, falling back to
            // secondaryGrid when gridView is hidden.
            HandleCellClick(gridView.Visible ? gridView : secondaryGrid, lastCellArgs);
        }
    }

    private void HandleSelectionChanged(ColorMapEventArgs e)
    {
        RefreshCells(e, false);
        // A selection change drops any pending click.
        cellEventRaised = false;
    }
}
