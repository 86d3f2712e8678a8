/*
 * Rebuilds a colour dropdown and swaps which set of tab pages the tab host shows.
 * RefreshColorSelection fills the dropdown with a leading text entry, then the gamma-converted
 * label colours of either line sets or materials, then a trailing text entry. It then restores the
 * earlier colour pick without raising the dropdown's change handler. BuildTabGroups must run
 * before ShowTabGroup. ShowTabGroup replaces the tab host's pages with one of the four lists
 * BuildTabGroups fills, then calls AddColumnsToGrid with the same group number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class
  GradationGrid
  : UserControl {

    void
      RefreshColorSelection() {
        // BeginUpdate pairs with EndUpdate at the end, so the clear-and-refill redraws once.
        Document.BeginUpdate();

        Color selected = Color.Empty;
        bool hasSelection = false;

        // Index 0 is the leading text entry, so picking it counts as no selection. A non-colour
        // item at another index still sets hasSelection but leaves selected as Color.Empty.
        if (Document.Items.Count > 0 &&
            Document.SelectedItem != null &&
            Document.SelectedIndex != 0) {
            if (Document.SelectedItem is Color)
                selected = (Color)Document.SelectedItem;

            hasSelection = true;
        }

        Document.Items.Clear();
        Document.ResetText();

        int columnIndex =
          columnIndexSource.SelectedIndex;

        Document.Items.Add(
          ResourceLookup.GetText(
            EncodedStringTable.GetString(891)));

        // Column index 3 takes the line sets' label colours; every other column, including -1 when
        // nothing is selected, takes the materials' label colours.
        List<Color> colors =
          columnIndex == 3 ?
            GetLineManager().GetLabelList() :
            GetMtlManager().GetLabelList();

        for (int i = 0; i < colors.Count; i++) {
            Document.Items.Add(
              sheet.GammaConverter.Convert(
                ToDisplayColor(colors[i])));
        }

        // With 3 colours the list holds 4 items, so the separator lands on index 3, the last
        // colour. With no colours it lands on the leading text entry at 0.
        Document.SeparatorIndex =
          Document.Items.Count - 1;

        Document.Items.Add(
          ResourceLookup.GetText(
            EncodedStringTable.GetString(776)));

        // The handler is detached so neither the reset to 0 nor the re-pick fires
        // OnLabelColorIndexChanged. It is reattached just before EndUpdate.
        Document.SelectedIndexChanged -= OnLabelColorIndexChanged;
        Document.SelectedIndex = 0;

        if (hasSelection) {
            int index = 0;

            foreach (object item in Document.Items) {
                // selected was read from this same converted list, so like is compared with like.
                // If nothing matches, index 0 stays selected.
                if (item is Color && selected.Equals(item)) {
                    Document.SelectedIndex = index;
                    break;
                }

                index++;
            }
        }

        Document.SelectedIndexChanged += OnLabelColorIndexChanged;
        Document.EndUpdate();
    }

    void
      BuildTabGroups() {
        // Each list fixes the order in which ShowTabGroup adds its pages to the tab host. Group 3
        // uses extraTabPages.
        primaryTabPages =
          new
            List<TabPage>() {
                highlightTab,
                bumpTab,
                reflectionTab,
                strokeAnimationTab,
                otherTab,
                zoneColorTab,
                zoneListTab,
                conditionTab,
                viewportTab,
            };

        secondaryTabPages =
          new
            List<TabPage>() {
                gradationOffsetTab,
                highlightDesignTab,
                shadowBlendTab,
                lightColorTab,
                zoneAntialiasingTab,
                lightInfluenceTab,
                transparentMtlTab,
            };

        tertiaryTabPages =
          new
            List<TabPage>() {
                replaceLineColorTab,
                mtlEdgeDetectionTab
            };

        extraTabPages =
          new
            List<TabPage>() {
                lineBasicTab,
                linesetIdTab,
                visibleLineBrushTab,
                visibleLineEdgeDetectionTab,
                visibleLineAttenuationTab,
                hiddenLineBrushTab,
                hiddenLineEdgeDetectionTab,
                hiddenLineAttenuationTab,
                dataTabH
            };
    }

    /// <summary>
    /// Only 0 to 3 pick a group; any other value leaves pages null and ToArray throws after the tab
    /// handler has been detached.
    /// </summary>
    void
      ShowTabGroup(int group) {
        List<TabPage> pages = null;

        // Groups 0 to 2 show gridView, and only group 3 swaps it for lineGrid.
        gridView.Visible = true;
        lineGrid.Visible = false;

        switch (group) {
            default:
                break;

            case 0:
                pages = primaryTabPages;
                break;

            case 1:
                pages = secondaryTabPages;
                break;

            case 2:
                pages = tertiaryTabPages;
                break;

            case 3:
                pages = extraTabPages;

                gridView.Visible = false;
                lineGrid.Visible = true;
                break;
        }

        TabHost.SelectedIndexChanged -= OnTabSelected;

        TabHost.SuspendLayout();
        // viewportTab is re-enabled on every switch, before the pages are replaced.
        viewportTab.Enabled = true;
        TabHost.TabPages.Clear();
        TabHost.TabPages.AddRange(
          pages.ToArray());
        TabHost.ResumeLayout();

        // Columns are rebuilt for the same group after the new pages exist. OnTabSelected is still
        // detached here, so selection changes caused by the page swap never reach it.
        AddColumnsToGrid(
          0,
          group);

        TabHost.SelectedIndexChanged += OnTabSelected;
        TabHost.Invalidate();
    }
}
