using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

// String, number and list calls of the sheet (the formula entry of GG.21 above all) and the
// settings folder calls.

internal static class BoolConverter
{
	public static bool Convert(object value) => System.Convert.ToBoolean(value);

	public static bool ToBool(object value) => System.Convert.ToBoolean(value);

	public static bool ToBoolean(object value) => System.Convert.ToBoolean(value);

	public static bool lyl(object value) => System.Convert.ToBoolean(value);
}

internal static class IntToStringConverter
{
	public static string Convert(ref int value) => value.ToString();
}

internal static class RowValueReader
{
	public static string ldo(int value) => value.ToString();
}

internal static class RefDoubleFormatter
{
	public static string hho(ref double value) => value.ToString();
}

internal static class com
{
	public static string mlw(ref float value) => value.ToString();
}

internal static class hr
{
	public static int fyp(string text) => int.Parse(text);
}

internal static class cpe
{
	public static double mng(string text) => double.Parse(text);
}

internal static class bqw
{
	public static double kqo(double value, MidpointRounding mode) => Math.Round(value, mode);
}

internal static class cos
{
	public static bool mmi(double value) => double.IsNaN(value);
}

internal static class cpd
{
	public static bool mne(double value) => double.IsInfinity(value);
}

// Guess: an int-to-int call around the node numbers of a sort tie-break.
internal static class ctt
{
	public static int mwl(int value) => Convert.ToInt32(value);
}

internal static class vk
{
	public static bool gzs(IntPtr first, IntPtr second) => first != second;
}

internal static class TextJoiner
{
	public static string Join(string first, string second, string third) => string.Concat(first, second, third);
}

internal static class TextSplitter
{
	public static string[] Split(string text, char[] separators, StringSplitOptions options) => text.Split(separators, options);
}

internal static class TextBuilderFactory
{
	public static StringBuilder Create(int capacity) => new StringBuilder(capacity);
}

internal static class bbs
{
	public static bool jmg(string text) => string.IsNullOrEmpty(text);
}

internal static class coi
{
	public static bool mlo(char c) => char.IsDigit(c);
}

internal static class hp
{
	public static char fyl(string text, int index) => text[index];
}

internal static class jf
{
	public static string gbl(string text) => text.Trim();
}

internal static class coj
{
	public static int mlq(string text, string value) => text.IndexOf(value);
}

internal static class cok
{
	public static string mls(string text, int start, int length) => text.Substring(start, length);
}

internal static class col
{
	public static string mlu(string text, int start) => text.Substring(start);
}

internal static class cop
{
	public static string mmc(string text, int index, string value) => text.Insert(index, value);
}

internal static class cps
{
	public static int moi(string first, string second) => string.Compare(first, second);
}

internal static class cox
{
	public static Regex mms(string pattern) => new Regex(pattern);
}

internal static class coy
{
	public static Match mmu(Regex regex, string text) => regex.Match(text);
}

internal static class ColumnNameWriter
{
	public static void Add(List<string> list, string name) => list.Add(name);
}

internal static class NameListReader
{
	public static string GetItem(List<string> list, int index) => list[index];
}

internal static class bkw
{
	public static string keo(List<string> list, int index) => list[index];
}

internal static class ColorAtIndex
{
	public static Color Get(List<Color> list, int index) => list[index];

	public static Color leo(List<Color> list, int index) => list[index];
}

internal static class ListCounter
{
	public static int Count(List<bool> list) => list.Count;
}

internal static class ListIndexChecker
{
	public static bool GetAt(List<bool> list, int index) => list[index];
}

internal static class ListCountReader
{
	public static int GetCount(ICollection collection) => collection.Count;
}

internal static class FolderLocator
{
	public static string GetFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
}

internal static class PathJoiner
{
	public static string Combine(string first, string second) => Path.Combine(first, second);
}

internal static class PathChecker
{
	public static bool Exists(string path) => Directory.Exists(path);
}

internal static class DirectoryCreator
{
	public static void Create(string path) => Directory.CreateDirectory(path);
}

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
