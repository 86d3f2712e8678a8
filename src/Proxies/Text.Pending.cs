using System.Collections.Generic;
using System.Text;

// Node lists of the sheet and its settings file (GradationGrid.IniFileNative). Out of the build
// (NotYet) until INode.cs and GradationGrid come in.

internal static class NodeListFactory
{
	public static List<INode> Create() => new List<INode>();
}

internal static class NodeListUtil
{
	public static List<INode>.Enumerator GetEnumerator(List<INode> list) => list.GetEnumerator();
}

internal static class EnumeratorMover
{
	public static bool MoveNext(ref List<INode>.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class LogWriter
{
	public static void WriteValue(string section, string key, string value, string filePath) => GradationGrid.IniFileNative.WritePrivateProfileString(section, key, value, filePath);
}

internal static class ReportWriter
{
	public static void ReadValue(string section, string key, string defaultValue, StringBuilder result, int size, string filePath) => GradationGrid.IniFileNative.GetPrivateProfileString(section, key, defaultValue, result, size, filePath);
}
