using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A DataGridView whose rows are tree nodes: a node has a row only while its parent is the root
/// or is shown and expanded.
/// </summary>
internal class TreeGridBase : DataGridView
{
	protected bool disposed, inputLocked, isExpanding;
	// Lets an expanded node be expanded again (the tree cell reads it as "virtual nodes" and then
	// draws the glyph even on a node without children).
	protected internal bool allowRepeatedExpand;
	protected ItemBase rootNode;
	public bool ShowLines = true;

	protected virtual void OnNodeCollapsing(NodeCollapsingEventArgs e) { }

	protected virtual void OnNodeCollapsed(NodeCollapsedEventArgs e) { }

	protected virtual void OnNodeExpanding(NodeExpandingEventArgs e) { }

	protected virtual void OnNodeExpanded(NodeExpandedEventArgs e) { }

	/// <summary>
	/// Gives the node its row, after its parent's row or after the rows of its previous sibling's
	/// subtree, then does the same for its children when it is expanded.
	/// </summary>
	protected internal virtual void SiteNode(ItemBase node)
	{
		int position = node._parent._children.IndexOf(node);
		ItemBase previous = position > 0 ? node._parent._children[position - 1] : node._parent;
		int index = previous.IsRoot ? 0 : previous.Index + 1;
		if (previous != node._parent)
		{
			while (index < Rows.Count && ((ItemBase)Rows[index]).Level > previous.Level)
				index++;
		}
		Rows.Insert(index, node);
		if (node._isExpanded && node._children != null)
		{
			foreach (ItemBase child in node._children)
				SiteNode(child);
		}
	}

	protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
	{
		base.OnRowsAdded(e);
		// Each new row's node is sited; its tree cell keeps its own padding and takes the indent of
		// the node's depth.
		for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
		{
			ItemBase node = (ItemBase)Rows[i];
			node._grid = this;
			node._isSited = true;
			node._treeCell = node.Cells[0] as CellBase;
			(node._treeCell as ImageCell)?.Initialize();
		}
	}
}

internal sealed class NodeCollapsingEventArgs : CancelEventArgs { public NodeCollapsingEventArgs(ItemBase node) { } }

internal sealed class NodeCollapsedEventArgs : EventArgs { public NodeCollapsedEventArgs(ItemBase node) { } }

internal sealed class NodeExpandingEventArgs : CancelEventArgs { public NodeExpandingEventArgs(ItemBase node) { } }

internal sealed class NodeExpandedEventArgs : EventArgs { public NodeExpandedEventArgs(ItemBase node) { } }

/// <summary>
/// A tree node and its row. Level is 0 for the root and 1 for its children.
/// </summary>
internal abstract class ItemBase : DataGridViewRow
{
	internal TreeGridBase _grid;
	internal ItemBase _parent;
	internal ControlBase _children;
	internal CellBase _treeCell;
	internal bool _isSited, _isExpanded, _isVisible;
	public bool IsRoot;
	public Image Image;

	protected ItemBase()
	{
	}

	protected ItemBase(TreeGridBase grid)
	{
		_grid = grid;
	}

	public bool IsSited => _isSited;

	public bool HasChildren => _children != null && _children.Count > 0;

	public int Level => _parent == null ? 0 : _parent.Level + 1;

	public abstract bool Collapse();

	public abstract bool Expand();

	protected void ScaleHeight()
	{
		using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
			Height = (int)(Height * graphics.DpiY / 96f);
	}
}

/// <summary>
/// The children of a node. A child added here takes the node's grid and gets its cells from it at
/// once, and it gets a row at once when the node is the root or is shown and expanded.
/// </summary>
internal class ControlBase : Collection<ItemBase>
{
	private readonly ItemBase owner;

	public ControlBase(ItemBase owner)
	{
		this.owner = owner;
	}

	protected override void InsertItem(int index, ItemBase item)
	{
		item._parent = owner;
		item._grid = owner._grid;
		item.CreateCells(item._grid);
		base.InsertItem(index, item);
		if (owner.IsRoot || (owner._isSited && owner._isExpanded))
			owner._grid.SiteNode(item);
	}
}

/// <summary>
/// The tree cell: indentWidth is the indent per level, contentStart where the content starts,
/// unsitedPadding the padding before the cell is sited, and imageOffsetY the image's vertical
/// offset.
/// </summary>
internal class CellBase : DataGridViewTextBoxCell
{
	protected int indentWidth, indentMargin, glyphWidth, contentStart, imageWidth, imageHeight, imageOffsetY;
	protected bool isSited;
	protected Padding unsitedPadding;

	public ItemBase OwningNode => OwningRow as ItemBase;

	public int Level => OwningNode.Level;

	public int GlyphMargin => (Level - 1) * indentWidth + indentMargin;

	// Lays the cell out for its node's depth and image.
	protected internal virtual void UpdateLayout()
	{
	}

	protected internal void Detach()
	{
		Style.Padding = unsitedPadding;
		isSited = false;
	}
}

/// <summary>
/// The tree column.
/// </summary>
internal class ViewBase : DataGridViewTextBoxColumn
{
}
