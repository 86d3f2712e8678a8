/*
 * Tree rows for a GridView: each node gets a new id, including on Clone; its child list is created
 * on first request; Expand and Collapse go through the owning grid. Expanded and visible flags are
 * kept on the node. First and last visible sibling tests compare visible indices among the
 * parent's children.
 */
using System;
using System.Windows.Forms;

internal sealed class PageNode : ItemBase
{
	public Guid NodeId = Guid.NewGuid();

	protected internal PageNode(GridView grid) : base(grid)
	{
		Height = ConstantProvider.GetInt(59);
		ScaleHeight();
	}

	public PageNode()
	{
		Height = ConstantProvider.GetInt(59);
		ScaleHeight();
	}

	public GridView GetOwner()
	{
		return _grid as GridView;
	}

	public override object Clone()
	{
		PageNode node = (PageNode)base.Clone();
		// The base clone carries the source's id, so a new one is assigned here; otherwise the
		// copy and the source would share an id.
		node.NodeId = Guid.NewGuid();
		return node;
	}

	protected internal void ClearCells()
	{
		foreach (DataGridViewCell cell in Cells)
		{
			ImageCell imageCell = cell as ImageCell;
			if (imageCell != null)
			{
				imageCell.Detach();
			}
		}
		// Each ImageCell is detached first, then the node is marked as not sited.
		_isSited = false;
	}

	public override bool Collapse()
	{
		return ((GridView)_grid).CollapseNode(this);
	}

	public override bool Expand()
	{
		if (_grid != null)
		{
			return ((GridView)_grid).ExpandNode(this);
		}
		// With no grid attached there is nothing to redraw, so Expand only records the flag and
		// reports success.
		_isExpanded = true;
		return true;
	}

	/// <summary>
	/// The child list is created on first use, so asking for it always gives a non-null list.
	/// </summary>
	public PageRenderer GetNodes()
	{
		if (_children == null)
		{
			_children = new PageRenderer(this);
		}
		return (PageRenderer)_children;
	}

	public PageNode GetParentNode()
	{
		return _parent as PageNode;
	}

	public ImageCell GetCell()
	{
		return _treeCell as ImageCell;
	}

	public bool IsExpanded()
	{
		return _isExpanded;
	}

	internal void SetExpanded(bool expanded)
	{
		_isExpanded = expanded;
	}

	public bool IsVisible()
	{
		return _isVisible;
	}

	internal void SetVisible(bool visible)
	{
		_isVisible = visible;
	}

	public bool IsFirstVisibleSibling()
	{
		bool result = true;
		// Every child of the parent is scanned, this node included. With visible siblings at index
		// 0 and 2 and this node at 1, the node at 0 makes the result false.
		foreach (PageNode sibling in GetParentNode().GetNodes())
		{
			if (sibling.Visible && sibling.Index < Index)
			{
				result = false;
			}
		}
		return result;
	}

	public bool IsLastVisibleSibling()
	{
		bool result = true;
		PageNode parent = GetParentNode();
		// A node with no parent, or whose parent has no children, counts as last.
		if (parent != null && parent.HasChildren)
		{
			foreach (PageNode sibling in parent.GetNodes())
			{
				if (sibling.Visible && sibling.Index > Index)
				{
					result = false;
				}
			}
		}
		return result;
	}
}
