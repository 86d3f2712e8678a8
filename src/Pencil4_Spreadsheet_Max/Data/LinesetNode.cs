/*
 * Models one line set as a tree node under a LineNode. The constructor wraps the reference target
 * and builds a ParamBlock for its name. It then adds visible ObjectNode children from one
 * reference list and MtlNode children from another, and creates LinesetSettings last. Parent casts
 * tie the node into the tree, and ToCSVString writes its indented row from its name and settings.
 */
using Autodesk.Max;
using System;
using System.Text;
using static Pencil4_Spreadsheet_Max.Data.Constants;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class LinesetNode : PencilNode, ILinesetNode, INode
    {
        public override int NType => (int)NodeType.Lineset;
        public SafeIRefTarget SafeRefTarget { get; set; }
        public override IntPtr NativePtr => SafeRefTarget.NativePointer;
        public override string Name
        {
            get
            {
                // Reads the name from string parameter 0 at time 0. When there is no parameter
                // block it falls back to the base name, and setting the name does nothing.
                if (_params != null)
                {
                    return _params.GetStr(0, 0);
                }
                else
                {
                    return base.Name;
                }
            }
            set
            {
                if (_params != null)
                {
                    _params.SetValue(0, 0, value);
                }
            }
        }
        public ILinesetSettings Lineset { get; set; }
        private ParamBlock _params { get; set; }

        public LinesetNode(IReferenceTarget _refTarget = null)
        {
            SafeRefTarget = new SafeIRefTarget(_refTarget);
            _params = new ParamBlock(SafeRefTarget);
            // Object children are added before material children.
            GetObjectNodeList();
            GetMtlNodeList();
            Lineset = new LinesetSettings(SafeRefTarget);
        }

        /// <summary>
        /// The copy shares the source's reference target and rebuilds the parameter wrapper and
        /// settings, but it does not collect children itself.
        /// </summary>
        public LinesetNode(LinesetNode _src) : base(_src)
        {
            SafeRefTarget = new SafeIRefTarget(_src.SafeRefTarget.RefTarget);
            _params = new ParamBlock(SafeRefTarget);
            Lineset = new LinesetSettings(SafeRefTarget);
        }

        public override IRootNode GetRootNode()
        {
            // Reaches the root through the parent line node, so the line set must already be
            // attached to a parent.
            return (RootNode)Parent.GetRootNode();
        }

        public override ILineNode GetLineNode()
        {
            // The line set must be a direct child of a LineNode; any other parent type throws
            // InvalidCastException.
            return (LineNode)Parent;
        }

        public override ILinesetNode GetLinesetNode()
        {
            return this;
        }

        public void GetObjectNodeList()
        {
            foreach (IReferenceTarget item in new ParamBlock(SafeRefTarget).GetRefTargetList(0, 1))
            {
                // Keeps only entries whose class ID has part A 1 and part B 0, and casts those to
                // IINode. Null entries are skipped.
                if (item == null || (int)item.ClassID.PartA != 1)
                {
                    continue;
                }
                if (item.ClassID.PartB != 0u)
                {
                    continue;
                }
                ObjectNode objectNode = new ObjectNode((IINode)item);
                objectNode.IsVisible = true;
                AddChild(objectNode);
            }
        }

        public void GetMtlNodeList()
        {
            foreach (IReferenceTarget item in new ParamBlock(SafeRefTarget).GetRefTargetList(0, (short)ConstantProvider.GetInt(3)))
            {
                // Unlike objects, materials get no class check: every non-null entry is cast to
                // IMtl, so the list must hold only materials or the cast throws.
                if (item == null)
                {
                    continue;
                }
                MtlNode mtlNode = new MtlNode((IMtl)item);
                mtlNode.IsVisible = true;
                AddChild(mtlNode);
            }
        }

        public override string ToCSVString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Depth; ++i)
            {
                sb.Append(CSV_INDENT_WORD);
            }
            // Unlike LineNode's row, this one ends with the settings fields and has no trailing
            // ToString output.
            sb.Append(NType.ToString(EncodedStringTable.GetString(9634)));
            sb.Append(EncodedStringTable.GetString(9444));
            sb.Append(Name);
            sb.Append(EncodedStringTable.GetString(9446));
            sb.Append(((LinesetSettings)Lineset).ToCSVString());

            return sb.ToString();
        }
    }
}
