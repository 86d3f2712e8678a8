using System.Drawing;
using System.Windows.Forms;

internal static class atj
{
	public static void ivo(CellBase cell) => cell.UpdateLayout();
}
