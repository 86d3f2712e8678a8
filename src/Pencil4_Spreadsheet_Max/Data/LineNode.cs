/*
 * Models one line effect as a tree node. The constructor wraps the effect, then scans its
 * parameter block for referenced line sets and adds a visible LinesetNode child for each. Each
 * child in turn gathers its own objects and materials. Line settings are read through a
 * LineSettings built on the same wrapper, and ToCSVString emits the node's indented row.
 */
using Autodesk.Max;
using System;
using System.Text;
using static Pencil4_Spreadsheet_Max.Data.Constants;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class LineNode : PencilNode, ILineNode, INode
    {
        public override int NType => (int)NodeType.Line;
        public SafeIEffect SafeEffect { get; private set; }
        public override IntPtr NativePtr => SafeEffect != null ? SafeEffect.NativePointer : IntPtr.Zero;
        public override string Name
        {
            get
            {
                // The name is read and written only while the wrapper exists and points at an
                // effect. Otherwise the getter returns an empty string and the setter does
                // nothing.
                if (SafeEffect != null && !SafeEffect.IsNull)
                {
                    return SafeEffect.Effect.Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (SafeEffect != null && !SafeEffect.IsNull)
                {
                    SafeEffect.Effect.Name = value;
                }
            }
        }
        public ILineBasicNode Line { get; set; }

        public LineNode(IEffect _effect = null)
        {
            SafeEffect = new SafeIEffect(_effect);
            GetLinesetNodeList();
            Line = new LineSettings(SafeEffect);
        }

        /// <summary>
        /// The copy wraps the same effect as the source but does not call GetLinesetNodeList
        /// itself.
        /// </summary>
        public LineNode(LineNode _src) : base(_src)
        {
            SafeEffect = new SafeIEffect(_src.SafeEffect.Effect);
            Line = new LineSettings(SafeEffect);
        }

        public override IRootNode GetRootNode()
        {
            // Hard cast: a line node must sit directly under the root, and a parent of another
            // type throws InvalidCastException.
            return (IRootNode)Parent;
        }

        public override ILineNode GetLineNode()
        {
            return this;
        }

        public void GetLinesetNodeList()
        {
            foreach (IReferenceTarget item in new ParamBlock(SafeEffect).GetRefTargetList(0, (short)ConstantProvider.GetInt(16)))
            {
                // Only entries whose class ID parts both equal the two provided constants become
                // line set nodes. Null entries and other classes are skipped.
                if (item == null || (int)item.ClassID.PartA != ConstantProvider.GetInt(52))
                {
                    continue;
                }
                if ((int)item.ClassID.PartB != ConstantProvider.GetInt(53))
                {
                    continue;
                }
                LinesetNode linesetNode = new LinesetNode(item);
                linesetNode.IsVisible = true;
                AddChild(linesetNode);
            }
        }

        public override string ToCSVString()
        {
            StringBuilder sb = new StringBuilder();
            // One indent word per Depth level sets the row's depth in the CSV tree.
            for (int i = 0; i < Depth; ++i)
            {
                sb.Append(CSV_INDENT_WORD);
            }
            sb.Append(NType.ToString(EncodedStringTable.GetString(9245)));
            sb.Append(Name);
            sb.Append(EncodedStringTable.GetString(9414));
            sb.Append(EncodedStringTable.GetString(9414));
            sb.Append(EncodedStringTable.GetString(9962));
            sb.Append(((LineSettings)Line).ToCSVString());
            sb.Append(ToString());

            return sb.ToString();
        }
    }
}
