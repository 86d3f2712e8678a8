/*
 * Exposes one edge kind's On and Individual flags, read and written live in the given block by IDs
 * the caller supplies. It also reaches the brush held under reference _brushID of the same target.
 * Only the IDs and the block wrapper are stored.
 */
using Autodesk.Max;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class EdgeParams : IEdgeBrushSetting
    {
        private SafeIRefTarget _safeRefTarget;
        private int _blockID;
        private short _onID;
        private short _individualID;
        private short _brushID;
        private ParamBlock _paramBlock;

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

        public bool Individual
        {
            get
            {
                return _paramBlock.GetBoolean(_blockID, _individualID);
            }
            set
            {
                _paramBlock.SetValue(_blockID, _individualID, value);
            }
        }

        public EdgeParams(SafeIRefTarget _safeRefTarget, int _blockID, short _onID, short _individualID, short _brushID)
        {
            this._safeRefTarget = _safeRefTarget;
            this._blockID = _blockID;
            this._onID = _onID;
            this._individualID = _individualID;
            this._brushID = _brushID;
            _paramBlock = new ParamBlock(_safeRefTarget);
        }

        public void OpenBrushSettingWindow()
        {
            // Sets a boolean parameter on the object under reference _brushID to the value of
            // ConstantProvider.GetInt(0) != 0; a null target does nothing.
            if (!_safeRefTarget.IsNull)
            {
                new ParamBlock(new SafeIRefTarget(_safeRefTarget.RefTarget.GetReference(_brushID))).SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(62), ConstantProvider.GetInt(0) != 0);
            }
        }

        /// <summary>
        /// A name is returned only when the reference is a texture map; a null target, a missing
        /// reference or any other type gives an empty string.
        /// </summary>
        public string GetBrushName()
        {
            string result = "";
            if (!_safeRefTarget.IsNull)
            {
                IReferenceTarget brushRef = _safeRefTarget.RefTarget.GetReference(_brushID);
                if (brushRef != null)
                {
                    ITexmap brushMap = brushRef as ITexmap;
                    if (brushMap != null)
                    {
                        result = brushMap.Name;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Yields On, then Individual, joined by a table string; EdgeDetectionParams embeds this
        /// text in its row.
        /// </summary>
        public string ToCSVString()
        {
            var sb = new StringBuilder();

            sb.Append(On.ToString());
            sb.Append(EncodedStringTable.GetString(9306));
            sb.Append(Individual.ToString());

            return sb.ToString();
        }
    }
}
