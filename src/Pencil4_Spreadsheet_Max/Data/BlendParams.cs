using Autodesk.Max;
using Pencil4_Spreadsheet_IF.Data;
using System.Drawing;

namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// Reads and writes one blend mode, amount and colour held in a single parameter block; the IDs
    /// passed in pick which parameters are used.
    /// </summary>
    public class BlendParams : IBlendSetting
    {
        ParamBlock paramBlock;
        int       pblockID;
        short     modePID;
        short     amountPID;
        short     colorPID;

        public IColor MaxColor
        {
            get
            {
                return paramBlock.GetColor(pblockID, colorPID);
            }
            set
            {
                paramBlock.SetValue(pblockID, colorPID, value);
            }
        }

        public BlendMode BMode
        {
            get
            {
                // The stored int is cast straight to BlendMode with no range check, so an
                // out-of-range value comes back as an unnamed enum value.
                return (BlendMode)(paramBlock.GetInt(pblockID, modePID));
            }
            set
            {
                paramBlock.SetValue(pblockID, modePID, (int)value);
            }
        }

        public double Amount
        {
            get
            {
                return paramBlock.GetDouble(pblockID, amountPID);
            }
            set
            {
                paramBlock.SetValue(pblockID, amountPID, value);
            }
        }

        /// <summary>
        /// Converts between System.Drawing.Color and the Max colour on every access; nothing is
        /// cached.
        /// </summary>
        public Color Color
        {
            get
            {
                return MaxColor.ToColor();
            }
            set
            {
                MaxColor = value.ToMaxIColor();
            }
        }


        public BlendParams(SafeIRefTarget _safeRefTarget, int _blockID, short _modeID, short _amountID, short _colorID)
        {
            paramBlock = new ParamBlock(_safeRefTarget);

            pblockID = _blockID;
            modePID = _modeID;
            amountPID = _amountID;
            colorPID = _colorID;
        }


        /// <summary>
        /// Returns parameters stored in CSV format
        /// </summary>
        /// <returns></returns>
        public string ToCSVString()
        {
            var sb = new System.Text.StringBuilder();
            // Fields are joined with bare commas in the order colour, amount, mode; the colour's
            // text holds commas, so it is quoted.
            sb.Append('"').Append(Color.ToString()).Append('"');
            sb.Append(',');
            // Amount is formatted with the invariant culture, so no locale's decimal comma adds
            // an extra CSV field.
            sb.Append(Amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(',');
            sb.Append(BMode.ToString());
            return sb.ToString();
        }
    }
}
