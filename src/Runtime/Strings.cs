using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

/// <summary>
/// The code's hidden strings. Nothing is decoded: an id comes back as its own invariant decimal
/// text, so a name written and looked up through the same id matches.
/// </summary>
internal static class EncodedStringTable
{
	public static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);
}

/// <summary>Display text for a key from the plug-in's resources; the key itself where there is none.</summary>
internal static class ResourceLookup
{
	public static string GetText(string key) => Pencil4_Spreadsheet.Properties.Resources.ResourceManager().GetString(key) ?? key;
}

internal static class ResourceManagerFactory
{
	public static ResourceManager Create(string baseName, Assembly assembly) => new ResourceManager(baseName, assembly);
}

internal static class ResourceTypeHelper
{
	public static Assembly GetAssembly(Type type) => type.Assembly;
}

internal static class TypeHandleProvider
{
	public static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
}

internal static class ResourceLoader
{
	public static object GetObject(ResourceManager manager, string name, CultureInfo culture) => manager.GetObject(name, culture);
}

internal static class ResourceAssembly
{
	public static ResourceManager GetResourceManager() => Pencil4_Spreadsheet.Properties.Resources.ResourceManager();
}
