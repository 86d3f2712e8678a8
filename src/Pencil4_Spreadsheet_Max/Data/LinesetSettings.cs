/*
 * Groups a line set's parameter objects and writes them as one CSV fragment. Every object is built
 * over the same reference-target handle, and each visible/hidden pair differs only by the
 * ObjectParamType value passed in. ToCSVString emits the ID, brush, edge-detection and attenuation
 * sections in a fixed order, visible before hidden. The column order of the row follows that
 * sequence.
 */
using System.Text;
using static Pencil4_Spreadsheet_Max.Data.Constants;

namespace Pencil4_Spreadsheet_Max.Data
{
    public partial class LinesetSettings : ILinesetSettings
    {
        public ILinesetId LinesetID { get; set; }
        public ILineBrushSetting VisibleLineBrushSetting { get; set; }
        public ILineBrushSetting HiddenLineBrushSetting { get; set; }
        public IEdgeDetection VisibleLineEdgeDetection { get; set; }
        public IEdgeDetection HiddenLineEdgeDetection { get; set; }
        public IAttenuationSetting VisibleAttenuationSetting { get; set; }
        public IAttenuationSetting HiddenAttenuationSetting { get; set; }
        public IUserDefinedSetting UserDef { get; set; }

        public LinesetSettings(SafeIRefTarget _safeRefTarget)
        {
            LinesetID = new LinesetIDParams(_safeRefTarget);
            // Brush settings take the type as a short and the other parameter classes take an int,
            // which is why the casts differ.
            VisibleLineBrushSetting = new BrushSettingsParams(_safeRefTarget, (short)ObjectParamType.VisibleLine);
            HiddenLineBrushSetting = new BrushSettingsParams(_safeRefTarget, (short)ObjectParamType.HiddenLine);
            VisibleLineEdgeDetection = new EdgeDetectionParams(_safeRefTarget, (int)ObjectParamType.VisibleEdgeDetection);
            HiddenLineEdgeDetection = new EdgeDetectionParams(_safeRefTarget, (int)ObjectParamType.HiddenEdgeDetection);
            VisibleAttenuationSetting = new AttenuationSettingsParams(_safeRefTarget, (int)ObjectParamType.VisibleAttenuation);
            HiddenAttenuationSetting = new AttenuationSettingsParams(_safeRefTarget, (int)ObjectParamType.HiddenAttenuation);
            // The user-definition attribute sits on the line set itself, as on a material.
            UserDef = new UserDefParams(_safeRefTarget, 0, 0, 1);
        }

        /// <summary>
        /// Seven sections are written, and UserDef is not among them.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();
            // Each cast assumes the property still holds the concrete type the constructor
            // assigned. A different implementation assigned through a public setter throws
            // InvalidCastException here.
            sb.Append(((LinesetIDParams)LinesetID).ToCSVString());
            // CSVSeparator follows every section, the last one included, so the row ends with a
            // separator.
            sb.Append(CSVSeparator);
            sb.Append(((BrushSettingsParams)VisibleLineBrushSetting).ToCSVString());
            sb.Append(CSVSeparator);
            sb.Append(((BrushSettingsParams)HiddenLineBrushSetting).ToCSVString());
            sb.Append(CSVSeparator);
            sb.Append(((EdgeDetectionParams)VisibleLineEdgeDetection).ToCSVString());
            sb.Append(CSVSeparator);
            sb.Append(((EdgeDetectionParams)HiddenLineEdgeDetection).ToCSVString());
            sb.Append(CSVSeparator);
            sb.Append(((AttenuationSettingsParams)VisibleAttenuationSetting).ToCSVString());
            sb.Append(CSVSeparator);
            sb.Append(((AttenuationSettingsParams)HiddenAttenuationSetting).ToCSVString());
            sb.Append(CSVSeparator);
            return sb.ToString();
        }
    }
}
