/*
 * Renders a double as text using a format string looked up by index in the string table.
 */
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    internal string FormatDouble(double e)
    {
        return string.Format(EncodedStringTable.GetString(642), e);
    }
}
