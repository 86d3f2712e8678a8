/*
 * Holds a line node's basic setting, built from an effect handle, and writes it as one CSV
 * fragment ending with the separator.
 */
using System.Text;
using static Pencil4_Spreadsheet_Max.Data.Constants;

namespace Pencil4_Spreadsheet_Max.Data
{
    public partial class LineSettings : ILineBasicNode
    {
        public ILineSetting BasicSetting { get; set; }

        public LineSettings(SafeIEffect _safeEffect)
        {
            BasicSetting = new BasicSettingsParam(_safeEffect);
        }

        public string ToCSVString()
        {
            var sb = new StringBuilder();
            // The cast assumes BasicSetting still holds a BasicSettingsParam; another ILineSetting
            // assigned through the public setter makes this throw InvalidCastException.
            sb.Append(((BasicSettingsParam)BasicSetting).ToCSVString());
            // The trailing CSVSeparator matches LinesetSettings, so rows can be joined without extra
            // separators.
            sb.Append(CSVSeparator);
            return sb.ToString();
        }
    }
}
