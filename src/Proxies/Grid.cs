/*
 * Read a combo box's selected index, or get an enumerator over any row sequence.
 */
using System.Collections;
using System.Windows.Forms;

internal static class BindingPositionReader
{
	public static int GetPosition(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class RowEnumeratorFactory
{
	public static IEnumerator Create(IEnumerable rows) => rows.GetEnumerator();
}
