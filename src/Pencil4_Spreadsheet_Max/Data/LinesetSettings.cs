using System.Text;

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

        /// <summary>
        /// Builds every section from the one line-set reference target, so all parts read the same
        /// host object. Each sub-setting reads its parameter block through the id given by
        /// ObjectParamType.
        /// </summary>
        public LinesetSettings(SafeIRefTarget _safeRefTarget)
        {
            LinesetID = new LinesetId(_safeRefTarget);
            VisibleLineBrushSetting = new BrushSetting(SafeRefTargetFuncs.GetSafeIBaseObject(_safeRefTarget, (uint)ObjectParamType.VisibleLine));
            HiddenLineBrushSetting = new BrushSetting(SafeRefTargetFuncs.GetSafeIBaseObject(_safeRefTarget, (uint)ObjectParamType.HiddenLine));
            // Edge detection takes the whole target plus two short ids for its DT and UDT blocks,
            // unlike the brush and attenuation parts, which each get a single base object.
            VisibleLineEdgeDetection = new EdgeDetectionSetting(_safeRefTarget, (uint)ObjectParamType.VisibleEdgeDetection, (short)ObjectParamType.VisibleDT, (short)ObjectParamType.VisibleUDT);
            HiddenLineEdgeDetection = new EdgeDetectionSetting(_safeRefTarget, (uint)ObjectParamType.HiddenEdgeDetection, (short)ObjectParamType.HiddenDT, (short)ObjectParamType.HiddenUDT);
            VisibleAttenuationSetting = new AttenuationSetting(SafeRefTargetFuncs.GetSafeIBaseObject(_safeRefTarget, (uint)ObjectParamType.VisibleAttenuation));
            HiddenAttenuationSetting = new AttenuationSetting(SafeRefTargetFuncs.GetSafeIBaseObject(_safeRefTarget, (uint)ObjectParamType.HiddenAttenuation));
            // The user-definition block is fetched as a reference target rather than a base
            // object.
            UserDef = new IUserDefParams(SafeRefTargetFuncs.GetSafeRefTarget(_safeRefTarget, (uint)ObjectParamType.UserDefinitions));
        }

        /// <summary>
        /// Column order here fixes the CSV layout: id, visible brush, hidden brush, visible edge,
        /// hidden edge, visible attenuation, hidden attenuation. UserDef is never written.
        /// Reordering shifts every column after it.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();
            sb.Append(LinesetID.ToCSVString());
            // CSVPart follows every section, the last one included, so the row ends with a
            // separator.
            sb.Append(CSVPart);
            sb.Append(VisibleLineBrushSetting.ToCSVString());
            sb.Append(CSVPart);
            sb.Append(HiddenLineBrushSetting.ToCSVString());
            sb.Append(CSVPart);
            sb.Append(VisibleLineEdgeDetection.ToCSVString());
            sb.Append(CSVPart);
            sb.Append(HiddenLineEdgeDetection.ToCSVString());
            sb.Append(CSVPart);
            sb.Append(VisibleAttenuationSetting.ToCSVString());
            sb.Append(CSVPart);
            sb.Append(HiddenAttenuationSetting.ToCSVString());
            sb.Append(CSVPart);
            return sb.ToString();
        }
    }
}
