internal sealed class DefaultPage : ViewBase
{
	public DefaultPage()
	{
		// The cells of the tree column are tree cells.
		CellTemplate = new ImageCell();
	}
}
