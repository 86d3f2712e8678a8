/// <summary>
/// Invokes the callback with the event args, and does nothing when the callback is null.
/// </summary>
internal static class ControlRefresher2
{
	public static void Refresh(ColorCallback callback, ColorMapEventArgs e) => callback?.Invoke(e);
}
