using Autodesk.Max;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// One attenuation range: its on flag lives on the owner's block, while start, end and object
    /// live on a referenced sub-target.
    /// </summary>
    public class AttenuationParams : IAttenuationRange
    {
        private SafeIRefTarget _safeRefTarget;
        private ParamBlock _paramBlock;
        private ParamBlock _paramBlock2;
        private int _blockID;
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
                // Start, End, RenderObject and Object always use the fixed block on the
                // sub-target, independent of the block ID.
                return _paramBlock2.GetDouble(ConstantProvider.GetInt(5), _startID);
            }
            set
            {
                _paramBlock2.SetValue(ConstantProvider.GetInt(5), _startID, value);
            }
        }

        public double End
        {
            get
            {
                return _paramBlock2.GetDouble(ConstantProvider.GetInt(5), _endID);
            }
            set
            {
                _paramBlock2.SetValue(ConstantProvider.GetInt(5), _endID, value);
            }
        }

        public bool RenderObject
        {
            get
            {
                return _paramBlock2.GetBoolean(ConstantProvider.GetInt(5), _renderObjectID);
            }
            set
            {
                _paramBlock2.SetValue(ConstantProvider.GetInt(5), _renderObjectID, value);
            }
        }

        public string Object
        {
            get
            {
                // With no node assigned, a localized placeholder text is returned in place of a
                // name.
                IINode val = _paramBlock2.GetINode(ConstantProvider.GetInt(5), _objectID);
                if (val != null)
                {
                    return val.Name;
                }

                return ResourceLookup.GetText(EncodedStringTable.GetString(9304));
            }
            // Setting renames the assigned node itself, and does nothing when no node is assigned.
            set
            {
                IINode val = _paramBlock2.GetINode(ConstantProvider.GetInt(5), _objectID);
                if (val != null)
                {
                    val.Name = value;
                }
            }
        }

        public AttenuationParams(SafeIRefTarget _safeRefTarget, int _blockID, bool _isSize)
        {
            _paramBlock = new ParamBlock(_safeRefTarget);
            this._blockID = _blockID;
            // The block ID and the size flag together pick which of four references holds the
            // range, and which on index is used.
            if (this._blockID == ConstantProvider.GetInt(30))
            {
                if (_isSize)
                {
                    this._safeRefTarget = GetRefTargetHandler.GetRef(_safeRefTarget, ConstantProvider.GetInt(63));
                    _onID = (short)ConstantProvider.GetInt(5);
                }
                else
                {
                    this._safeRefTarget = GetRefTargetHandler.GetRef(_safeRefTarget, ConstantProvider.GetInt(48));
                    _onID = (short)ConstantProvider.GetInt(31);
                }
            }
            else
            {
                if (_isSize)
                {
                    this._safeRefTarget = GetRefTargetHandler.GetRef(_safeRefTarget, ConstantProvider.GetInt(70));
                    _onID = (short)ConstantProvider.GetInt(5);
                }
                else
                {
                    this._safeRefTarget = GetRefTargetHandler.GetRef(_safeRefTarget, ConstantProvider.GetInt(71));
                    _onID = (short)ConstantProvider.GetInt(31);
                }
            }

            // This must follow the branch above, because it wraps the sub-target chosen there.
            _paramBlock2 = new ParamBlock(this._safeRefTarget);
            _endID = (short)ConstantProvider.GetInt(0);
            _renderObjectID = (short)ConstantProvider.GetInt(7);
            _startID = (short)ConstantProvider.GetInt(5);
            _objectID = (short)ConstantProvider.GetInt(3);
        }

        /// <summary>
        /// Fields are On, Start, End, RenderObject, then the object name or placeholder text.
        /// </summary>
        public string ToCSVString()
        {
            var val = new StringBuilder();

            bool flag = On;
            val.Append(flag.ToString());
            val.Append(EncodedStringTable.GetString(9326));
            double num = Start;
            val.Append(num.ToString(System.Globalization.CultureInfo.InvariantCulture));
            val.Append(EncodedStringTable.GetString(9326));
            num = End;
            val.Append(num.ToString(System.Globalization.CultureInfo.InvariantCulture));
            val.Append(EncodedStringTable.GetString(9326));
            bool flag2 = RenderObject;
            val.Append(flag2.ToString());
            val.Append(EncodedStringTable.GetString(9326));
            val.Append(Object.ToString());

            return val.ToString();
        }
    }
}
