/*
 * Hosts the gradation grid as a window owned by the Max main window and ties a companion gradation
 * form's visibility to its own. The constructor builds the grid, the gradation form, the pencil
 * manager and the scene delegate, then restores saved window positions and sizes from an INI
 * settings file. Native calls add an About item to the system menu, set the window's owner, and
 * show or hide two other top-level windows, which are found by title. Closing by the user only
 * hides the form. The size and location saved at minimize are passed to the grid on activation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.Max;
using MaxCustomControls;
using Pencil4_Spreadsheet_Max.Data;
using Pencil4_Spreadsheet_Max.Max_IF;

namespace Pencil4_Spreadsheet_Max.UI
{
/// <summary>
/// A Max form that keeps its last normal bounds, and the gradation form's visibility, across
/// minimizing and hiding.
/// </summary>
public class SheetForm : MaxForm
{
/// <summary>
/// Win32 entry points for INI reading, window ownership, showing windows and editing the system
/// menu.
/// </summary>
internal static class NativeMethods
{
[DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
internal static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

[DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Unicode)]
internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

[DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Unicode)]
internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

[DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

[DllImport("USER32.DLL", EntryPoint = "GetSystemMenu", CharSet = CharSet.Unicode)]
internal static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

[DllImport("USER32.DLL", EntryPoint = "AppendMenu", CharSet = CharSet.Unicode)]
internal static extern bool AppendMenu(IntPtr hMenu, uint uFlags, uint uIDNewItem, string lpNewItem);
}

private const int WM_SYSCOMMAND = 0x0112;
private const int SC_MINIMIZE = 0xF020;
private const int GWL_HWNDPARENT = -8;
private const uint MF_STRING = 0x0000;
private const uint MF_SEPARATOR = 0x0800;
private const int SW_HIDE = 0;
private const int SW_SHOW = 5;
/// <summary>
/// Serves both as the command ID of the appended system-menu item and as the WM_SYSCOMMAND value
/// that WndProc checks for it.
/// </summary>
private const int AboutMenuId = 0;

private MaxDelegate maxDelegate;
private MaxPencilManager pencilManager;
private GradationForm gradationForm;
private AboutForm aboutForm;
/// <summary>
/// Size captured just before a minimize, so that Activated can report real bounds while the form is
/// minimized.
/// </summary>
private Size normalSize;
private Point normalLocation;
/// <summary>
/// Gradation form visibility remembered when this form hides, then restored when it shows again.
/// </summary>
private bool gradationFormVisible;
private IContainer components;
private GradationGrid gradationGrid;

/// <summary>
/// Reads one key from the grid's settings file; when the key is missing, the default is copied
/// instead, and values longer than the 255-character buffer come back truncated.
/// </summary>
private string ReadIniValue(string section, string key, string defaultValue)
{
StringBuilder buffer = new StringBuilder(255);
NativeMethods.GetPrivateProfileString(section, key, defaultValue, buffer, 255, this.gradationGrid.GetSettingsPath());
return buffer.ToString();
}

/// <summary>
/// Multiplies the current sizes and positions by the screen DPI over 96; at 144 DPI a width of 800
/// becomes 1200.
/// </summary>
private void ScaleToDpi()
{
using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
{
float dpi = g.DpiX / 96.0F;
float dpiy = g.DpiY / 96.0F;
this.Size = new Size((int) (this.Size.Width * dpi), (int) (this.Size.Height * dpiy));
this.Location = new Point((int) (this.Location.X * dpi), (int) (this.Location.Y * dpiy));
this.gradationForm.Location = new Point((int) (this.gradationForm.Location.X * dpi), (int) (this.gradationForm.Location.Y * dpiy));
}
}

/// <summary>
/// Restores this form's position and size and the gradation form's position; int.Parse throws if a
/// stored value is not an integer.
/// </summary>
private void LoadLayout()
{
string xText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(9578), EncodedStringTable.GetString(9724));
string yText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(9322), EncodedStringTable.GetString(9724));
int x = int.Parse(xText);
int y = int.Parse(yText);
bool xOffScreen = true;
bool yOffScreen = true;
		// A coordinate counts as on screen only if it lies strictly inside some screen's range;
		// with one screen at X 0 and width 1920, x = 0 fails and is reset to 16.
		foreach (var screen in Screen.AllScreens)
{
if (x > screen.Bounds.X && x < screen.Bounds.X + screen.Bounds.Width)
{
xOffScreen = false;
}
if (y > screen.Bounds.Y && y < screen.Bounds.Y + screen.Bounds.Height)
{
yOffScreen = false;
}
}

if (xOffScreen)
{
x = 16;
}
if (yOffScreen)
{
y = 16;
}
this.Location = new Point(x, y);

string widthText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(10093), EncodedStringTable.GetString(10098));
string heightText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(9343), EncodedStringTable.GetString(9255));
this.Size = new Size(int.Parse(widthText), int.Parse(heightText));

// The gradation form's defaults are this form's just-restored coordinates, so with no saved entry
// it opens at the same point.
xText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(9440), this.Location.X.ToString());
yText = this.ReadIniValue(this.gradationGrid.Name, EncodedStringTable.GetString(9467), this.Location.Y.ToString());
int gradationX = int.Parse(xText);
int gradationY = int.Parse(yText);
xOffScreen = true;
yOffScreen = true;
		foreach (var screen in Screen.AllScreens)
{
if (gradationX > screen.Bounds.X && gradationX < screen.Bounds.X + screen.Bounds.Width)
{
xOffScreen = false;
}
if (gradationY > screen.Bounds.Y && gradationY < screen.Bounds.Y + screen.Bounds.Height)
{
yOffScreen = false;
}
}

if (xOffScreen)
{
gradationX = 33;
}
if (yOffScreen)
{
gradationY = 33;
}
this.gradationForm.Location = new Point(gradationX, gradationY);
// Runs after every stored value is applied, so the restored coordinates are scaled as well.
this.ScaleToDpi();
}

public void maxCloseHandle()
{
base.Hide();
}

private string TrimVersion(string version)
{
int dotCount = 0;
char[] array = version.ToCharArray();
StringBuilder stringBuilder = new StringBuilder();
for (int i = 0; i < array.Length; i++)
{
char c = array[i];
if (c == '.')
{
dotCount++;
if (dotCount == 3)
{
break;
}
stringBuilder.Append('.');
}
else
{
stringBuilder.Append(c);
}
}
return stringBuilder.ToString();
}

public SheetForm()
{
// InitializeComponent must run first, because the gradation form, the settings path and LoadLayout
// all use the grid it creates.
this.InitializeComponent();
this.gradationForm = new GradationForm(this.gradationGrid);
this.gradationForm.StartPosition = FormStartPosition.Manual;
this.aboutForm = new AboutForm();
// Reading Handle creates the window handle here, before the manager and the owner change need it.
this.pencilManager = new MaxPencilManager(this.Handle);
this.gradationGrid.Initialize(this.pencilManager, this.gradationForm);
this.maxDelegate = new MaxDelegate(this.gradationGrid, this);
FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
this.Text = EncodedStringTable.GetString(9174) + this.TrimVersion(versionInfo.FileVersion);
this.gradationGrid.Font = this.Font;
// Setting the owner to the Max main window keeps this form above it and hides it when Max
// minimizes.
NativeMethods.SetWindowLong(this.Handle, GWL_HWNDPARENT, (uint) GlobalInterface.Instance.COREInterface.MAXHWnd.ToInt32());
this.LoadLayout();
}

protected override void OnStyleChanged(EventArgs e)
{
base.OnStyleChanged(e);
}

protected override void OnSizeChanged(EventArgs e)
{
base.OnSizeChanged(e);
}

protected override void WndProc(ref Message m)
{
if (m.Msg == WM_SYSCOMMAND)
{
int command = m.WParam.ToInt32();
// The About command is handled here and returned without base processing; the About form is shown
// only if not already visible.
if (command == AboutMenuId)
{
if (!this.aboutForm.Visible)
{
this.aboutForm.Show();
}
return;
}
if (command == SC_MINIMIZE)
{
// Saved before base processing minimizes the window, while Size and Location still hold the normal
// bounds.
this.normalSize = this.Size;
this.normalLocation = this.Location;
}
}
base.WndProc(ref m);
}

private void SheetForm_SizeChanged(object sender, EventArgs e)
{
}

private void SheetForm_StyleChanged(object sender, EventArgs e)
{
}

private void SheetForm_LocationChanged(object sender, EventArgs e)
{
}

private void SheetForm_FormClosing(object sender, FormClosingEventArgs e)
{
// A user's close is cancelled, so the form is only hidden and its instance is reused; a shutdown
// or an application exit closes it.
if (e.CloseReason == CloseReason.UserClosing)
{
e.Cancel = true;
this.maxCloseHandle();
}
}

private void SheetForm_Load(object sender, EventArgs e)
{
// Appends a separator and a localized About entry to the window's system menu.
IntPtr menu = NativeMethods.GetSystemMenu(this.Handle, 0u);
NativeMethods.AppendMenu(menu, MF_SEPARATOR, 0u, string.Empty);
NativeMethods.AppendMenu(menu, MF_STRING, (uint) AboutMenuId, ResourceLookup.GetText(EncodedStringTable.GetString(9199)));
}

private void SheetForm_Activated(object sender, EventArgs e)
{
this.maxDelegate.Activate();
Size size = this.Size;
Point location = this.Location;
// A minimized form reports its minimized bounds, so the bounds saved in WndProc are sent instead.
if (this.WindowState == FormWindowState.Minimized)
{
	size = this.normalSize;
	location = this.normalLocation;
}
this.gradationGrid.UpdateBounds(location, size);
}

private void SheetForm_VisibleChanged(object sender, EventArgs e)
{
if (this.gradationForm != null)
{
	if (base.Visible)
	{
		this.gradationForm.Visible = this.gradationFormVisible;
		// Of the two windows found by title, only the first that exists is shown; the second is
		// touched only when the first is absent.
		IntPtr shownHwnd = NativeMethods.FindWindow(null, EncodedStringTable.GetString(9096));
		IntPtr shownHwnd2 = NativeMethods.FindWindow(null, EncodedStringTable.GetString(9138));
		if (shownHwnd != IntPtr.Zero)
		{
			NativeMethods.ShowWindow(shownHwnd, SW_SHOW);
			return;
		}
		if (shownHwnd2 != IntPtr.Zero)
		{
			NativeMethods.ShowWindow(shownHwnd2, SW_SHOW);
		}
		return;
	}
	// Records whether the gradation form was open before hiding it, so the next show can restore
	// it.
	this.gradationFormVisible = this.gradationForm.Visible;
	IntPtr hwnd = NativeMethods.FindWindow(null, EncodedStringTable.GetString(9096));
	IntPtr hwnd2 = NativeMethods.FindWindow(null, EncodedStringTable.GetString(9138));
	this.gradationForm.Visible = false;
	if (hwnd != IntPtr.Zero)
	{
		NativeMethods.ShowWindow(hwnd, SW_HIDE);
		return;
	}
	if (hwnd2 != IntPtr.Zero)
	{
		NativeMethods.ShowWindow(hwnd2, SW_HIDE);
	}
}
}

protected override void Dispose(bool disposing)
{
if (disposing && this.components != null)
{
	this.components.Dispose();
}
if (disposing)
{
	// A disposed sheet takes no more scene notifications.
	this.maxDelegate?.unregister();
}
base.Dispose(disposing);
}

/// <summary>
/// Builds a grid that fills the client area and wires the form events; the size, style and location
/// handlers do nothing.
/// </summary>
private void InitializeComponent()
{
this.gradationGrid = new GradationGrid();
this.SuspendLayout();
this.gradationGrid.BackColor = Color.FromArgb(68, 68, 68);
this.gradationGrid.Dock = DockStyle.Fill;
this.gradationGrid.Location = new Point(0, 0);
this.gradationGrid.Name = EncodedStringTable.GetString(8948);
this.gradationGrid.Size = new Size(800, 600);
this.gradationGrid.TabIndex = 0;
this.AutoScaleDimensions = new SizeF(6F, 12F);
this.AutoScaleMode = AutoScaleMode.Font;
this.BackColor = Color.FromArgb(68, 68, 68);
this.ClientSize = new Size(800, 600);
this.Controls.Add(this.gradationGrid);
this.Name = EncodedStringTable.GetString(8838);
this.Text = EncodedStringTable.GetString(8838);
this.SizeChanged += new EventHandler(this.SheetForm_SizeChanged);
this.StyleChanged += new EventHandler(this.SheetForm_StyleChanged);
this.LocationChanged += new EventHandler(this.SheetForm_LocationChanged);
this.FormClosing += new FormClosingEventHandler(this.SheetForm_FormClosing);
this.Load += new EventHandler(this.SheetForm_Load);
this.Activated += new EventHandler(this.SheetForm_Activated);
this.VisibleChanged += new EventHandler(this.SheetForm_VisibleChanged);
this.ResumeLayout(false);
}
}
}
