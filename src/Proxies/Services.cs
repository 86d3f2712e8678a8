using Autodesk.Max;

// The host calls behind these two are not known: they do nothing.
internal static class ColorDialogCloser
{
	public static void Close() { }
}

internal static class ColorChannelWriter
{
	public static void Write(IInterface13 ip, int value, uint flags) { }
}
