/*
 * Exposes the basic line render settings of one effect as typed properties. Each property reads or
 * writes a parameter in block 0 of a ParamBlock that the constructor builds once. Each property's
 * parameter ID is its member's position in ParametersId. ToCSVString reads the properties back in
 * a fixed order to form one comma-separated row.
 */
using Pencil4_Spreadsheet_IF.Data;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class BasicSettingsParam : ILineSetting
    {
        /// <summary>
        /// Member order sets the parameter IDs: LINE_SIZE is 0, ANM_ON is 1 and so on up to
        /// MULTITHREAD at 9. Inserting or reordering members would make the properties read other
        /// stored parameters. UNKNOWN is pinned at -1 so the real members still start at 0.
        /// </summary>
        private enum ParametersId
        {
            UNKNOWN = -1,
            LINE_SIZE,
            ANM_ON,
            INTERVAL,
            APPLY_IN_MOTION_ONLY,
            OUTPUT_RENDER_ELEMENTS,
            OVER_SAMPLING,
            ANTI_ALIASING,
            OFFSCREEN_DISTANCE,
            RANDOM_SEED,
            MULTITHREAD
        }

        /// <summary>
        /// Wraps the effect's parameter storage. Every property below goes through it with block 0
        /// and a ParametersId value cast to short.
        /// </summary>
        private ParamBlock _params = null;

        public LineSizeType LineSize
        {
            // The stored integer is cast straight to LineSizeType, and the setter casts it back to
            // int, so the enum's numeric values must match the stored ones. A number with no
            // matching member still casts without error.
            get => (LineSizeType)_params.GetInt(0, (short)ParametersId.LINE_SIZE);
            set => _params.SetValue(0, (short)ParametersId.LINE_SIZE, (int)value);
        }

        public bool AnimationOn
        {
            get => _params.GetBoolean(0, (short)ParametersId.ANM_ON);
            set => _params.SetValue(0, (short)ParametersId.ANM_ON, value);
        }

        public int Interval
        {
            get => _params.GetInt(0, (short)ParametersId.INTERVAL);
            set => _params.SetValue(0, (short)ParametersId.INTERVAL, value);
        }

        public bool ApplyInMotionOnly
        {
            get => _params.GetBoolean(0, (short)ParametersId.APPLY_IN_MOTION_ONLY);
            set => _params.SetValue(0, (short)ParametersId.APPLY_IN_MOTION_ONLY, value);
        }

        public bool OutputRenderElements
        {
            get => _params.GetBoolean(0, (short)ParametersId.OUTPUT_RENDER_ELEMENTS);
            set => _params.SetValue(0, (short)ParametersId.OUTPUT_RENDER_ELEMENTS, value);
        }

        public int OverSampling
        {
            get => _params.GetInt(0, (short)ParametersId.OVER_SAMPLING);
            set => _params.SetValue(0, (short)ParametersId.OVER_SAMPLING, value);
        }

        public double Antialiasing
        {
            get => _params.GetDouble(0, (short)ParametersId.ANTI_ALIASING);
            set => _params.SetValue(0, (short)ParametersId.ANTI_ALIASING, value);
        }

        public double OffscreenDistance
        {
            get => _params.GetDouble(0, (short)ParametersId.OFFSCREEN_DISTANCE);
            set => _params.SetValue(0, (short)ParametersId.OFFSCREEN_DISTANCE, value);
        }

        public int RandomSeed
        {
            get => _params.GetInt(0, (short)ParametersId.RANDOM_SEED);
            set => _params.SetValue(0, (short)ParametersId.RANDOM_SEED, value);
        }

        public bool Multithread
        {
            get => _params.GetBoolean(0, (short)ParametersId.MULTITHREAD);
            set => _params.SetValue(0, (short)ParametersId.MULTITHREAD, value);
        }

        public BasicSettingsParam(SafeIEffect _safeEffect)
        {
            _params = new ParamBlock(_safeEffect);
        }

        /// <summary>
        /// Writes nine comma-separated fields in a fixed order, from LineSize to RandomSeed. The
        /// column order must match the table's header. Example: LineSize first, then "True" for
        /// AnimationOn, then the Interval number, and so on.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder sb = new StringBuilder();

            // Enum ToString writes the member name rather than its number: a stored 0 is written
            // as the name of the LineSizeType member whose value is 0. Bools are written as True
            // or False.
            sb.Append(LineSize.ToString());
            sb.Append(',');
            sb.Append(AnimationOn.ToString());
            sb.Append(',');
            sb.Append(Interval.ToString());
            sb.Append(',');
            sb.Append(ApplyInMotionOnly.ToString());
            sb.Append(',');
            sb.Append(OutputRenderElements.ToString());
            sb.Append(',');
            sb.Append(OverSampling.ToString());
            sb.Append(',');
            // Uses the invariant culture, so the decimal separator is a point in every system
            // locale.
            sb.Append(Antialiasing.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(',');
            sb.Append(OffscreenDistance.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(',');
            sb.Append(RandomSeed.ToString());

            return sb.ToString();
        }
    }
}
