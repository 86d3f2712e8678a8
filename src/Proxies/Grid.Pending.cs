using System.Collections.Generic;

// Calls of the sheet on the scene nodes behind the rows. Out of the build (NotYet) until INode.cs
// comes in.

internal static class NodeStateReader
{
	public static int GetState(INode node) => node.SelectedState;
}

internal static class NodeListWriter
{
	public static void Add(List<INode> nodes, INode node) => nodes.Add(node);
}
