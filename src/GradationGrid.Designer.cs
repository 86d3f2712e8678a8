using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
	private void FillNitrousViewport(INitrousViewportSetting e, PageNode m)
	{
		DataGridViewComboBoxCell lookupCell = (DataGridViewComboBoxCell)m.Cells[gridView.Columns[EncodedStringTable.GetString(4135)].Index];
		int selectedIndex = (int)e.Shading;
		lookupCell.Value = (((IListSource)viewportShadingColumn.DataSource).GetList()[selectedIndex] as DataRowView).Row[ConstantProvider.GetInt(0)].ToString();

		((DataGridViewCheckBoxCell)m.Cells[gridView.Columns[EncodedStringTable.GetString(4137)].Index]).Value = e.TexOn;
	}
}
