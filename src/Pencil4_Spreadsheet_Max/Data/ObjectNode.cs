/*
 * Wraps a 3ds Max scene node as a tree node beneath a line set. Name and NativePtr fall back to an
 * empty string or zero when nothing usable is wrapped, and setting Name then does nothing.
 * GetLineNode and GetLinesetNode climb the Parent chain, delegating one level up when the parent's
 * NType matches the constant checked there.
 */
using Pencil4_Spreadsheet_Max.Data;

namespace Pencil4_Spreadsheet_Max.Data
{

	public class ObjectNode : PencilNode, IObjectNode, INode
	{
		private SafeIINode safeObject;

		public override int NType
		{
			get
			{
				return ConstantProvider.GetInt(7);
			}
		}

		public SafeIINode SafeObject
		{
			get
			{
				return safeObject;
			}
			set
			{
				safeObject = value;
			}
		}

		public override nint NativePtr
		{
			get
			{
				if (SafeObject == null)
				{
					return System.IntPtr.Zero;
				}
				return SafeObject.NativePointer;
			}
		}

		public override string Name
		{
			get
			{
				if (SafeObject != null && !SafeObject.IsNull)
				{
					return SafeObject.INode.Name;
				}
				return "";
			}
			set
			{
				if (SafeObject != null && !SafeObject.IsNull)
				{
					SafeObject.INode.Name = value;
				}
			}
		}

		public ObjectNode(Autodesk.Max.IINode _objNode = null)
		{
			// A null argument still creates a wrapper, so SafeObject is non-null after
			// construction and Name relies on its IsNull check.
			SafeObject = new SafeIINode(_objNode);
		}

		public ObjectNode(ObjectNode _src)
			: base(_src)
		{
			// The copy shares the source's wrapper, so renaming through either node renames the
			// same scene node.
			SafeObject = _src.SafeObject;
		}

		public override ILineNode GetLineNode()
		{
			// Parent must be set, or this throws. Otherwise the grandparent is taken as the line
			// node, and the as-cast yields null if it is not a LineNode.
			if (Parent.NType == ConstantProvider.GetInt(0))
			{
				return Parent.GetLineNode();
			}
			return Parent.Parent as LineNode;
		}

		public override ILinesetNode GetLinesetNode()
		{
			if (Parent.NType == ConstantProvider.GetInt(0))
			{
				return Parent.GetLinesetNode();
			}
			return Parent as LinesetNode;
		}
		public override IObjectNode GetObjectNode()
		{
			return this;
		}
	}
}
