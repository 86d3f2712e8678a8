using System.Collections.Generic;

// Calls of the sheet on the nodes behind its rows. Out of the build (NotYet) until INode.cs comes in.

internal static class RowIndexReader
{
	public static IMtlBasicSetting lgr(IMtlNode node) => node.MtlBasic;

	public static IMtlBasicSetting Read(IMtlNode node) => node.MtlBasic;
}

internal static class RowHandleReader
{
	public static IMtlAdvancedSetting lgt(IMtlNode node) => node.Advanced;

	public static IMtlAdvancedSetting Read(IMtlNode node) => node.Advanced;
}

internal static class RecordKeyReader
{
	public static ILineFuncSetting lhx(IMtlNode node) => node.LineFunc;

	public static ILineFuncSetting Read(IMtlNode node) => node.LineFunc;
}

internal static class ItemHandleReader
{
	public static IUserDefinedSetting lih(IMtlNode node) => node.UserDef;

	public static IUserDefinedSetting Read(IMtlNode node) => node.UserDef;

	public static IUserDefinedSetting GetHandle(IMtlNode node) => node.UserDef;
}

// The text of the new row's tree cell (RowSelector.Select = PageRenderer.CreateNode).
internal static class RowIndexLookup
{
	public static string Lookup(IMtlNode node) => node.Name;
}

internal static class BindingResolver
{
	public static ILinesetSettings liv(ILinesetNode node) => node.Lineset;

	public static ILinesetSettings Resolve(ILinesetNode node) => node.Lineset;
}

internal static class RecordSource
{
	public static List<INode> gwg(INode node) => node.Children;

	public static List<INode> GetNodes(INode node) => node.Children;
}

internal static class EnumeratorCurrent4
{
	public static INode GetCurrent(ref List<INode>.Enumerator enumerator) => enumerator.Current;
}
