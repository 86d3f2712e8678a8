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
				// A null handle gives a zero pointer rather than throwing.
				if (SafeObject == null)
				{
					return System.IntPtr.Zero;
				}
				return NativeHandles.GetPtr(SafeObject);
			}
		}

		public override string Name
		{
			get
			{
				// A missing or invalid node reads as an empty name, and setting the name then does
				// nothing.
				if (SafeObject != null && !NodeValidator.IsInvalid(SafeObject))
				{
					return NameConverter.GetName(NameNodeAccessor.GetNode(SafeObject));
				}
				return "";
			}
			set
			{
				if (SafeObject != null && !NodeValidator.IsInvalid(SafeObject))
				{
					NameWriter.SetName(NameNodeAccessor.GetNode(SafeObject), value);
				}
			}
		}

		public ObjectNode(Autodesk.Max.IINode _objNode = null)
		{
			SafeObject = NodeHandleFactory.Create(_objNode);
		}

		public ObjectNode(ObjectNode _src)
			: base(_src)
		{
			SafeObject = NodeCopier.Copy(_src);
		}

		public override ILineNode GetLineNode()
		{
			// When the inspection result equals the constant, a new line node is built from this
			// object; otherwise the existing node is cast, which yields null if it is not a
			// LineNode.
			if (ResultInspector.Inspect(NodeObjectHelper.GetNode(this)) == ConstantProvider.GetInt(0))
			{
				return LineNodeFactory.Create(this);
			}
			return NodeCast.Cast(NodeObjectHelper.GetNode(this)) as LineNode;
		}

		public override ILinesetNode GetLinesetNode()
		{
			// Same rule as GetLineNode, returning null when the existing node is not a
			// LinesetNode.
			if (ResultInspector.Inspect(NodeObjectHelper.GetNode(this)) == ConstantProvider.GetInt(0))
			{
				return LinesetNodeFactory.Create(this);
			}
			return NodeObjectHelper.GetNode(this) as LinesetNode;
		}
		public override IObjectNode GetObjectNode()
		{
			return this;
		}
	}
}
