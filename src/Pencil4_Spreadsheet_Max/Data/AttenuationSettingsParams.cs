/*
 * Pairs a size range and an alpha range read from the same target and block, and writes them as
 * one CSV fragment, size first, joined by a table string.
 */
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class AttenuationSettingsParams : IAttenuationSetting
    {
        public IAttenuationRange SizeReduction { get; set; }

        public IAttenuationRange AlphaReduction { get; set; }

        public AttenuationSettingsParams(SafeIRefTarget _safeRefTarget, int _blockID)
        {
            // The two ranges differ only in the _isSize flag built here from ConstantProvider
            // values.
            SizeReduction = new AttenuationParams(_safeRefTarget, _blockID, ConstantProvider.GetInt(0) != 0);
            AlphaReduction = new AttenuationParams(_safeRefTarget, _blockID, ConstantProvider.GetInt(5) != 0);
        }

        public string ToCSVString()
        {
            var sb = new StringBuilder();

            // The casts need both properties to still hold AttenuationParams; any other
            // IAttenuationRange assigned through the setters makes them throw
            // InvalidCastException.
            sb.Append(((AttenuationParams)SizeReduction).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9282));
            sb.Append(((AttenuationParams)AlphaReduction).ToCSVString());

            return sb.ToString();
        }
    }
}
