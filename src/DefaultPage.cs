internal sealed class DefaultPage : ViewBase
{
	public DefaultPage()
	{
		// Rows added to this page are cloned from a PageNode template, so each gets a fresh NodeId
		// through Clone.
		RowTemplate = new PageNode();
	}
}
