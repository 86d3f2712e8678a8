/*
 * Handles the GradationGrid control's events. It pages the zone columns with the left and right
 * buttons, commits pending edits on mouse actions and timer ticks, and shows a right-click menu of
 * row actions. It also saves the control's bounds as scaled settings, paints the arrow buttons and
 * the panel edge, and rewrites text through a fixed table of replacements. ScrollOffset is shared
 * state: the scroll handlers change it, ShowPage lays out that page, and ApplySort shows the sort
 * glyph only while the offset equals savedOffset. The edit handlers share autoFit, textEditor,
 * comboEditor and comboSelectedIndex, which OnEditingControlShowing sets each time an editor
 * appears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl {
    #region Sort

    /// <summary>
    /// Shows the sort glyph only on the page where the sort was taken, which is the page whose
    /// offset equals savedOffset. On any other page the glyph is cleared, so the arrow never sits
    /// over a page that was not sorted.
    /// </summary>
    private void ApplySort() {
        // A selected column that is not a zone column keeps whatever glyph it already has.
        if(!IsZoneColumn(selectedIndex)) {
            return;
        }
        DataGridViewColumnHeaderCell headerCell = gridView.Columns[selectedIndex].HeaderCell;
        if(savedOffset != ScrollOffset) {
            headerCell.SortGlyphDirection = SortOrder.None;
            return;
        }
        headerCell.SortGlyphDirection = sortDirection;
    }

    #endregion

    #region Scroll

    /// <summary>
    /// Moves back one page and stops at offset 0. ShowPage lays out the new page before ApplySort
    /// runs, so the glyph is checked against the new offset.
    /// </summary>
    private void ScrollLeft(object sender, EventArgs e) {
        if(ScrollOffset > 0) {
            ScrollOffset -= 1;
            ShowPage(ScrollOffset);
            ApplySort();
            gridView.Refresh();
            gridView.Invalidate();
        }
        // The buttons are updated even when the offset did not change, so a click at offset 0
        // still leaves them in the right state.
        UpdateScrollButtons();
    }

    private void ScrollRight(object sender, EventArgs e) {
        // The right button stops once the offset reaches (zone count - 1) / pageSize. With 25
        // zones and a pageSize of 10, that is 24 / 10 = 2, so the offsets are 0, 1 and 2.
        if(ScrollOffset < (GetMtlManager().ZoneMax - 1) / pageSize) {
            ScrollOffset += 1;
            ShowPage(ScrollOffset);
            ApplySort();
            gridView.Refresh();
            gridView.Invalidate();
        }
        // Runs after every click, as in ScrollLeft, including a click at the last offset.
        UpdateScrollButtons();
    }

    /// <summary>
    /// Commits the open edit as soon as the grid scrolls. The sender must be a GridView, because
    /// the as-cast gives null for any other type.
    /// </summary>
    private void OnGridScrolled(object sender, ScrollEventArgs e) {
        (sender as GridView).EndEdit();
    }

    #endregion

    #region Mouse

    private void HandleEmptyEvent(object sender, EventArgs e) {
    }

    /// <summary>
    /// Commits any edit in progress on both grids. Each grid whose EndEdit succeeds is repainted at
    /// once with Update, so the committed value is drawn before UpdateColorPicker runs.
    /// </summary>
    private void SelectCellsOnMouseDown(object sender, MouseEventArgs e) {
        if(gridView.EndEdit()) {
            gridView.Update();
        }
        if(lineGrid.EndEdit()) {
            lineGrid.Update();
        }
        UpdateColorPicker();
        UpdateColorPicker();
    }

    /// <summary>
    /// Repeats the mouse-down steps on release, so both grids are committed and the picker is
    /// refreshed again after the button goes up.
    /// </summary>
    private void SelectCellsOnMouseUp(object sender, MouseEventArgs e) {
        if(gridView.EndEdit()) {
            gridView.Update();
        }
        if(lineGrid.EndEdit()) {
            lineGrid.Update();
        }
        UpdateColorPicker();
        UpdateColorPicker();
    }

    /// <summary>
    /// Builds a new menu on every right click. Remove and clear need a selection, and the two items
    /// that call ExpandSelection and CollapseSelectionToParents also need index 3 selected in
    /// columnIndexSource. Item texts come from ResourceLookup using EncodedStringTable keys.
    /// </summary>
    private void ShowCellContextMenu(GridView grid) {
        ContextMenuStrip menu = new ContextMenuStrip();
        // If there is a current row but SelectedRows is empty, hasSelection is false. Every item's
        // Enabled depends on it, so all four items are then disabled.
        bool hasSelection = grid.CurrentRow != null && grid.SelectedRows.Count > 0;

        ToolStripMenuItem removeItem = new ToolStripMenuItem(ResourceLookup.GetText(EncodedStringTable.GetString(6179)));
        removeItem.Click += new EventHandler(OnRemoveRowsClick);
        removeItem.Enabled = hasSelection;
        menu.Items.Add(removeItem);
        menu.Items.Add(new ToolStripSeparator());

        ToolStripMenuItem insertItem = new ToolStripMenuItem(ResourceLookup.GetText(EncodedStringTable.GetString(6185)));
        insertItem.Click += delegate { ExpandSelection(); };
        insertItem.Enabled = columnIndexSource.SelectedIndex == 3 && hasSelection;
        menu.Items.Add(insertItem);

        ToolStripMenuItem copyItem = new ToolStripMenuItem(ResourceLookup.GetText(EncodedStringTable.GetString(6207)));
        copyItem.Click += delegate { CollapseSelectionToParents(); };
        copyItem.Enabled = columnIndexSource.SelectedIndex == 3 && hasSelection;
        menu.Items.Add(copyItem);
        menu.Items.Add(new ToolStripSeparator());

        ToolStripMenuItem clearItem = new ToolStripMenuItem(ResourceLookup.GetText(EncodedStringTable.GetString(6341)));
        clearItem.Click += new EventHandler(OnClearClick);
        clearItem.Enabled = hasSelection;
        menu.Items.Add(clearItem);

        // The menu is disposed once it has closed and its item's click has run.
        menu.Closed += delegate { BeginInvoke(new MethodInvoker(menu.Dispose)); };
        // Show with a control takes a point relative to that control, so the cursor position is
        // first converted into this control's client coordinates.
        menu.Show(this, PointToClient(Cursor.Position));
    }

    /// <summary>
    /// Only the right button acts here. When CommitAndRefresh replays lastCellArgs, the menu opens
    /// only if that saved event was a right click.
    /// </summary>
    private void HandleCellClick(object sender, MouseEventArgs e) {
        GridView grid = (GridView)sender;
        if(e.Button == MouseButtons.Right) {
            ShowCellContextMenu(grid);
        }
    }

    private void TrackHoveredCell(object sender, DataGridViewCellEventArgs e) {
        highlightedColumnIndex = e.RowIndex;
        highlightedRowIndex = e.ColumnIndex;
    }

    /// <summary>
    /// Invalidates the cell being left so it is redrawn, then sets highlightedRowIndex to -1.
    /// highlightedColumnIndex is left unchanged.
    /// </summary>
    private void ClearHoveredCell(object sender, DataGridViewCellEventArgs e) {
        ((DataGridView)sender).InvalidateCell(e.ColumnIndex, e.RowIndex);
        highlightedRowIndex = -1;
    }

    private void HandleCellMouseIdle(object sender, DataGridViewCellMouseEventArgs e) {
    }

    #endregion

    #region Layout

    /// <summary>
    /// Saves the sheet bounds through ApplyBounds, then the active editor's location, using the
    /// same scales: X divided by horizontalScale and Y by scaleFactor. With horizontalScale 1.5, an
    /// X of 300 is stored as 200.
    /// </summary>
    public void UpdateBounds(Point location, Size size) {
        ApplyBounds(location, size);
        // The gradation editor's position goes beside the sheet's layout, where SheetForm reads it.
        WriteSetting(Name, EncodedStringTable.GetString(9440), ((int)(activeEditor.Location.X / horizontalScale)).ToString());
        WriteSetting(Name, EncodedStringTable.GetString(9467), ((int)(activeEditor.Location.Y / scaleFactor)).ToString());
    }

    /// <summary>
    /// Writes the sheet's position and size into the settings file, where SheetForm reads them
    /// back. Stored values are 96-DPI units, as SheetForm scales them.
    /// </summary>
    private void ApplyBounds(Point location, Size size) {
        // The int cast truncates toward zero. With horizontalScale 1.5, an X of 301 gives 200.67
        // and is stored as 200.
        WriteSetting(Name, EncodedStringTable.GetString(9578), ((int)(location.X / horizontalScale)).ToString());
        WriteSetting(Name, EncodedStringTable.GetString(9322), ((int)(location.Y / scaleFactor)).ToString());
        WriteSetting(Name, EncodedStringTable.GetString(10093), ((int)(size.Width / horizontalScale)).ToString());
        WriteSetting(Name, EncodedStringTable.GetString(9343), ((int)(size.Height / scaleFactor)).ToString());
    }

    /// <summary>
    /// Blocks switching to viewportTab once isReady is true. Before that, and for every other tab,
    /// the selection goes through.
    /// </summary>
    private void OnTabSelecting(object sender, TabControlCancelEventArgs e) {
        e.Cancel = isReady && e.TabPage == viewportTab;
    }

    #endregion

    #region Paint

    /// <summary>
    /// Draws one line across the panel's top edge at y = 0 as a separator.
    /// </summary>
    private void PaintPanel(object sender, PaintEventArgs e) {
        Panel panel = (Panel)sender;
        e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, panel.Width, 0);
    }

    /// <summary>
    /// Draws a left-pointing triangle centred in the button, sized from baseSize scaled from 96 DPI
    /// to the device DPI. At 144 DPI an 8x8 baseSize becomes 12x12. In a 24x24 button the tip is
    /// then at (6,12) and the base runs from (18,6) to (18,18).
    /// </summary>
    private void PaintScrollLeftButton(object sender, PaintEventArgs e) {
        Graphics graphics = e.Graphics;
        Button button = (Button)sender;
        float scaleX = graphics.DpiX / 96f;
        float scaleY = graphics.DpiY / 96f;
        Size arrowSize = new Size((int)(baseSize.Width * scaleX), (int)(baseSize.Height * scaleY));
        Point tip = new Point(button.Width / 2 - arrowSize.Width / 2, button.Height / 2);
        Point top = new Point(button.Width / 2 + arrowSize.Width / 2, button.Height / 2 - arrowSize.Height / 2);
        Point bottom = new Point(button.Width / 2 + arrowSize.Width / 2, button.Height / 2 + arrowSize.Height / 2);
        Point[] points = new Point[] { tip, top, bottom };
        // The fill follows the button's Enabled state, so the arrow turns grey whenever the button
        // is disabled.
        if(button.Enabled) {
            e.Graphics.FillPolygon(SystemBrushes.ControlText, points);
            return;
        }
        e.Graphics.FillPolygon(SystemBrushes.GrayText, points);
    }

    /// <summary>
    /// Mirrors the left arrow: the tip sits at the right of centre and the base at the left, with
    /// the same sizes.
    /// </summary>
    private void PaintScrollRightButton(object sender, PaintEventArgs e) {
        Graphics graphics = e.Graphics;
        Button button = (Button)sender;
        float scaleX = graphics.DpiX / 96f;
        float scaleY = graphics.DpiY / 96f;
        Size arrowSize = new Size((int)(baseSize.Width * scaleX), (int)(baseSize.Height * scaleY));
        Point tip = new Point(button.Width / 2 + arrowSize.Width / 2, button.Height / 2);
        Point top = new Point(button.Width / 2 - arrowSize.Width / 2, button.Height / 2 - arrowSize.Height / 2);
        Point bottom = new Point(button.Width / 2 - arrowSize.Width / 2, button.Height / 2 + arrowSize.Height / 2);
        Point[] points = new Point[] { tip, top, bottom };
        if(button.Enabled) {
            e.Graphics.FillPolygon(SystemBrushes.ControlText, points);
            return;
        }
        e.Graphics.FillPolygon(SystemBrushes.GrayText, points);
    }

    #endregion

    #region Edit

    /// <summary>
    /// Stops refreshTimer3 first, so this work runs once each time the timer is started. It returns
    /// early if either grid or the saved click is missing.
    /// </summary>
    private void CommitAndRefresh(object sender, EventArgs e) {
        refreshTimer3.Stop();
        if(lineGrid == null || gridView == null || lastCellArgs == null) {
            return;
        }
        // EndEdit is evaluated before the call, so the active editor on gridView is committed
        // first. The click is replayed on gridView if its commit succeeded, otherwise on
        // lineGrid.
        HandleCellClick(gridView.EndEdit() ? gridView : lineGrid, lastCellArgs);
        // Each later EndEdit commits whatever editor is still open. RebuildGrid runs for each grid
        // whose commit succeeds, and then each grid is refreshed if its EndEdit returns true once
        // more.
        if(lineGrid.EndEdit()) {
            RebuildGrid();
        }
        if(gridView.EndEdit()) {
            RebuildGrid();
        }
        if(lineGrid.EndEdit()) {
            lineGrid.Refresh();
        }
        if(gridView.EndEdit()) {
            gridView.Refresh();
        }
    }

    /// <summary>
    /// Hooks the editor each time a cell enters edit mode. DataGridView reuses its editing
    /// controls, so each handler is removed before it is added, which keeps a single subscription
    /// per control. autoFit is cleared here, and the key, text and selection handlers set it back
    /// to true.
    /// </summary>
    private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
        if(e.Control is DataGridViewTextBoxEditingControl) {
            autoFit = false;
            DataGridViewTextBoxEditingControl textBox = (DataGridViewTextBoxEditingControl)e.Control;
            textBox.KeyDown -= new KeyEventHandler(OnTextKeyDown);
            textBox.KeyDown += new KeyEventHandler(OnTextKeyDown);
            textEditor = e.Control as DataGridViewTextBoxEditingControl;
            return;
        }
        if(e.Control is DataGridViewComboBoxEditingControl) {
            autoFit = false;
            DataGridViewComboBoxEditingControl comboBox = (DataGridViewComboBoxEditingControl)e.Control;
            comboBox.KeyDown -= new KeyEventHandler(OnComboKeyDown);
            comboBox.KeyDown += new KeyEventHandler(OnComboKeyDown);
            comboBox.TextChanged -= new EventHandler(OnEditorChanged);
            comboBox.TextChanged += new EventHandler(OnEditorChanged);
            comboBox.SelectedIndexChanged -= new EventHandler(OnComboSelectionChanged);
            comboBox.SelectedIndexChanged += new EventHandler(OnComboSelectionChanged);
            comboEditor = e.Control as DataGridViewComboBoxEditingControl;
            // Records the index the editor opened with, so OnComboSelectionChanged commits only
            // when the pick differs from it.
            comboSelectedIndex = comboEditor.SelectedIndex;
        }
    }

    /// <summary>
    /// A different pick sets autoFit and commits at once, so the choice takes effect without
    /// leaving the cell.
    /// </summary>
    private void OnComboSelectionChanged(object sender, EventArgs e) {
        if(comboSelectedIndex != comboEditor.SelectedIndex) {
            autoFit = true;
            gridView.EndEdit();
        }
    }

    private void OnTextKeyDown(object sender, KeyEventArgs e) {
        autoFit = true;
    }

    private void OnComboKeyDown(object sender, KeyEventArgs e) {
        // In DropDownList style each key press is marked as handled. Editable combo boxes receive
        // their keys as usual.
        if((sender as ComboBox).DropDownStyle == ComboBoxStyle.DropDownList) {
            e.Handled = true;
        }
    }

    private void OnEditorChanged(object sender, EventArgs e) {
        autoFit = true;
    }

    /// <summary>
    /// Marks every character typed into the control it is attached to as handled.
    /// </summary>
    private void OnKeyPressed(object sender, KeyPressEventArgs e) {
        e.Handled = true;
    }

    #endregion

    #region Text

    /// <summary>
    /// Rebuilds the 36-pair table on every call. Several keys map to the same value, so distinct
    /// inputs can become identical text. Dictionary.Add throws ArgumentException if two keys come
    /// out equal.
    /// </summary>
    private string ReplaceMappedText(string text) {
        Dictionary<string, string> replacements = new Dictionary<string, string>();
        replacements.Add(EncodedStringTable.GetString(6347), EncodedStringTable.GetString(6359));
        replacements.Add(EncodedStringTable.GetString(6357), EncodedStringTable.GetString(6353));
        replacements.Add(EncodedStringTable.GetString(6367), EncodedStringTable.GetString(6363));
        replacements.Add(EncodedStringTable.GetString(6361), EncodedStringTable.GetString(6373));
        replacements.Add(EncodedStringTable.GetString(6371), EncodedStringTable.GetString(6383));
        replacements.Add(EncodedStringTable.GetString(6381), EncodedStringTable.GetString(6377));
        replacements.Add(EncodedStringTable.GetString(6391), EncodedStringTable.GetString(6387));
        replacements.Add(EncodedStringTable.GetString(6385), EncodedStringTable.GetString(6397));
        replacements.Add(EncodedStringTable.GetString(6395), EncodedStringTable.GetString(6279));
        replacements.Add(EncodedStringTable.GetString(6277), EncodedStringTable.GetString(6273));
        replacements.Add(EncodedStringTable.GetString(6287), EncodedStringTable.GetString(6283));
        replacements.Add(EncodedStringTable.GetString(6281), EncodedStringTable.GetString(6283));
        replacements.Add(EncodedStringTable.GetString(6293), EncodedStringTable.GetString(6289));
        replacements.Add(EncodedStringTable.GetString(6303), EncodedStringTable.GetString(6289));
        replacements.Add(EncodedStringTable.GetString(6299), EncodedStringTable.GetString(6311));
        replacements.Add(EncodedStringTable.GetString(6309), EncodedStringTable.GetString(6311));
        replacements.Add(EncodedStringTable.GetString(6305), EncodedStringTable.GetString(6317));
        replacements.Add(EncodedStringTable.GetString(6315), EncodedStringTable.GetString(6327));
        replacements.Add(EncodedStringTable.GetString(6325), EncodedStringTable.GetString(6321));
        replacements.Add(EncodedStringTable.GetString(6335), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6329), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6981), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6977), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6989), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6985), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6997), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(6993), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(7005), EncodedStringTable.GetString(6331));
        replacements.Add(EncodedStringTable.GetString(7001), EncodedStringTable.GetString(7013));
        replacements.Add(EncodedStringTable.GetString(7011), EncodedStringTable.GetString(7023));
        replacements.Add(EncodedStringTable.GetString(7021), EncodedStringTable.GetString(7023));
        replacements.Add(EncodedStringTable.GetString(7017), EncodedStringTable.GetString(7029));
        replacements.Add(EncodedStringTable.GetString(7027), EncodedStringTable.GetString(7029));
        replacements.Add(EncodedStringTable.GetString(7039), EncodedStringTable.GetString(7035));
        replacements.Add(EncodedStringTable.GetString(7033), EncodedStringTable.GetString(6917));
        replacements.Add(EncodedStringTable.GetString(6915), EncodedStringTable.GetString(6927));

        // text must not be null, because Replace is called on it for every pair.
        string result = text;
        // Each Replace works on the result of the ones before it, so text produced by one pair can
        // be changed again by a later key. The pairs run in the dictionary's enumeration order,
        // which the type does not promise to match the order of the Add calls.
        foreach(KeyValuePair<string, string> pair in replacements) {
            result = result.Replace(pair.Key, pair.Value);
        }
        return result;
    }

    #endregion
}
