using System.Drawing;
using Autodesk.Max;

// Calls of the sheet on its own static helper, the host's managers and the host's UI theme. Out of
// the build (NotYet) until GradationGrid, INode.cs and IApplicationContext.cs come in.

internal static class RectangleFactory
{
	public static Image kdu(Image image, int width, int height) => GradationGrid.ResizeImage(image, width, height);
}

internal static class OwnerStateWriter
{
	public static void Prepare(IUndoManager undoManager) => undoManager.Begin();
}

internal static class OwnerTitleWriter
{
	public static void SetTitle(IUndoManager undoManager, string name) => undoManager.Accept(name);
}

internal static class bua
{
	public static void kww(IMtlManager manager) => manager.LoadMtlsFromScene();
}

internal static class bym
{
	public static int lfv(IMtlManager manager) => manager.ZoneMax;
}

// 0 is the dark theme.
internal static class ThemeProvider
{
	public static int GetCurrentTheme() => (int)GlobalInterface.Instance.ColorManager.AppFrameColorTheme;

	public static int GetTheme() => (int)GlobalInterface.Instance.ColorManager.AppFrameColorTheme;
}
