using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// Runs once before any instance or static member is used, so every grid shares these captions,
    /// colours and sizes.
    /// </summary>
    static GradationGrid()
    {
        CaptionText = EncodedStringTable.GetString(31940);
        FooterText = EncodedStringTable.GetString(31944);
        EmptyText = EncodedStringTable.GetString(31975);
        // Colour built from four values; ConstantProvider.GetInt supplies each one.
        HeaderBackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(95), ConstantProvider.GetInt(96), ConstantProvider.GetInt(97));
        AccentColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
        BorderWidth = ConstantProvider.GetInt(169);
        rowCount2 = ConstantProvider.GetInt(20);
    }

    private void ApplyRowFilters(object sender, EventArgs e)
    {
        // Both filters, in this order: the colour starts from all rows and shows its own, the button
        // (only when it is on) hides the rest.
        ApplyLabelColorFilter();
        if (UseAccent)
        {
            ApplyNodeFilter();
        }
    }

    internal static class IniFileNative
    {
        /// <summary>
        /// CharSet.Unicode binds the wide-character entry point, so keys and values keep non-ASCII
        /// text.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        internal static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        internal static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string filePath);
    }
}
