// The sheet's reads and writes of one INode member. Out of the build (NotYet) until INode.cs comes in.

internal static class ColorKeyProvider
{
	public static System.IntPtr GetHandle(INode node) => node.NativePtr;

	public static System.IntPtr hcs(INode node) => node.NativePtr;
}

internal static class NodeOwnerReader
{
	public static INode GetOwner(INode node) => node.Parent;
}

internal static class NodeSelectionChecker
{
	public static bool IsSelected(INode node) => node.IsOpen;
}

internal static class NodeVisibilityReader
{
	public static bool IsVisible(INode node) => node.IsVisible;
}

internal static class cqr
{
	public static int mqg(INode node) => node.No;
}

internal static class aeo
{
	public static void hry(INode node, int no) => node.No = no;
}

internal static class tq
{
	public static ILineNode gwe(INode node) => node.GetLineNode();
}

internal static class ub
{
	public static ILinesetNode gxa(INode node) => node.GetLinesetNode();
}
