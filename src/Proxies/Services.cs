using Autodesk.Max;
using Autodesk.Max.GlobalDelegates;

// Calls of the host services (Max_IF, VersionCheck) on the host's global and core interfaces.

internal static class ColorContext
{
	public static IGlobal GetInterface() => GlobalInterface.Instance;
}

internal static class InterfaceFactory
{
	public static IInterface13 Create(IGlobal global) => global.COREInterface13;
}

internal static class AcceleratorState
{
	public static bool IsEnabled(IGlobal global) => global.COREInterface.AcceleratorsEnabled;
}

internal static class AcceleratorEnabler
{
	public static void Enable(IGlobal global) => global.COREInterface.EnableAccelerators();
}

internal static class AcceleratorDisabler
{
	public static void Disable(IGlobal global) => global.COREInterface.DisableAccelerators();
}

internal static class FlagReader2
{
	public static uint Read(IGlobal global) => global.Get3DSMAXVersion();
}

internal static class NotifyRegistrar
{
	public static void Register(IGlobal global, Delegate5 proc, object param, SystemNotificationCode code) => global.RegisterNotification(proc, param, code);
}

internal static class NotifyUnregistrar
{
	public static void Unregister(IGlobal global, Delegate5 proc, object param) => global.UnRegisterNotification(proc, param);
}

// Release and Dispose stand paired around the picker's writes into the scene: scene redraw is held
// meanwhile (a guess from the comment at the call site).
internal static class InterfaceReleaser
{
	public static void Release(IInterface13 ip) => ip.DisableSceneRedraw();
}

internal static class InterfaceDisposer
{
	public static void Dispose(IInterface13 ip) => ip.EnableSceneRedraw();
}

// The host calls behind these three are not known: they do nothing.
internal static class ColorDialogCloser
{
	public static void Close() { }
}

internal static class ColorChannelReader
{
	public static int Read(IInterface13 ip) => 0;
}

internal static class ColorChannelWriter
{
	public static void Write(IInterface13 ip, int value, uint flags) { }
}
