/*
 * Exposes a label colour and a comment held in a user-defined custom attribute on a scene object.
 * The attribute's parameter block is looked up anew on every property access by scanning the
 * owner's custom attribute container for a matching class ID, so nothing read here is cached. When
 * the owner, its container or the attribute is missing, getters return Color.Empty or an empty
 * string and setters do nothing. ToCSVString joins both values as a CSV fragment.
 */
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class UserDefParams : IUserDefinedSetting
    {
        SafeIRefTarget ownerRefTarget;
        /// <summary>
        /// Overwritten by each scan in GetUserDefParamBlock with the last attribute inspected,
        /// whether it matched or not; nothing else here reads it.
        /// </summary>
        SafeCustAttrib safeUserDefCA;

        int blockID;
        short labelColorID;
        short commentID;

        public System.Drawing.Color Label
        {
            get
            {
                var pblock = GetUserDefParamBlock(ownerRefTarget);
                if (pblock != null)
                {
                    var c = pblock.GetColor(blockID, labelColorID);
                    if (c != null)
                    {
                        return c.ToColor();
                    }
                }
                return System.Drawing.Color.Empty;
            }
            set
            {
                var pblock = GetUserDefParamBlock(ownerRefTarget);
                if (pblock != null)
                {
                    pblock.SetValue(blockID, labelColorID, value.ToMaxIColor());
                }
            }
        }

        public string Comment
        {
            get
            {
                var pblock = GetUserDefParamBlock(ownerRefTarget);
                if (pblock != null)
                {
                    return pblock.GetStr(blockID, commentID);
                }
                return "";
            }
            set
            {
                var pblock = GetUserDefParamBlock(ownerRefTarget);
                if (pblock != null)
                {
                    pblock.SetValue(blockID, commentID, value);
                }
            }
        }


        public UserDefParams(SafeIRefTarget _safeRefTarget, int _blockID, short _colorID, short _commentID)
        {
            ownerRefTarget = _safeRefTarget;
            blockID = _blockID;
            labelColorID = _colorID;
            commentID = _commentID;
        }


        /// <summary>
        /// Walks the container in index order and returns a ParamBlock over the first attribute
        /// whose class ID parts A and B both match the user-defined IDs. Returns null if none
        /// match, if the target is null, or if it has no container.
        /// </summary>
        private ParamBlock GetUserDefParamBlock(SafeIRefTarget safeRefTarget)
        {
            if (safeRefTarget != null)
            {
                var container = safeRefTarget.RefTarget.CustAttribContainer;
                if (container != null)
                {
                    for (int i = 0; i < container.NumCustAttribs; i++)
                    {
                        safeUserDefCA = container.GetCustAttrib(i).ToSafe();
                        if (safeUserDefCA != null)
                        {
                            var classID = safeUserDefCA.RefTarget.ClassID;
                            if ((int)classID.PartA == CustAttribClassIDs.UserDefPartA && (int)classID.PartB == CustAttribClassIDs.UserDefPartB)
                            {
                                return new ParamBlock(safeUserDefCA);
                            }
                        }
                    }
                }
            }
            return null;
        }


        public string ToCSVString()
        {
            var sb = new System.Text.StringBuilder();
            // Colour then comment, comma-joined; both are quoted, the comment's quotes doubled, so
            // a comma in either adds no field.
            sb.Append('"').Append(Label.ToString()).Append('"');
            sb.Append(',');
            // The null-conditional keeps a null comment from throwing; in that case the field is
            // written as an empty quoted value.
            sb.Append('"').Append(Comment?.Replace("\"", "\"\"")).Append('"');
            return sb.ToString();
        }
    }
}
