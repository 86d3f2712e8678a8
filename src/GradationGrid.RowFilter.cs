/*
 * Controls row visibility in the grid's page-node tree and refreshes the gradation editor when a
 * cell is entered. Show methods mark nodes visible: whole subtrees downward from the grid's top
 * level, and parent chains upward from a node or from each cell model. The grid is rebuilt when
 * the refresh timer ticks or a chosen key is pressed in the filter box. ApplyNodeFilter runs the
 * material manager's filter first and then copies the nodes' visibility onto the grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    private void HandleCellEnterReleaseEditor(object sender, DataGridViewCellEventArgs e)
    {
        // The cell's text is captured before the editor is refreshed, and the refresh runs only
        // when an editor exists and is currently shown.
        OnCellEnterCaptureText(sender, e);
        if (activeEditor != null)
        {
            if (activeEditor.IsShown)
            {
                UpdateGradationEditor();
            }
        }
    }

    private void HandleCellPaint(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void HandleCellValueChanged2(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void HandleRowEnter(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void HandleRowLeave(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void HandleCellBeginEdit(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void HandleCellEndEdit2(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void ShowChildRows(PageNode node)
    {
        // Each child item is cast to PageNode, so any other ItemBase throws InvalidCastException.
        // The finally block still disposes the enumerator when that happens.
        IEnumerator<ItemBase> items = node.GetNodes().GetEnumerator();
        try
        {
            // Every direct child is made visible, then its own children, down the whole subtree.
            while (items.MoveNext())
            {
                PageNode child = (PageNode)items.Current;
                child.Visible = true;
                ShowChildRows(child);
            }
        }
        finally
        {
            if (items != null)
            {
                items.Dispose();
            }
        }
    }

    private void ShowAllRows(GridView grid)
    {
        // The walk starts at the grid's top-level nodes and uses ShowChildRows for everything
        // below them, so every node in the tree ends up visible.
        IEnumerator<ItemBase> items = grid.GetNodes().GetEnumerator();
        try
        {
            while (items.MoveNext())
            {
                PageNode child = (PageNode)items.Current;
                child.Visible = true;
                ShowChildRows(child);
            }
        }
        finally
        {
            if (items != null)
            {
                items.Dispose();
            }
        }
    }

    private void OnRefreshTick(object sender, EventArgs e)
    {
        // The timer is stopped before rebuilding, so one start leads to one rebuild and not to
        // repeated rebuilds.
        refreshTimer.Stop();
        RebuildGrid(true);
    }

    private void OnFilterKeyDown(object sender, KeyEventArgs e)
    {
        if ((int)e.KeyCode == ConstantProvider.GetInt(10))
        {
            // The filter is applied at once, and the key press is suppressed so the text box does
            // not handle it as well.
            RebuildGrid(true);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    private string[] SplitTokens(string text)
    {
        char[] separators = new char[ConstantProvider.GetInt(7)];
        separators[0] = (char)ConstantProvider.GetInt(21);
        separators[1] = (char)ConstantProvider.GetInt(167);
        // RemoveEmptyEntries drops the empty pieces between neighbouring separators. For example,
        // two separators in a row give no extra token, and blank text gives an empty array.
        return text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
    }

    // A node is listed when its name holds each word of the name box, ignoring case (an empty box
    // lists all), or when a node under it is listed, so a matching row keeps its parents.
    private bool IsListed(INode node)
    {
        return SplitTokens(FilterBox.Text).All(word => node.Name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0) || node.Children.Any(IsListed);
    }

    private void ShowWithAncestors(PageNode node)
    {
        // The recursion reaches the root before setting any flag, so nodes become visible from the
        // root down to this node.
        if (node.GetParentNode() != null)
        {
            ShowWithAncestors(node.GetParentNode());
        }
        node.Visible = true;
    }

    private void ShowCellModelAncestors()
    {
        List<PageNode>.Enumerator enumerator = cellModels.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                PageNode node = enumerator.Current;
                // Only the parents of each cell model are shown. The model node keeps its own
                // Visible value.
                while (node.GetParentNode() != null)
                {
                    node = node.GetParentNode();
                    node.Visible = true;
                }
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    private void ApplyNodeFilter()
    {
        GetMtlManager().Filter(UseAccent);
        IEnumerator rows;
        IDisposable disposable;
        if (UseAccent)
        {
            rows = RowEnumeratorFactory.Create(gridView.Rows);
            try
            {
                while (rows.MoveNext())
                {
                    DataGridViewRow row = (DataGridViewRow)rows.Current;
                    INode node = GetRowItem(gridView, row);
                    // Rows whose node is visible are left as they are. This branch hides rows and
                    // never re-shows them.
                    if (!node.IsVisible)
                    {
                        row.Visible = node.IsVisible;
                    }
                }
            }
            finally
            {
                disposable = rows as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        else
        {
            rows = RowEnumeratorFactory.Create(gridView.Rows);
            try
            {
                // With UseAccent off, every row is shown no matter what the node filter decided.
                while (rows.MoveNext())
                {
                    ((DataGridViewRow)rows.Current).Visible = true;
                }
            }
            finally
            {
                disposable = rows as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
