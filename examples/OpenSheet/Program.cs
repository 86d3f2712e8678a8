using System;
using System.Windows.Forms;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.UI;

/// <summary>
/// Does the host's part and no more: loads the scene file named on the command line into the host
/// stand-in and shows the sheet as the host's menu command does, until the window is hidden.
/// </summary>
static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		StandIn.Load(args[0]);
		using (SheetForm form = new SheetForm())
		{
			form.VisibleChanged += delegate { if (!form.Visible) Application.ExitThread(); };
			form.Show();
			Application.Run();
		}
	}
}
