/*
 * Exposes one attenuation range as read/write properties that go straight to 3ds Max parameter
 * blocks, with no values cached. The constructor chooses two things from the block ID and the
 * size-or-alpha flag: the sub-reference that holds the range, and the ID of the On flag. On lives
 * in the block of the target passed in. Start, End, RenderObject and Object live in the block of
 * the chosen sub-reference. ToCSVString reads every property fresh and joins them in a fixed
 * order.
 */
using Autodesk.Max;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class AttenuationParams : IAttenuationRange
    {
        /// <summary>
        /// Sub-reference chosen in the constructor; it is used only to build _rangeParamBlock.
        /// </summary>
        private SafeIRefTarget _rangeTarget;
        /// <summary>
        /// _paramBlock wraps the target passed in and serves only On; _rangeParamBlock wraps
        /// _rangeTarget and serves the other four properties.
        /// </summary>
        private ParamBlock _paramBlock;
        private ParamBlock _rangeParamBlock;
        private int _blockID;
        /// <summary>
        /// All IDs are fixed once the constructor ends; only _onID differs between the size range
        /// and the alpha range.
        /// </summary>
        private short _onID;
        private short _startID;
        private short _endID;
        private short _renderObjectID;
        private short _objectID;

        public bool On
        {
            get
            {
                return _paramBlock.GetBoolean(_blockID, _onID);
            }
            set
            {
                _paramBlock.SetValue(_blockID, _onID, value);
            }
        }

        public double Start
        {
            get
            {
                // Range values use the block index from ConstantProvider.GetInt(5), not _blockID,
                // so _blockID affects only On and the constructor's choice of sub-reference.
                return _rangeParamBlock.GetDouble(ConstantProvider.GetInt(5), _startID);
            }
            set
            {
                _rangeParamBlock.SetValue(ConstantProvider.GetInt(5), _startID, value);
            }
        }

        public double End
        {
            get
            {
                return _rangeParamBlock.GetDouble(ConstantProvider.GetInt(5), _endID);
            }
            set
            {
                _rangeParamBlock.SetValue(ConstantProvider.GetInt(5), _endID, value);
            }
        }

        public bool RenderObject
        {
            get
            {
                return _rangeParamBlock.GetBoolean(ConstantProvider.GetInt(5), _renderObjectID);
            }
            set
            {
                _rangeParamBlock.SetValue(ConstantProvider.GetInt(5), _renderObjectID, value);
            }
        }

        public string Object
        {
            get
            {
                IINode node = _rangeParamBlock.GetINode(ConstantProvider.GetInt(5), _objectID);
                // With no node set, the getter returns localized text from the string table, so a
                // CSV row still gets a value in this column.
                if (node != null)
                {
                    return node.Name;
                }

                return ResourceLookup.GetText(EncodedStringTable.GetString(9304));
            }
            set
            {
                // The setter renames the node already stored there and never assigns a different
                // node; when no node is set, the value is dropped.
                IINode node = _rangeParamBlock.GetINode(ConstantProvider.GetInt(5), _objectID);
                if (node != null)
                {
                    node.Name = value;
                }
            }
        }

        /// <summary>
        /// There are four cases: the block ID equals ConstantProvider.GetInt(30) or not, crossed
        /// with _isSize. Each case picks its own sub-reference index, GetInt(63), 48, 70 or 71. The
        /// On ID depends only on _isSize, so the size and alpha ranges keep separate On flags in
        /// the same block.
        /// </summary>
        public AttenuationParams(SafeIRefTarget _safeRefTarget, int _blockID, bool _isSize)
        {
            _paramBlock = new ParamBlock(_safeRefTarget);
            this._blockID = _blockID;
            if (this._blockID == ConstantProvider.GetInt(30))
            {
                if (_isSize)
                {
                    _rangeTarget = _safeRefTarget.GetSafeRefTarget(ConstantProvider.GetInt(63));
                    _onID = (short)ConstantProvider.GetInt(5);
                }
                else
                {
                    _rangeTarget = _safeRefTarget.GetSafeRefTarget(ConstantProvider.GetInt(48));
                    _onID = (short)ConstantProvider.GetInt(31);
                }
            }
            else
            {
                if (_isSize)
                {
                    _rangeTarget = _safeRefTarget.GetSafeRefTarget(ConstantProvider.GetInt(70));
                    _onID = (short)ConstantProvider.GetInt(5);
                }
                else
                {
                    _rangeTarget = _safeRefTarget.GetSafeRefTarget(ConstantProvider.GetInt(71));
                    _onID = (short)ConstantProvider.GetInt(31);
                }
            }

            // The range IDs below are the same in every case, so the ranges differ only by which
            // sub-reference they read.
            _rangeParamBlock = new ParamBlock(_rangeTarget);
            _endID = (short)ConstantProvider.GetInt(0);
            _renderObjectID = (short)ConstantProvider.GetInt(7);
            _startID = (short)ConstantProvider.GetInt(5);
            _objectID = (short)ConstantProvider.GetInt(3);
        }

        /// <summary>
        /// Numbers use the invariant culture, so the decimal mark does not follow the user's
        /// locale; the same table string goes between every pair of fields.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();

            sb.Append(On.ToString());
            sb.Append(EncodedStringTable.GetString(9326));
            sb.Append(Start.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9326));
            sb.Append(End.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9326));
            sb.Append(RenderObject.ToString());
            sb.Append(EncodedStringTable.GetString(9326));
            sb.Append(Object.ToString());

            return sb.ToString();
        }
    }
}
