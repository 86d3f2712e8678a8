// Calls of the data layer: the host's global interface, safe wrappers of host objects, colour conversions and a colour table's copy.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;

internal static class G
{
	public static IGlobal Global => GlobalInterface.Instance;
}

internal static class DataExtensions
{
	public static SafeIRefTarget MakeSafe(this IReferenceTarget target) => new SafeIRefTarget(target);

	public static SafeITexmap ToSafe(this ITexmap map) => new SafeITexmap(map);

	public static SafeCustAttrib ToSafe(this ICustAttrib attrib) => new SafeCustAttrib(attrib);

	public static ITexmap ToITexmap(this SafeITexmap map) => map.Texmap;

	public static Color ToColor(this IColor color) => ColorInterop.ColorFromIColor(color);

	public static IColor ToMaxIColor(this Color color) => ColorInterop.IColorFromColor(color);

	public static Dictionary<nint, Color> ShallowCopy(this Dictionary<nint, Color> colors) => new Dictionary<nint, Color>(colors);
}
