using System;
using System.Collections.Generic;
using System.Windows.Forms;

// Calls of the sheet on its tree grids (GridView), their row nodes (PageNode) and node lists, and
// on the scene nodes behind the rows. Out of the build (NotYet) until GridView, PageNode, their
// tree-grid bases and INode.cs come in.

internal static class RowSourceReader
{
	public static PageRenderer GetItems(GridView grid) => grid.GetRowAdapter();

	public static PageRenderer GetRows(GridView grid) => grid.GetRowAdapter();

	public static PageRenderer lin(GridView grid) => grid.GetRowAdapter();

	public static PageRenderer Read(GridView grid) => grid.GetRowAdapter();
}

internal static class RowSelector
{
	public static PageNode Select(PageRenderer nodes, string text) => nodes.CreateNode(text);
}

internal static class ItemResetter
{
	public static void Reset(PageRenderer nodes) => nodes.Clear();
}

internal static class cgx
{
	public static void lwr(PageRenderer nodes) => nodes.Clear();
}

// Unsites every node (GridView.ApplySelection), which nothing else calls.
internal static class cgv
{
	public static void lwn(GridView grid) => grid.ApplySelection();
}

internal static class RowLinkSetter
{
	public static void Link(GridView grid, DataGridViewRow row) => grid.SetCurrentRow(row);

	public static void lwp(GridView grid, DataGridViewRow row) => grid.SetCurrentRow(row);
}

internal static class byw
{
	public static PageNode lgp(GridView grid, DataGridViewRow row) => grid.AsGridRow(row);
}

// With KeyChecker and GroupKeyChecker: a row that is open (has children and is expanded), the
// state RefreshHandles keeps for the rebuild.
internal static class RowKeyReader
{
	public static PageNode GetKey(GridView grid, DataGridViewRow row) => grid.AsGridRow(row);
}

internal static class KeyChecker
{
	public static bool HasKey(PageNode node) => node.HasChildren;
}

internal static class GroupKeyChecker
{
	public static bool IsGroup(PageNode node) => node.IsExpanded();
}

// The input lock holds until the next mouse release, so the moved current cell is not undone.
internal static class GridFlagWriter
{
	public static void Set(GridView grid, bool locked) => grid.SetInputLocked(locked);
}

// Selection changes are ignored while a node expands or collapses.
internal static class ControlEnabledChecker
{
	public static bool mud(GridView grid) => grid.GetIsLoading();
}

internal static class ChildPresenceChecker
{
	public static bool HasChildren(PageNode node) => node.HasChildren;
}

internal static class ChildRowsProvider
{
	public static PageRenderer GetChildren(PageNode node) => node.GetRenderer();
}

internal static class NodeChildrenReader
{
	public static PageRenderer GetChildren(PageNode node) => node.GetRenderer();
}

internal static class ExpansionChecker
{
	public static bool IsExpanded(PageNode node) => node.IsExpanded();
}

// PageNode.IsExpandable and IsSelectable are the node's expand and collapse.
internal static class RowExpander
{
	public static void Expand(PageNode node) => node.IsExpandable();
}

internal static class RowCollapser
{
	public static void Collapse(PageNode node) => node.IsSelectable();
}

internal static class NodeParentReader
{
	public static PageNode GetParent(PageNode node) => node.GetParentNode();
}

internal static class RowOwnerReader
{
	public static PageNode GetOwner(PageNode node) => node.GetParentNode();
}

// The tree cell, whose AccentColor the caller sets (GradationGrid.8 writes it as slot.Height).
internal static class ColumnSlotProvider
{
	public static ImageCell Get(PageNode node) => node.GetCell();
}

internal static class asu
{
	public static Guid iuk(PageNode node) => node.NodeId;
}

internal static class bfs
{
	public static List<PageNode> jug() => new List<PageNode>();
}

internal static class bgm
{
	public static void jvu(List<PageNode> nodes, PageNode node) => nodes.Add(node);
}

internal static class ctl
{
	public static int mvv(List<PageNode> nodes) => nodes.Count;
}

internal static class ctm
{
	public static PageNode mvx(List<PageNode> nodes, int index) => nodes[index];
}

internal static class NodeListEnumeratorFactory
{
	public static List<PageNode>.Enumerator Create(List<PageNode> nodes) => nodes.GetEnumerator();
}

internal static class NodeListEnumeratorMoveNext
{
	public static bool MoveNext(ref List<PageNode>.Enumerator nodes) => nodes.MoveNext();
}

internal static class NodeListEnumeratorCurrent
{
	public static PageNode GetCurrent(ref List<PageNode>.Enumerator nodes) => nodes.Current;
}

internal static class ItemEnumeratorFactory
{
	public static IEnumerator<ItemBase> Create(IEnumerable<ItemBase> items) => items.GetEnumerator();
}

internal static class ItemEnumeratorCurrent
{
	public static ItemBase GetCurrent(IEnumerator<ItemBase> items) => items.Current;
}

internal static class NodeStateReader
{
	public static int GetState(INode node) => node.SelectedState;
}

internal static class NodeListWriter
{
	public static void Add(List<INode> nodes, INode node) => nodes.Add(node);
}
