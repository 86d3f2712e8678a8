using System.Reflection;
using System.Windows.Forms;
using MaxCustomControls;

namespace Pencil4_Spreadsheet_Max.UI
{
/// <summary>
/// The About window of the sheet's system menu: the sheet's title and version. A user close only
/// hides it, so SheetForm can show the same window again.
/// </summary>
public class AboutForm : MaxForm
{
public AboutForm()
{
this.Text = ResourceLookup.GetText(EncodedStringTable.GetString(9199));
this.FormBorderStyle = FormBorderStyle.FixedDialog;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.StartPosition = FormStartPosition.CenterScreen;
this.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = EncodedStringTable.GetString(9174) + Assembly.GetExecutingAssembly().GetName().Version });
}

protected override void OnFormClosing(FormClosingEventArgs e)
{
if (e.CloseReason == CloseReason.UserClosing)
{
e.Cancel = true;
this.Hide();
}
}
}
}
