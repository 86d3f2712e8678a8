/*
 * Exposes one brush's settings, held by a render-method object found under a reference index of
 * the given target. Size and the blend and map groups read that object's parameter block. Stretch
 * and Angle read the texture map captured from it at construction, and a write to either also
 * stores that map back into its slot. OpenBrushSettingWindow and GetBrushDetailName look their
 * objects up again on each call instead of using the captured ones.
 */
using Autodesk.Max;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class BrushSettingsParams : ILineBrushSetting
    {
        private SafeIRefTarget _safeRefTarget;
        private SafeIRefTarget _renderMethod;
        /// <summary>
        /// Captured once in the constructor; Stretch and Angle use this map, while
        /// GetBrushDetailName reads the slot afresh each time.
        /// </summary>
        private SafeITexmap _texmap;
        private short _brushRefIndex;
        private ParamBlock _paramBlock;

        public IBlendSetting Blend { get; set; }
        public IAmountMapSetting Map { get; set; }
        public IAmountMapSetting SizeMap { get; set; }
        public double Size
        {
            get
            {
                return _paramBlock.GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(54));
            }
            set
            {
                _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(54), value);
            }
        }
        public double Stretch
        {
            get
            {
                // With no map, reads return ConstantProvider.GetDouble(0).
                if (_texmap != null && !_texmap.IsNull)
                {
                    return new ParamBlock(_texmap).GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30));
                }

                return ConstantProvider.GetDouble(0);
            }
            set
            {
                // With no map, the write is silently ignored.
                if (_texmap != null && !_texmap.IsNull)
                {
                    new ParamBlock(_texmap).SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30), value);
                    // The map is then set into the brush block's slot under ID GetInt(42), the
                    // same slot the constructor read it from.
                    _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42), _texmap.Texmap);
                }
            }
        }
        public double Angle
        {
            get
            {
                if (_texmap != null && !_texmap.IsNull)
                {
                    // This uses the same parameter ID as Size, but on the map's own block, so the
                    // two values are separate.
                    return new ParamBlock(_texmap).GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(54));
                }

                return ConstantProvider.GetDouble(0);
            }
            set
            {
                if (_texmap != null && !_texmap.IsNull)
                {
                    new ParamBlock(_texmap).SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(54), value);
                    _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42), _texmap.Texmap);
                }
            }
        }

        /// <summary>
        /// _refIndex picks the render-method reference. Blend, Map and SizeMap are built on that
        /// same render method with their own parameter IDs, so they share an object with Size.
        /// </summary>
        public BrushSettingsParams(SafeIRefTarget _safeRefTarget, short _refIndex)
        {
            this._safeRefTarget = _safeRefTarget;
            _renderMethod = _safeRefTarget.GetSafeRefTarget(_refIndex);
            _brushRefIndex = _refIndex;
            _paramBlock = new ParamBlock(_renderMethod);
            _texmap = new SafeITexmap(_paramBlock.GetTexmap(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42)));
            Blend = new BlendParams(_renderMethod, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30), (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(5));
            Map = new DblMapParams(_renderMethod, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(3), (short)ConstantProvider.GetInt(0), (short)ConstantProvider.GetInt(7));
            SizeMap = new DblMapParams(_renderMethod, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(55), (short)ConstantProvider.GetInt(20), (short)ConstantProvider.GetInt(57));
        }

        public void OpenBrushSettingWindow()
        {
            // The render method is looked up again and, if present, one of its boolean parameters
            // is set to the value of ConstantProvider.GetInt(0) != 0. A null target or a missing
            // reference does nothing.
            if (!_safeRefTarget.IsNull)
            {
                IReferenceTarget renderMethod = _safeRefTarget.RefTarget.GetReference(_brushRefIndex);
                if (renderMethod != null)
                {
                    new ParamBlock(new SafeIRefTarget(renderMethod)).SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(19), ConstantProvider.GetInt(0) != 0);
                }
            }
        }

        public string GetBrushDetailName()
        {
            // Returns an empty string when the slot holds no map.
            string result = "";
            ITexmap texmap = _paramBlock.GetTexmap(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42));
            if (texmap != null)
            {
                result = texmap.Name;
            }

            return result;
        }

        /// <summary>
        /// Field order is Blend, Map, SizeMap, Size, Stretch, Angle, joined by one table string.
        /// The casts need the group properties to still hold BlendParams and DblMapParams.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();

            sb.Append(((BlendParams)Blend).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9644));
            sb.Append(((DblMapParams)Map).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9644));
            sb.Append(((DblMapParams)SizeMap).ToCSVString());
            sb.Append(EncodedStringTable.GetString(9644));
            sb.Append(Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9644));
            sb.Append(Stretch.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(EncodedStringTable.GetString(9644));
            sb.Append(Angle.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return sb.ToString();
        }
    }
}
