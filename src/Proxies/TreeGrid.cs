/// <summary>
/// Calls UpdateLayout on the given cell and does nothing else.
/// </summary>
internal static class atj
{
	public static void ivo(CellBase cell) => cell.UpdateLayout();
}
