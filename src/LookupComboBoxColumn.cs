/*
 * A grid column whose cells, cloned from its template, are LookupComboBoxCell instances.
 */
using System.Windows.Forms;

internal sealed class LookupComboBoxColumn : DataGridViewComboBoxColumn
{
	public LookupComboBoxColumn()
	{
		base.CellTemplate = new LookupComboBoxCell();
	}
}
