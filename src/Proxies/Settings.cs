/// <summary>
/// Returns the MtlBasic setting of the given material node.
/// </summary>
internal static class RowIndexReader
{
	public static IMtlBasicSetting lgr(IMtlNode node) => node.MtlBasic;
}
