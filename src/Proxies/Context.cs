internal static class MapSettingDialog
{
	/// <summary>The picker's flag tells a changed map; the caller's flag tells a cancelled pick.</summary>
	public static IMapSetting Show(IMapPicker picker, IMapSetting current, ref bool canceled)
	{
		bool changed = false;
		current = picker.GetMap(current, ref changed);
		canceled = !changed;
		return current;
	}
}
