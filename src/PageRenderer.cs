/*
 * Child list of a PageNode: it adds nodes and sets the first cell's text, or hides that text based
 * on the node's Tag.
 */
using System;

internal sealed class PageRenderer : ControlBase
{
	public PageRenderer(PageNode owner) : base(owner)
	{
	}

	public void Initialize(PageNode node)
	{
		Add(node);
		((ImageCell)node.Cells[0]).IsTextHidden = Convert.ToBoolean(node.Tag);
	}

	public PageNode CreateNode(string text)
	{
		PageNode node = new PageNode();
		Add(node);
		node.Cells[0].Value = text;
		return node;
	}
}
