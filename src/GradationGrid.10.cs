using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Counts the line grid's selected rows by node type. Only the two matched types are counted, and
    /// all others are ignored.
    /// </summary>
    internal void UpdateLineSelectionCounts()
    {
        int firstStateCount = 0;
        int secondStateCount = 0;

        foreach (DataGridViewRow row in lineGrid.SelectedRows)
        {
            INode node = GetRowItem(lineGrid, row);
            if (node.NType == ConstantProvider.GetInt(31))
            {
                firstStateCount++;
            }
            else if (node.NType == ConstantProvider.GetInt(3))
            {
                secondStateCount++;
            }
        }

        // Both counters pass through the same localized format lookup as the other status labels.
        selectedLinesetCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7781)), firstStateCount.ToString());
        selectedMaterialCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7803)), secondStateCount.ToString());
    }

    internal void UpdateMaterialSelectionCount()
    {
        selectedMaterialCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7703)), gridView.SelectedRows.Count.ToString());
    }

    private void EnableButton(Button button)
    {
        button.Enabled = true;
        // The untinted icon is kept in Tag, so each call tints from the original and repeated
        // tinting never compounds.
        Image image = button.Tag as Image;
        // The tinted bitmap it replaces is disposed; the untinted icon in Tag, shown first, is kept.
        Image replaced = button.Image;
        button.Image = CreateTintedBitmap(image, ConstantProvider.GetFloat(8));
        if (replaced != image)
        {
            replaced.Dispose();
        }
    }

    /// <summary>
    /// Disables the button and tints its icon with a different factor than EnableButton, so its
    /// look matches its state.
    /// </summary>
    private void DisableButton(Button button)
    {
        button.Enabled = false;
        Image image = button.Tag as Image;
        Image replaced = button.Image;
        button.Image = CreateTintedBitmap(image, ConstantProvider.GetFloat(27));
        if (replaced != image)
        {
            replaced.Dispose();
        }
    }

    /// <summary>
    /// Draws the image through a color matrix built from factor onto a new bitmap of the same size.
    /// The caller owns the returned bitmap, and the source image is left unchanged.
    /// </summary>
    public Bitmap CreateTintedBitmap(Image image, float factor)
    {
        ImageAttributes attributes = null;
        Bitmap result = null;
        // The image must not be null, since its size is read before any drawing.
        Bitmap bitmap = new Bitmap(image.Width, image.Height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            ColorMatrix colorMatrix = new ColorMatrix();
            colorMatrix.Matrix33 = factor;
            attributes = new ImageAttributes();
            attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            graphics.DrawImage(
                image,
                new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                0,
                0,
                image.Width,
                image.Height,
                GraphicsUnit.Pixel,
                attributes);
            attributes.Dispose();
            result = bitmap;
        }
        return result;
    }

    private void OnModeChanged(object sender, EventArgs e)
    {
        ComboBox comboBox = (ComboBox)sender;

        // The selected-objects filter acts on the material rows: off on the line set page.
        if (comboBox.SelectedIndex == ConstantProvider.GetInt(3))
        {
            DisableButton(ApplyButton);
            ApplyButton.BackColor = AccentColor;
        }
        else
        {
            EnableButton(ApplyButton);
            if (UseAccent)
            {
                ApplyButton.BackColor = HeaderBackColor;
            }
            else
            {
                ApplyButton.BackColor = AccentColor;
            }
        }

        // The handlers and sheets are rebuilt only when the mode crosses into or out of the
        // line set mode, not on a switch between two other modes.
        if ((comboBox.SelectedIndex == ConstantProvider.GetInt(3) && LastSelection != ConstantProvider.GetInt(3))
            || (comboBox.SelectedIndex != ConstantProvider.GetInt(3) && LastSelection == ConstantProvider.GetInt(3)))
        {
            // The selection handler is detached before Document is reset to its first entry and
            // reattached after it, so the reset does not raise OnLabelColorIndexChanged partway
            // through.
            Document.SelectedIndexChanged -= new EventHandler(OnLabelColorIndexChanged);
            Document.SelectedIndex = 0;
            Document.SelectedIndexChanged += new EventHandler(OnLabelColorIndexChanged);

            if (comboBox.SelectedIndex == ConstantProvider.GetInt(3))
            {
                ResetSheet(gridView);
                UpdateMaterialSelectionCount();
            }
            else
            {
                ResetSheet(lineGrid);
                UpdateLineSelectionCounts();
            }

            if (sortColumn != null)
            {
                sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            FilterBox.Clear();
            RebuildGrid(false);
            // With isLoaded set, a mode crossing returns here: LastSelection records the mode the
            // sheets were just reset for, but the control visibility below is not updated.
            if (isLoaded)
            {
                LastSelection = comboBox.SelectedIndex;
                return;
            }
        }

        LastSelection = comboBox.SelectedIndex;
        ShowTabGroup(comboBox.SelectedIndex);

        // The toolbar is enabled only outside the line set mode and only while the grid or chart
        // tab is shown.
        if (comboBox.SelectedIndex != ConstantProvider.GetInt(3)
            && (TabHost.SelectedTab == zoneColorTab || TabHost.SelectedTab == zoneListTab))
        {
            SetPagingEnabled(true);
            return;
        }
        SetPagingEnabled(false);
    }

    private void SetButtonEnabled(Button button, bool enabled)
    {
        button.Enabled = enabled;
        if (enabled)
        {
            button.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25));
            return;
        }
        button.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
    }

    private void UpdateScrollButtons()
    {
        // Previous is enabled only when the offset is past the first page.
        if (ScrollOffset > 0)
        {
            SetButtonEnabled(PrevButton, true);
        }
        else
        {
            SetButtonEnabled(PrevButton, false);
        }

        // Next stays enabled while another page follows; with 250 items and a page size of 100,
        // (250 - 1) / 100 = 2, so offsets 0 and 1 enable it and offset 2 is the last page.
        if (ScrollOffset < (GetMtlManager().ZoneMax - 1) / pageSize)
        {
            SetButtonEnabled(NextButton, true);
            return;
        }
        SetButtonEnabled(NextButton, false);
    }

    internal void SetPagingEnabled(bool enabled)
    {
        // When disabled, the status color is cleared and both paging buttons are forced off, whatever
        // the offset.
        if (enabled)
        {
            StatusLabel.ForeColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
            UpdateScrollButtons();
            return;
        }

        StatusLabel.ForeColor = Color.Empty;
        SetButtonEnabled(NextButton, false);
        SetButtonEnabled(PrevButton, false);
    }

    private void UpdateToolbarState()
    {
        if (TabHost.SelectedTab == zoneColorTab || TabHost.SelectedTab == zoneListTab)
        {
            SetPagingEnabled(true);
            ShowPage(ScrollOffset);
            UpdateScrollButtons();
            return;
        }
        SetPagingEnabled(false);
    }

    private void OnTabSelected(object sender, EventArgs e)
    {
        TabControl tabControl = (TabControl)sender;
        AddColumnsToGrid(tabControl.SelectedIndex, int.Parse(tabControl.SelectedTab.Tag.ToString()));
    }

    private void ResetSheet(GridView grid)
    {
        // The current row is cleared while it is still in the grid: Mono keeps a removed row's
        // Index, and deselecting a removed row throws. So is the current cell: Mono moves it from
        // each removed row to the next with a scroll, which goes wrong where the page hid its column.
        grid.SetCurrentRow(null);
        grid.CurrentCell = null;
        grid.RemoveAllNodeRows();
    }

    public void ReloadSheet()
    {
        // IsSelecting is held true around each reset so the grid's own selection logic can tell
        // these changes apart from user selection.
        lineGrid.IsSelecting = true;
        ResetSheet(lineGrid);
        lineGrid.GetNodes().Clear();
        lineGrid.IsSelecting = false;

        gridView.IsSelecting = true;
        ResetSheet(gridView);
        gridView.GetNodes().Clear();
        gridView.IsSelecting = false;

        // The same detach and reattach pair as on a mode change brackets Document's rebuild, so
        // clearing, refilling and resetting it raise no selection events.
        Document.SelectedIndexChanged -= new EventHandler(OnLabelColorIndexChanged);
        Document.Items.Clear();
        Document.ResetText();
        bxu.lek(Document.Items, ResourceLookup.GetText(EncodedStringTable.GetString(7715)));
        bxu.lek(Document.Items, ResourceLookup.GetText(EncodedStringTable.GetString(7728)));
        Document.SelectedIndex = 0;
        Document.SelectedIndexChanged += new EventHandler(OnLabelColorIndexChanged);

        if (activeEditor != null)
        {
            if (activeEditor.IsShown)
            {
                UpdateGradationEditor();
            }
        }

        // The index and page are reset after the sheets are cleared, so no stale row position
        // outlives the rebuild.
        CurrentIndex = -1;
        PageNumber = 0;

        if (gridView.Visible)
        {
            GetMtlManager().LoadMtlsFromScene();
            // Once loaded, both branches return early, and IsDirty is set only before the first
            // load.
            if (isLoaded)
            {
                return;
            }
        }
        else
        {
            GetLineManager().LoadLineFormScene();
            if (isLoaded)
            {
                return;
            }
        }

        IsDirty = true;
        RebuildGrid();
    }

    /// <summary>
    /// Sets every counter label to zero through its localized format, which is used as the state
    /// before any rows are loaded.
    /// </summary>
    private void ResetCountLabels()
    {
        statusLabel2.Visible = false;

        int zero = 0;
        materialCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7924)), zero.ToString());
        lineCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7814)), zero.ToString());
        linesetCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7910)), zero.ToString());
        selectedLinesetCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7831)), zero.ToString());
        selectedMaterialCountLabel.Text = string.Concat(ResourceLookup.GetText(EncodedStringTable.GetString(7882)), zero.ToString());
    }
}
