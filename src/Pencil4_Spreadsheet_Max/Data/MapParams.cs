/*
 * Wraps one texture-map slot of a parameter block for the spreadsheet: an on flag, an amount and a
 * texmap, each addressed by block ID plus parameter ID. Every property reads or writes through the
 * ParamBlock built in the constructor on each access, so no values are cached here. MapParams
 * covers the on flag and the texmap. DblMapParams and IntMapParams add an Amount that reads the
 * same amount parameter as a double or an int. SetTexmap copies one slot's texmap into another,
 * and ToCSVString renders the on flag and map name as a CSV fragment.
 */
using Autodesk.Max;
using Pencil4_Spreadsheet_IF.Data;
using System;
using System.Text;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class MapParams : IMapSetting
    {
        protected ParamBlock paramBlock { get; set; }
        protected int pbID;
        protected short onPID;
        /// <summary>
        /// Stored by the base class, though only the DblMapParams and IntMapParams subclasses read
        /// it.
        /// </summary>
        protected short amountPID;
        protected short texmapPID;

        public bool On
        {
            get
            {
                return paramBlock.GetBoolean(pbID, onPID);
            }
            set
            {
                paramBlock.SetValue(pbID, onPID, value);
            }
        }

        /// <summary>
        /// Setting renames the current texmap in place and writes it back to the slot; with no
        /// texmap the value is silently dropped. Reading falls back to the no-map message when the
        /// slot is empty.
        /// </summary>
        public string Text
        {
            set
            {
                var tm = MaxTexmap.ToITexmap();
                if (tm != null)
                {
                    tm.Name = value;
                    paramBlock.SetValue(pbID, texmapPID, tm);
                }
            }
            get
            {
                var tm = MaxTexmap.ToITexmap();
                if (tm != null)
                {
                    return tm.GetUIString(true);
                }
                return StaticStrings.MessageNoMap;
            }
        }

        public SafeITexmap MaxTexmap
        {
            get
            {
                return paramBlock.GetTexmap(pbID, texmapPID).ToSafe();
            }
            set
            {
                paramBlock.SetValue(pbID, texmapPID, value.ToITexmap());
            }
        }

        public object Texmap
        {
            get
            {
                return MaxTexmap;
            }
        }

        public MapParams(SafeIRefTarget _safeRefTarget, int _blockID, short _onID, short _amountID, short _texmapID)
        {
            paramBlock = new ParamBlock(_safeRefTarget);
            pbID = _blockID;
            onPID = _onID;
            amountPID = _amountID;
            texmapPID = _texmapID;
        }


        /// <summary>
        /// Checks the raw texmap from the block rather than going through the MaxTexmap wrapper.
        /// </summary>
        public bool HasTexmap()
        {
            return paramBlock.GetTexmap(pbID, texmapPID) != null;
        }

        /// <summary>
        /// Returns true only when a texmap was copied. A null map returns false and changes
        /// nothing; any IMapSetting that is not a MapParams throws TypeLoadException.
        /// </summary>
        public bool SetTexmap(IMapSetting map)
        {
            MapParams source = null;
            if (map != null)
            {
                source = map as MapParams;
                if (source == null)
                {
                    throw new TypeLoadException("SetMap() failed. Unstable parameter.\r\nSetMap() can get only MAXTexmap object.");
                }
            }

            if (source != null)
            {
                // Texmap is typed object, so != compares the wrapper references, not the maps they
                // wrap.
                if (Texmap != source.Texmap)
                {
                    MaxTexmap = source.MaxTexmap;
                    return true;
                }
            }

            return false;
        }


        public string ToCSVString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(On.ToString());
            sb.Append(',');
            // The map name is quoted, its quotes doubled, so a comma in it adds no field.
            sb.Append('"').Append(Text.Replace("\"", "\"\"")).Append('"');
            return sb.ToString();
        }
    }

    public class DblMapParams : MapParams, IAmountMapSetting
    {
        public double Amount
        {
            get
            {
                return paramBlock.GetDouble(pbID, amountPID);
            }
            set
            {
                paramBlock.SetValue(pbID, amountPID, value);
            }
        }


        public DblMapParams(SafeIRefTarget _safeRefTarget, int _blockID, short _onID, short _amountID, short _texmapID) : base(_safeRefTarget, _blockID, _onID, _amountID, _texmapID)
        {
        }
    }

    public class IntMapParams : MapParams, IIntegerMapSetting
    {
        public int Amount
        {
            get
            {
                return paramBlock.GetInt(pbID, amountPID);
            }
            set
            {
                paramBlock.SetValue(pbID, amountPID, value);
            }
        }

        public IntMapParams(SafeIRefTarget _safeRefTarget, int _blockID, short _onID, short _amountID, short _texmapID) : base(_safeRefTarget, _blockID, _onID, _amountID, _texmapID)
        {
        }
    }
}
