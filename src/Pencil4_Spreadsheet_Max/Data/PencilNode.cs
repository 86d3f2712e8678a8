/*
 * Holds a tree of nodes for the Max spreadsheet, with parent links, insertion and removal,
 * depth-first listing and tab-indented text export. The Safe* wrappers do not hold a 3ds Max
 * reference target directly: each creates a helper instance and stores the target in that
 * instance's reference slot 0. Every read then goes through that slot. RootNode is the fixed top
 * of the tree. ColorMapEventArgs carries a column index and a map from native pointers to colors,
 * and can be cloned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;

namespace Pencil4_Spreadsheet_Max.Data
{
	public abstract class PencilNode : INode
	{
		/// <summary>
		/// Shared by all node types; each new node takes the current value as its No and then
		/// increments it, so numbers go 0, 1, 2 in creation order.
		/// </summary>
		protected static int nodeCounter;

		private int no;

		private nint ptr;

		private string m_name;

		private bool m_enabled;

		private bool m_isVisible;

		private INode m_parent;

		private List<INode> m_children;

		private int m_selectedState;

		public abstract int NType { get; }

		public int No
		{
			get
			{
				return no;
			}
			set
			{
				no = value;
			}
		}

		public virtual nint NativePtr => ptr;

		public virtual string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}

		public bool IsVisible
		{
			get
			{
				return m_isVisible;
			}
			set
			{
				m_isVisible = value;
			}
		}

		/// <summary>
		/// Computed recursively on every read: the root is 0, its child 1, and a grandchild 2.
		/// </summary>
		public int Depth => (Parent != null) ? (Parent.Depth + 1) : 0;

		public bool IsOpen
		{
			get;
			set;
		}

		[XmlIgnore]
		public INode Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}

		public List<INode> Children
		{
			get
			{
				return m_children;
			}
			private set
			{
				m_children = value;
			}
		}

		public int SelectedState
		{
			get
			{
				return m_selectedState;
			}
			set
			{
				m_selectedState = value;
			}
		}

		/// <summary>
		/// 新規追加ノード(コンストラクタ)
		/// </summary>
		public PencilNode()
		{
			No = nodeCounter++;
			Enabled = true;
			Children = new List<INode>();
			SelectedState = 0;
		}

		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		public PencilNode(PencilNode _src)
		{
			No = _src.No;
			// The copy takes the same list object, not a new one, so a child added to either node
			// appears in both. Parent is not copied and stays null.
			Children = _src.Children;
			Name = _src.Name;
			Enabled = _src.Enabled;
			IsVisible = _src.IsVisible;
			SelectedState = _src.SelectedState;
		}

		/// <summary>
		/// 最上位Nodeを指定した時だけ、配下のParentノードに上位ノードを設定
		/// </summary>
		/// <param name="pNode"></param>
		public static void UpdateParent(INode pNode)
		{
			// Each child is cast to PencilNode, so every node in the tree must derive from it.
			foreach (PencilNode child in pNode.Children)
			{
				child.Parent = pNode;
				UpdateParent(child);
			}
		}

		public virtual IRootNode GetRootNode()
		{
			return null;
		}

		public virtual ILineNode GetLineNode()
		{
			return null;
		}

		public virtual ILinesetNode GetLinesetNode()
		{
			return null;
		}

		public virtual IObjectNode GetObjectNode()
		{
			return null;
		}

		public virtual IMtlNode GetMtlNode()
		{
			return null;
		}

		public void AddChild(INode _child)
		{
			_child.Parent = this;
			Children.Add(_child);
		}

		/// <summary>
		/// Only unlinks this node from its parent's list; this node's Parent still points at the
		/// old parent afterwards.
		/// </summary>
		public bool Delete()
		{
			if (Parent == null)
			{
				return false;
			}
			return Parent.Children.Remove(this);
		}

		public void Insert(INode _child, int _idx)
		{
			_child.Parent = this;
			Children.Insert(_idx, _child);
		}

		public void InsertRange(List<INode> _children, int idx)
		{
			// Reverses the caller's list in place, then inserts every item at the same index. For
			// [A, B] inserted at index 2, B goes in first, then A pushes it to 3, giving A, B in
			// their original order.
			_children.Reverse();
			foreach (INode n in _children)
			{
				Insert(n, idx);
			}
		}

		public IEnumerator<INode> GetEnumerator()
		{
			// Enumeration yields this node first, then only the visible direct children, each
			// followed by its visible descendants.
			yield return this;
			List<PencilNode> pNodes = ToSimpleList();
			foreach (INode pNode in pNodes)
			{
				yield return pNode;
			}
		}

		/// <summary>
		/// ツリー構造を展開し単純なリスト構造に変換して返す
		/// </summary>
		private List<PencilNode> ToSimpleList()
		{
			List<PencilNode> l = new List<PencilNode>();
			foreach (PencilNode c in Children)
			{
				// A hidden direct child is skipped together with its whole subtree.
				if (!c.IsVisible)
				{
					continue;
				}
				l.Add(c);
				foreach (PencilNode m in c.GetDescendants())
				{
					// Each descendant is checked on its own, so a visible grandchild is still
					// listed when its immediate parent is hidden.
					if (m.IsVisible)
					{
						l.Add(m);
					}
				}
			}
			return l;
		}

		/// <summary>
		/// Every node below this one, each followed by its own descendants.
		/// </summary>
		public IEnumerable<INode> GetDescendants()
		{
			foreach (PencilNode c in Children)
			{
				yield return c;
				foreach (INode d in c.GetDescendants())
				{
					yield return d;
				}
			}
		}

		public virtual string ToCSVString()
		{
			StringBuilder builder = new StringBuilder();
			// Emits one tab per level of Depth, then the name, a tab and ToString(). Under the
			// root, a grandchild's line starts with two tabs.
			for (int i = 0; i < Depth; i++)
			{
				builder.Append("\t");
			}
			builder.Append(Name);
			builder.Append("\t");
			builder.Append(ToString());
			return builder.ToString();
		}
	}
	/// <summary>
	/// Keeps a target only through reference slot 0 of a helper instance. If creating that instance
	/// fails, every accessor reports the target as absent.
	/// </summary>
	public class SafeIRefTarget
	{
		protected IReferenceMaker RefMaker;

		private IGlobal global;

		private IInterface13 ip;

		public IReferenceTarget RefTarget
		{
			get
			{
				// Returns null when the helper instance could not be created, and also when slot 0
				// has been emptied.
				IReferenceMaker refMaker = RefMaker;
				if (refMaker == null)
				{
					return null;
				}
				return refMaker.GetReference(0);
			}
		}

		public nint NativePointer
		{
			get
			{
				if (!IsNull)
				{
					return RefMaker.GetReference(0).NativePointer;
				}
				return IntPtr.Zero;
			}
		}

		public bool IsNull
		{
			get
			{
				if (RefMaker != null && RefMaker.GetReference(0) != null)
				{
					return false;
				}
				return true;
			}
		}

		public SafeIRefTarget(IReferenceTarget _refTarget)
		{
			global = GlobalInterface.Instance;
			ip = global.COREInterface13;
			// Creation and the reference assignment run between SuspendAll.Create and Resume, with
			// the suspension chosen by the flags.
			ISuspendAll suspendObject = global.SuspendAll.Create(true, false, false, false, false, false, false, false);
			IClass_ID classId = global.Class_ID.Create(100342798u, 987945664u);
			RefMaker = ip.CreateInstance(SClass_ID.Dummy, classId) as IReferenceMaker;
			if (RefMaker != null)
			{
				RefMaker.ReplaceReference(0, _refTarget, true);
			}
			suspendObject.Resume();
		}

		public SafeIRefTarget GetSafeRefTarget(int _idx)
		{
			// Reads RefTarget without a null check, so the wrapped target must still be present.
			return RefTarget.GetReference(_idx).MakeSafe();
		}
	}
	public class SafeIINode : SafeIRefTarget
	{
		/// <summary>
		/// Returns null when the slot is empty. The cast throws if the slot holds a target of
		/// another type. The sibling wrappers below behave the same way.
		/// </summary>
		public IINode INode => (IINode)base.RefTarget;

		public SafeIINode(IINode _iNode)
			: base(_iNode)
		{
		}
	}
	public class SafeIMtl : SafeIRefTarget
	{
		public IMtl Mtl => (IMtl)base.RefTarget;

		public SafeIMtl(IMtl _mtl)
			: base(_mtl)
		{
		}
	}
	public class SafeITexmap : SafeIRefTarget
	{
		public ITexmap Texmap => (ITexmap)base.RefTarget;

		public SafeITexmap(ITexmap _texmap)
			: base(_texmap)
		{
		}
	}
	public class SafeIEffect : SafeIRefTarget
	{
		public IEffect Effect => (IEffect)base.RefTarget;

		public SafeIEffect(IEffect _effect)
			: base(_effect)
		{
		}
	}
	public class SafeCustAttrib : SafeIRefTarget
	{
		public ICustAttrib CustAttrib => (ICustAttrib)base.RefTarget;

		public SafeCustAttrib(IReferenceTarget _refTarget)
			: base(_refTarget)
		{
		}
	}
	public class RootNode : PencilNode, IRootNode, INode
	{
		public override int NType => 1;

		/// <summary>
		/// Only the getter is overridden, so assigning Name on a root stores a value that reads
		/// never return.
		/// </summary>
		public override string Name => "[ROOT]";

		/// <summary>
		/// Produces the same line format as the base method, with "[ROOT]" as the name.
		/// </summary>
		public override string ToCSVString()
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < Depth; i++)
			{
				builder.Append("\t");
			}
			builder.Append(Name);
			builder.Append("\t");
			builder.Append(ToString());
			return builder.ToString();
		}
	}
}
public sealed class ColorMapEventArgs : EventArgs, ICloneable
{
	private object sender;

	private int columnIndex;

	private Dictionary<nint, System.Drawing.Color> replaceColors;

	public object GetSender()
	{
		return sender;
	}

	public int GetColumnIndex()
	{
		return columnIndex;
	}

	public Dictionary<nint, System.Drawing.Color> GetColors()
	{
		return replaceColors;
	}

	public ColorMapEventArgs(object _sender, int _columnIndex, Dictionary<nint, System.Drawing.Color> _replaceColors)
	{
		sender = _sender;
		columnIndex = _columnIndex;
		replaceColors = _replaceColors;
	}

	public object Clone()
	{
		// The clone keeps the same sender and column index. Its map is the result of ShallowCopy
		// on the original dictionary.
		return new ColorMapEventArgs(sender, columnIndex, replaceColors.ShallowCopy());
	}
}
