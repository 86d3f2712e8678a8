using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// Lineset ID on/off flag and value, read and written live at time 0.
    /// </summary>
    public class LinesetIDParams : ILinesetId
    {
        /// <summary>
        /// Member order gives the parameter IDs: ON is 0 and ID is 1, in block 1, since block 0
        /// holds the line set's name and objects under these IDs.
        /// </summary>
        private enum ParametersId
        {
            UNKNOWN = -1,
            ON,
            ID
        }

        private ParamBlock _params = null;

        public bool On
        {
            get => _params.GetBoolean(1, (short)ParametersId.ON);
            set => _params.SetValue(1, (short)ParametersId.ON, value);
        }

        public int ID
        {
            get => _params.GetInt(1, (short)ParametersId.ID);
            set => _params.SetValue(1, (short)ParametersId.ID, value);
        }

        public LinesetIDParams(SafeIRefTarget _refTarget)
        {
            _params = new ParamBlock(_refTarget);
        }

        /// <summary>
        /// Two fields, flag then ID. Example: "True,3".
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(On.ToString());
            sb.Append(',');
            sb.Append(ID.ToString());

            return sb.ToString();
        }
    }
}
