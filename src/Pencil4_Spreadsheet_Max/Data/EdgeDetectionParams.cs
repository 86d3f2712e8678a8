/*
 * Groups the edge-detection settings of one target. There are eight edge kinds, each an EdgeParams
 * sharing this target and block ID, plus flags and the Max and Min values read live from a
 * parameter block. The constructor picks each kind's brush reference index by comparing the block
 * ID with ConstantProvider.GetInt(7). The On and Individual IDs are the same in both branches.
 * ToCSVString reads everything fresh, in a column order that differs from declaration order.
 */
using Autodesk.Max;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class EdgeDetectionParams : IEdgeDetection
    {
        private ParamBlock _paramBlock;
        private int _paramBlockID;

        public IEdgeBrushSetting Outline { get; set; }

        public bool OutlineOpenEdge
        {
            get
            {
                // These flags use the block ID passed in, while On and OnSecondary below always read a
                // fixed block.
                return _paramBlock.GetBoolean(_paramBlockID, (short)ConstantProvider.GetInt(58));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(58), value);
            }
        }

        public bool OutlineGroup
        {
            get
            {
                return _paramBlock.GetBoolean(_paramBlockID, (short)ConstantProvider.GetInt(59));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(59), value);
            }
        }

        public IEdgeBrushSetting Object { get; set; }

        /// <summary>
        /// Not written by ToCSVString, and neither are EdgeSelfIsect, On and OnSecondary; of the
        /// flags, only OutlineOpenEdge and OutlineGroup reach the export.
        /// </summary>
        public bool ObjectOpenEdge
        {
            get
            {
                return _paramBlock.GetBoolean(_paramBlockID, (short)ConstantProvider.GetInt(60));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(60), value);
            }
        }

        public IEdgeBrushSetting Intersection { get; set; }

        public bool EdgeSelfIsect
        {
            get
            {
                return _paramBlock.GetBoolean(_paramBlockID, (short)ConstantProvider.GetInt(61));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(61), value);
            }
        }

        public IEdgeBrushSetting SmoothingGroupBoundary { get; set; }

        public IEdgeBrushSetting MtlIDBoundary { get; set; }

        public IEdgeBrushSetting SelectedEdge { get; set; }

        public IEdgeBrushSetting NormalAngle { get; set; }

        public IEdgeBrushSetting Wireframe { get; set; }

        /// <summary>
        /// No parameter block backs this value. It starts at 0 and keeps only what is set on this
        /// instance, yet ToCSVString still writes it.
        /// </summary>
        public double DrawThreshold { get; set; }

        public double Max
        {
            get
            {
                // Max and Min are separate parameters; nothing here keeps Min at or below Max.
                return _paramBlock.GetDouble(_paramBlockID, (short)ConstantProvider.GetInt(54));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(54), value);
            }
        }

        public double Min
        {
            get
            {
                return _paramBlock.GetDouble(_paramBlockID, (short)ConstantProvider.GetInt(55));
            }
            set
            {
                _paramBlock.SetValue(_paramBlockID, (short)ConstantProvider.GetInt(55), value);
            }
        }

        public bool On
        {
            get
            {
                return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30));
            }
            set
            {
                _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30), value);
            }
        }

        public bool OnSecondary
        {
            get
            {
                return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(31));
            }
            set
            {
                _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(31), value);
            }
        }

        /// <summary>
        /// Only the last argument, the brush reference index, changes between branches. For
        /// example, Outline uses GetInt(55) when the block ID equals GetInt(7) and GetInt(58)
        /// otherwise.
        /// </summary>
        public EdgeDetectionParams(SafeIRefTarget _refTarget, int _blockID)
        {
            _paramBlockID = _blockID;
            if (_blockID == ConstantProvider.GetInt(7))
            {
                Outline = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(57), (short)ConstantProvider.GetInt(55));
                Wireframe = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(0), (short)ConstantProvider.GetInt(42), (short)ConstantProvider.GetInt(20));
                Intersection = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(7), (short)ConstantProvider.GetInt(62), (short)ConstantProvider.GetInt(57));
                Object = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(3), (short)ConstantProvider.GetInt(19), (short)ConstantProvider.GetInt(42));
                SmoothingGroupBoundary = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(30), (short)ConstantProvider.GetInt(10), (short)ConstantProvider.GetInt(62));
                SelectedEdge = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(63), (short)ConstantProvider.GetInt(48), (short)ConstantProvider.GetInt(11));
                MtlIDBoundary = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(11), (short)ConstantProvider.GetInt(19));
                NormalAngle = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(64), (short)ConstantProvider.GetInt(6), (short)ConstantProvider.GetInt(10));
            }
            else
            {
                Outline = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(57), (short)ConstantProvider.GetInt(58));
                Wireframe = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(0), (short)ConstantProvider.GetInt(42), (short)ConstantProvider.GetInt(60));
                Intersection = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(7), (short)ConstantProvider.GetInt(62), (short)ConstantProvider.GetInt(59));
                Object = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(3), (short)ConstantProvider.GetInt(19), (short)ConstantProvider.GetInt(65));
                SmoothingGroupBoundary = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(30), (short)ConstantProvider.GetInt(10), (short)ConstantProvider.GetInt(66));
                SelectedEdge = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(63), (short)ConstantProvider.GetInt(48), (short)ConstantProvider.GetInt(67));
                MtlIDBoundary = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(11), (short)ConstantProvider.GetInt(68));
                NormalAngle = new EdgeParams(_refTarget, _paramBlockID, (short)ConstantProvider.GetInt(64), (short)ConstantProvider.GetInt(6), (short)ConstantProvider.GetInt(69));
            }

            // Flags, Max and Min go through this block on the same target the edge entries wrap.
            _paramBlock = new ParamBlock(_refTarget);
        }

        /// <summary>
        /// Columns run Outline, Object, Intersection, SmoothingGroupBoundary, MtlIDBoundary,
        /// NormalAngle, Max, Wireframe, SelectedEdge, Min, DrawThreshold, OutlineOpenEdge,
        /// OutlineGroup. Each edge adds the text of its own ToCSVString, so reordering shifts every
        /// later column. The casts need every edge property to still hold EdgeParams.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();

            sb.Append(((EdgeParams)Outline).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)Object).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)Intersection).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)SmoothingGroupBoundary).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)MtlIDBoundary).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)NormalAngle).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(Max.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)Wireframe).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(((EdgeParams)SelectedEdge).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(Min.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(DrawThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(OutlineOpenEdge.ToString());
            sb.Append(EncodedStringTable.GetString(9642));
            sb.Append(OutlineGroup.ToString());

            return sb.ToString();
        }
    }
}
