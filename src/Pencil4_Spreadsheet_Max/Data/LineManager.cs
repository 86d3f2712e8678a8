/*
 * Mirrors the scene's line effects into a tree of line, lineset, object and material nodes, and
 * writes edits back. LoadLineTree reads effects into a RootNode. CheckLineTree builds a second
 * tree and compares it with LineRoot by native pointers. Update writes the tree's child order into
 * the effects' and linesets' parameter blocks. The Move methods reorder nodes by inserting copies
 * at a computed index and then deleting the originals. The OpenAndSelect overloads restore expand
 * and selection state by matching native pointers, and LoadXML and SaveXML persist the tree with
 * XmlSerializer.
 */
using Autodesk.Max;
using CSharpUtilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Pencil4_Spreadsheet_Max.Data
{
	/// <summary>
	/// Holds one node tree in LineRoot plus the Max interfaces used to read and write it;
	/// sceneMaterials is refreshed on every tree load and is used only to clear material warnings.
	/// </summary>
	public class LineManager : ILineManager
	{
		/// <summary>
		/// Values compared against NType to tell the four node kinds apart; the object and material
		/// kinds are fixed here, the line and lineset kinds come from ConstantProvider.
		/// </summary>
		private const int NodeTypeObject = 2;
		private const int NodeTypeMtl = 3;
		private static readonly int NodeTypeLine = ConstantProvider.GetInt(30);
		private static readonly int NodeTypeLineset = ConstantProvider.GetInt(31);

		/// <summary>
		/// SelectedState values; every OpenAndSelect overload sets the selected value first and
		/// overwrites it with the main value for the main node, so main wins.
		/// </summary>
		private const int SelectStateMain = 1;
		private const int SelectStateSelected = 2;

		/// <summary>
		/// Parameter ids written by UpdateSub: objects and materials go into a lineset's block,
		/// linesets into a line effect's block.
		/// </summary>
		private const short ParamIdObjects = 1;
		private const short ParamIdMaterials = 3;
		private static readonly short ParamIdLinesets = (short)ConstantProvider.GetInt(16);

		/// <summary>
		/// An effect counts as a line effect only when both ClassID parts match this pair.
		/// </summary>
		private static readonly int LineEffectClassIdA = ConstantProvider.GetInt(50);
		private static readonly int LineEffectClassIdB = ConstantProvider.GetInt(51);
		/// <summary>
		/// Parts of the Interface_ID that LoadLineTree uses to look up a core function-publishing
		/// interface; calling function 1 of it gives a boolean that decides whether the gathered
		/// line effects are kept.
		/// </summary>
		private static readonly uint LineInterfaceIdA = (uint)ConstantProvider.GetInt(1);
		private static readonly uint LineInterfaceIdB = (uint)ConstantProvider.GetInt(2);
		private const short LineInterfaceFunctionId = 1;

		/// <summary>
		/// Parameterless constructor, also the one XmlSerializer uses when loading; starts with an
		/// empty RootNode.
		/// </summary>
		public LineManager()
		{
			this.LineRoot = new RootNode();
			this.maxGlobal = GlobalInterface.Instance;
			this.maxInterface = this.maxGlobal.COREInterface13;
		}
		/// <summary>
		/// Shares _src's LineRoot rather than copying it, so SaveXML serializes the live tree
		/// through a fresh wrapper.
		/// </summary>
		public LineManager(LineManager _src)
		{
			this.LineRoot = _src.LineRoot;
			this.maxGlobal = GlobalInterface.Instance;
			this.maxInterface = this.maxGlobal.COREInterface13;
		}

		private IGlobal maxGlobal;

		private IInterface13 maxInterface;

		public IRootNode LineRoot { get; set; }

		/// <summary>
		/// Flattened set of every material reachable from the scene, sub-materials included;
		/// CollectSceneMaterials replaces it on each tree load.
		/// </summary>
		private HashSet<IMtl> sceneMaterials = new HashSet<IMtl>();

		/// <summary>
		/// Any read or parse failure returns null instead of throwing. The parent links are set only on a
		/// successfully loaded tree.
		/// </summary>
		public static LineManager LoadXML(string _filePath)
		{
			// The derived node types are listed so XmlSerializer can handle them where the tree
			// declares base node types; SaveXML passes the same list.
			Type[] extraTypes = new Type[]
			{
				typeof(MtlNode),
				typeof(LineNode),
				typeof(LinesetNode)
			};
			LineManager result = null;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(LineManager), extraTypes);
				using (FileStream fileStream = new FileStream(_filePath, FileMode.Open))
				{
					result = (LineManager)xmlSerializer.Deserialize(fileStream);
				}
			}
			catch (Exception)
			{
			}
			if (result != null)
			{
				PencilNode.UpdateParent(result.LineRoot);
			}
			return result;
		}

		public static bool SaveXML(LineManager _lineMan, string _filePath)
		{
			Type[] extraTypes = new Type[]
			{
				typeof(MtlNode),
				typeof(LineNode),
				typeof(LinesetNode)
			};
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(LineManager), extraTypes);
				// FileMode.Create replaces any existing file; any exception is swallowed and
				// reported only as a false result.
				using (FileStream fileStream = new FileStream(_filePath, FileMode.Create))
				{
					xmlSerializer.Serialize(fileStream, new LineManager(_lineMan));
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Discards the current tree, including its open and selection flags, and reloads from the
		/// scene; the result is LoadLineTree's, which is true in every path.
		/// </summary>
		public bool LoadLineFormScene()
		{
			this.LineRoot = new RootNode();
			return this.LoadLineTree(this.LineRoot);
		}

		/// <summary>
		/// Leaves LineRoot untouched: the scene tree is built separately and compared node by node.
		/// The load still refreshes sceneMaterials as a side effect.
		/// </summary>
		public bool CheckLineTree()
		{
			RootNode sceneRoot = new RootNode();
			if (this.LoadLineTree(sceneRoot))
			{
				return this.CompareLineTree(this.LineRoot, sceneRoot);
			}
			return false;
		}

		/// <summary>
		/// Inserts copies of the selected lines at the target's position among the root's children,
		/// then deletes the originals, so the index computed beforehand still lands next to the
		/// target. Example: root [A,B,C], move A after C: index 3, the insert gives [A,B,C,A'], the
		/// delete gives [B,C,A']. If the target's line isn't in the list, the copies go to the end.
		/// </summary>
		public void MoveLineNode(List<ILineNode> _selectedNodeList, INode _targetNode, bool _after)
		{
			IRootNode root = _targetNode.GetRootNode();
			ILineNode lineNode = _targetNode.GetLineNode();
			int idx = this.GetNodeIndexFromNodeList(lineNode, root.Children, _after, false);
			List<INode> list = new List<INode>();
			foreach (ILineNode selected in _selectedNodeList)
			{
				LineNode ln = (LineNode)selected;
				list.Add(new LineNode(ln));
			}
			root.InsertRange(list, idx);
			foreach (ILineNode selected in _selectedNodeList)
			{
				selected.Delete();
			}
		}

		/// <summary>
		/// Moves only when every selected lineset belongs to the target's line; otherwise it
		/// returns with no change. When the target gives no lineset node, the null index with
		/// _nullAtFront is 0, so the copies go to the front of the line.
		/// </summary>
		public void MoveLinesetNode(List<ILinesetNode> _selectedNodeList, INode _targetNode, bool _after)
		{
			ILineNode lineNode = _targetNode.GetLineNode();
			ILinesetNode targetLineset = _targetNode.GetLinesetNode();
			bool isSameLine = true;
			foreach (ILinesetNode x in _selectedNodeList)
			{
				if (x.GetLineNode() != lineNode)
				{
					isSameLine = false;
				}
			}
			if (!isSameLine)
			{
				return;
			}
			int idx = this.GetNodeIndexFromNodeList(targetLineset, lineNode.Children, _after, true);
			List<INode> nodes = new List<INode>();
			foreach (ILinesetNode x in _selectedNodeList)
			{
				LinesetNode l = (LinesetNode)x;
				nodes.Add(new LinesetNode(l));
			}
			lineNode.InsertRange(nodes, idx);
			foreach (ILinesetNode x in _selectedNodeList)
			{
				x.Delete();
			}
		}

		/// <summary>
		/// Splits the selection into objects and materials and moves each group within the target's
		/// lineset, objects among objects and materials among materials. A node from another line
		/// cancels the whole move.
		/// </summary>
		public void MoveObjectAndMtlNode(List<INode> _selectedNodeList, INode _targetNode, bool _after)
		{
			ILineNode lineNode = _targetNode.GetLineNode();
			ILinesetNode linesetNode = _targetNode.GetLinesetNode();
			List<IObjectNode> objectList = new List<IObjectNode>();
			List<IMtlNode> mtlList = new List<IMtlNode>();
			ObjectNode objectNode = null;
			MtlNode mtlNode = null;
			bool isSameLine = true;
			foreach (INode x in _selectedNodeList)
			{
				if (x.GetLineNode() != lineNode)
				{
					isSameLine = false;
					break;
				}
				if (x.NType == NodeTypeObject)
				{
					ObjectNode selectedObject = x as ObjectNode;
					if (selectedObject != null)
					{
						objectList.Add(selectedObject);
					}
				}
				else if (x.NType == NodeTypeMtl)
				{
					MtlNode selectedMtl = x as MtlNode;
					if (selectedMtl != null)
					{
						mtlList.Add(selectedMtl);
					}
				}
			}
			if (!isSameLine)
			{
				return;
			}
			// Defaults for a target that is neither an object nor a material: objectNode and
			// mtlNode stay null, so the objects go to the front and the materials are placed
			// against the lineset node.
			bool objectAfter = true;
			bool mtlAfter = false;
			if (_targetNode.NType == NodeTypeObject)
			{
				objectNode = _targetNode as ObjectNode;
				objectAfter = _after;
				// The target is an object, so the materials go before the first material in the
				// lineset.
				mtlNode = this.GetFirstMtlNode(linesetNode.Children);
				mtlAfter = false;
			}
			else if (_targetNode.NType == NodeTypeMtl)
			{
				// The target is a material, so the objects go after the last object in the
				// lineset.
				objectNode = this.GetLastObjectNode(linesetNode.Children);
				mtlNode = _targetNode as MtlNode;
				objectAfter = true;
				mtlAfter = _after;
			}
			// With no object in the lineset, the lineset node is the target, and the objects go to
			// the front of its children.
			if (objectNode == null)
			{
				this.MoveObjectNode(objectList, linesetNode, objectAfter);
			}
			else
			{
				this.MoveObjectNode(objectList, objectNode, objectAfter);
			}
			// When the lineset node gives no material node, the index search runs without
			// _nullAtFront and finds no match, so the materials go after the lineset's last child.
			if (mtlNode == null)
			{
				this.MoveMtlNode(mtlList, linesetNode, mtlAfter);
			}
			else
			{
				this.MoveMtlNode(mtlList, mtlNode, mtlAfter);
			}
		}

		/// <summary>
		/// Returns with no change when the target has no line or lineset, or when any selected
		/// object sits in another line. The insert index is taken relative to the target's object
		/// node; a null object node puts the copies at the front.
		/// </summary>
		public void MoveObjectNode(List<IObjectNode> _selectedNodeList, INode _targetNode, bool _after)
		{
			ILineNode lineNode = _targetNode.GetLineNode();
			ILinesetNode linesetNode = _targetNode.GetLinesetNode();
			IObjectNode objectNode = _targetNode.GetObjectNode();
			if (lineNode == null || linesetNode == null)
			{
				return;
			}
			bool isSameLine = true;
			foreach (IObjectNode selected in _selectedNodeList)
			{
				if (selected.GetLineNode() != lineNode)
				{
					isSameLine = false;
				}
			}
			if (!isSameLine)
			{
				return;
			}
			int objInsertIdx = this.GetNodeIndexFromNodeList(objectNode, linesetNode.Children, _after, true);
			List<INode> nodes = new List<INode>();
			foreach (IObjectNode selected in _selectedNodeList)
			{
				nodes.Add(new ObjectNode((ObjectNode)selected));
			}
			linesetNode.InsertRange(nodes, objInsertIdx);
			foreach (IObjectNode selected in _selectedNodeList)
			{
				selected.Delete();
			}
		}

		/// <summary>
		/// Same pattern as MoveObjectNode but without _nullAtFront, so a null or unmatched material
		/// node normally places the copies after the last child.
		/// </summary>
		public void MoveMtlNode(List<IMtlNode> _selectedNodeList, INode _targetNode, bool _after)
		{
			ILineNode lineNode = _targetNode.GetLineNode();
			ILinesetNode linesetNode = _targetNode.GetLinesetNode();
			IMtlNode mtlNode = _targetNode.GetMtlNode();
			if (lineNode == null || linesetNode == null)
			{
				return;
			}
			bool isSameLine = true;
			foreach (IMtlNode selected in _selectedNodeList)
			{
				if (selected.GetLineNode() != lineNode)
				{
					isSameLine = false;
				}
			}
			if (!isSameLine)
			{
				return;
			}
			int mtlInsertIdx = this.GetNodeIndexFromNodeList(mtlNode, linesetNode.Children, _after, false);
			List<INode> nodes = new List<INode>();
			foreach (IMtlNode selected in _selectedNodeList)
			{
				nodes.Add(new MtlNode((MtlNode)selected));
			}
			linesetNode.InsertRange(nodes, mtlInsertIdx);
			foreach (IMtlNode selected in _selectedNodeList)
			{
				selected.Delete();
			}
		}

		/// <summary>
		/// Restores the expand state, then marks each selected node that has a native-pointer match
		/// in LineRoot as selected, and the main one as main. SelectedState on other nodes is not
		/// reset here. Exceptions are shown in a message box, not thrown.
		/// </summary>
		public void OpenAndSelect(List<INode> _closeLNodeList, List<INode> _openLSNodeList, List<INode> _selectedNodeList, INode _mainSelectedNode)
		{
			try
			{
				this.OpenAndSelectSub(_closeLNodeList, _openLSNodeList);
				foreach (INode baseNode in _selectedNodeList)
				{
					INode found = this.FindNode(baseNode, this.LineRoot);
					if (found != null)
					{
						found.SelectedState = SelectStateSelected;
						if (this.IsSameNode(found, _mainSelectedNode))
						{
							found.SelectedState = SelectStateMain;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9720));
			}
		}

		/// <summary>
		/// With _parentLine zero, each pointer selects only its first match in the tree. Otherwise
		/// every match whose line has _parentLine's pointer is selected, since one scene object can
		/// appear in several linesets of that line.
		/// </summary>
		public void OpenAndSelect(List<IntPtr> _closeLNodeList, List<IntPtr> _openLSNodeList, List<IntPtr> _selectedNodeList, IntPtr _mainSelectedNode, IntPtr _parentLine)
		{
			try
			{
				this.OpenAndSelectSub(_closeLNodeList, _openLSNodeList);
				foreach (IntPtr intPtr in _selectedNodeList)
				{
					if (_parentLine == IntPtr.Zero)
					{
						INode baseNode = this.FindNode(intPtr, this.LineRoot);
						if (baseNode != null)
						{
							baseNode.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, baseNode))
							{
								baseNode.SelectedState = SelectStateMain;
							}
						}
						continue;
					}
					foreach (INode candidate in this.FindNodes(intPtr, this.LineRoot))
					{
						INode lineOfNode = candidate.GetLineNode();
						if (this.IsSameNode(_parentLine, lineOfNode))
						{
							candidate.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, candidate))
							{
								candidate.SelectedState = SelectStateMain;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9640));
			}
		}

		/// <summary>
		/// Per-item variant: _parentLineList[i] names the line for _selectedNodeList[i], and only
		/// the first match under that line is marked. If the two lists differ in length, the call
		/// ends after the open state has been applied and selects nothing.
		/// </summary>
		public void OpenAndSelect(List<IntPtr> _closeLNodeList, List<IntPtr> _openLSNodeList, List<IntPtr> _selectedNodeList, IntPtr _mainSelectedNode, List<IntPtr> _parentLineList, IntPtr _parentLine)
		{
			try
			{
				this.OpenAndSelectSub(_closeLNodeList, _openLSNodeList);
				if (_parentLine == IntPtr.Zero)
				{
					foreach (IntPtr intPtr in _selectedNodeList)
					{
						INode baseNode = this.FindNode(intPtr, this.LineRoot);
						if (baseNode != null)
						{
							baseNode.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, baseNode))
							{
								baseNode.SelectedState = SelectStateMain;
							}
						}
					}
				}
				else
				{
					if (_selectedNodeList.Count != _parentLineList.Count)
					{
						return;
					}
					for (int i = 0; i < _selectedNodeList.Count; i++)
					{
						foreach (INode candidate in this.FindNodes(_selectedNodeList[i], this.LineRoot))
						{
							INode lineOfNode = candidate.GetLineNode();
							if (this.IsSameNode(_parentLineList[i], lineOfNode))
							{
								candidate.SelectedState = SelectStateSelected;
								// Either way the loop stops at the first match in the right line;
								// the main state is set only when that match is the main node.
								if (!this.IsSameNode(_mainSelectedNode, candidate))
								{
									break;
								}
								candidate.SelectedState = SelectStateMain;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9280));
			}
		}

		/// <summary>
		/// Resets every line to open and every lineset to closed, then applies the close list and
		/// then the open list, so a node in both lists ends open. Entries with no pointer match are
		/// ignored.
		/// </summary>
		private void OpenAndSelectSub(List<INode> _closeLNodeList, List<INode> _openLSNodeList)
		{
			foreach (PencilNode pn in this.LineRoot)
			{
				if (pn.NType == NodeTypeLine)
				{
					pn.IsOpen = true;
				}
				else if (pn.NType == NodeTypeLineset)
				{
					pn.IsOpen = false;
				}
			}
			foreach (INode baseNode in _closeLNodeList)
			{
				INode found = this.FindNode(baseNode, this.LineRoot);
				if (found != null)
				{
					found.IsOpen = false;
				}
			}
			foreach (INode openNode in _openLSNodeList)
			{
				INode found = this.FindNode(openNode, this.LineRoot);
				if (found != null)
				{
					found.IsOpen = true;
				}
			}
		}

		private void OpenAndSelectSub(List<IntPtr> _closeLNodeList, List<IntPtr> _openLSNodeList)
		{
			foreach (PencilNode pn in this.LineRoot)
			{
				if (pn.NType == NodeTypeLine)
				{
					pn.IsOpen = true;
				}
				else if (pn.NType == NodeTypeLineset)
				{
					pn.IsOpen = false;
				}
			}
			foreach (IntPtr intPtr in _closeLNodeList)
			{
				INode baseNode = this.FindNode(intPtr, this.LineRoot);
				if (baseNode != null)
				{
					baseNode.IsOpen = false;
				}
			}
			foreach (IntPtr openPtr in _openLSNodeList)
			{
				INode found = this.FindNode(openPtr, this.LineRoot);
				if (found != null)
				{
					found.IsOpen = true;
				}
			}
		}

		/// <summary>
		/// Variant in which only line expansion is restored; linesets keep their current IsOpen.
		/// </summary>
		public void OpenAndSelect(List<INode> _closeNodeList, List<INode> _selectedNodeList, INode _mainSelectedNode)
		{
			try
			{
				this.OpenAndSelectSub(_closeNodeList);
				foreach (INode baseNode in _selectedNodeList)
				{
					INode found = this.FindNode(baseNode, this.LineRoot);
					if (found != null)
					{
						found.SelectedState = SelectStateSelected;
						if (this.IsSameNode(found, _mainSelectedNode))
						{
							found.SelectedState = SelectStateMain;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9251));
			}
		}

		public void OpenAndSelect(List<IntPtr> _closeNodeList, List<IntPtr> _selectedNodeList, IntPtr _mainSelectedNode, IntPtr _parentLine)
		{
			try
			{
				this.OpenAndSelectSub(_closeNodeList);
				foreach (IntPtr intPtr in _selectedNodeList)
				{
					if (_parentLine == IntPtr.Zero)
					{
						INode baseNode = this.FindNode(intPtr, this.LineRoot);
						if (baseNode != null)
						{
							baseNode.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, baseNode))
							{
								baseNode.SelectedState = SelectStateMain;
							}
						}
						continue;
					}
					foreach (INode candidate in this.FindNodes(intPtr, this.LineRoot))
					{
						INode lineOfNode = candidate.GetLineNode();
						if (this.IsSameNode(_parentLine, lineOfNode))
						{
							candidate.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, candidate))
							{
								candidate.SelectedState = SelectStateMain;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9420));
			}
		}

		public void OpenAndSelect(List<IntPtr> _closeNodeList, List<IntPtr> _selectedNodeList, IntPtr _mainSelectedNode, List<IntPtr> _parentLineList, IntPtr _parentLine)
		{
			try
			{
				this.OpenAndSelectSub(_closeNodeList);
				if (_parentLine == IntPtr.Zero)
				{
					foreach (IntPtr intPtr in _selectedNodeList)
					{
						INode baseNode = this.FindNode(intPtr, this.LineRoot);
						if (baseNode != null)
						{
							baseNode.SelectedState = SelectStateSelected;
							if (this.IsSameNode(_mainSelectedNode, baseNode))
							{
								baseNode.SelectedState = SelectStateMain;
							}
						}
					}
				}
				else
				{
					if (_selectedNodeList.Count != _parentLineList.Count)
					{
						return;
					}
					for (int i = 0; i < _selectedNodeList.Count; i++)
					{
						foreach (INode candidate in this.FindNodes(_selectedNodeList[i], this.LineRoot))
						{
							INode lineOfNode = candidate.GetLineNode();
							if (this.IsSameNode(_parentLineList[i], lineOfNode))
							{
								candidate.SelectedState = SelectStateSelected;
								if (!this.IsSameNode(_mainSelectedNode, candidate))
								{
									break;
								}
								candidate.SelectedState = SelectStateMain;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9366));
			}
		}

		/// <summary>
		/// Opens every line, then closes the listed ones; lineset nodes are not touched.
		/// </summary>
		private void OpenAndSelectSub(List<INode> _closeLNodeList)
		{
			foreach (PencilNode pn in this.LineRoot)
			{
				if (pn.NType == NodeTypeLine)
				{
					pn.IsOpen = true;
				}
			}
			foreach (INode baseNode in _closeLNodeList)
			{
				INode found = this.FindNode(baseNode, this.LineRoot);
				if (found != null)
				{
					found.IsOpen = false;
				}
			}
		}

		private void OpenAndSelectSub(List<IntPtr> _closeNodeList)
		{
			foreach (PencilNode pn in this.LineRoot)
			{
				if (pn.NType == NodeTypeLine)
				{
					pn.IsOpen = true;
				}
			}
			foreach (IntPtr intPtr in _closeNodeList)
			{
				INode baseNode = this.FindNode(intPtr, this.LineRoot);
				if (baseNode != null)
				{
					baseNode.IsOpen = false;
				}
			}
		}

		/// <summary>
		/// Adds one LineNode per scene effect whose class id matches, asks the core interface
		/// whether to keep them, then clears IsWarning on each material node whose native pointer
		/// is among the scene's materials. Failures are shown in a message box, and the method
		/// returns true in every path.
		/// </summary>
		private bool LoadLineTree(INode _root)
		{
			MtlNode mtlNode = null;
			try
			{
				for (int i = 0; i < this.maxInterface.NumEffects; i++)
				{
					IEffect effect = this.maxInterface.GetEffect(i);
					if (effect != null && (int)effect.ClassID.PartA == LineEffectClassIdA && (int)effect.ClassID.PartB == LineEffectClassIdB)
					{
						LineNode lineNode = new LineNode(effect);
						lineNode.IsOpen = true;
						lineNode.IsVisible = true;
						_root.AddChild(lineNode);
					}
				}
				// If the interface isn't found, the gathered effects are kept as they are.
				IInterface_ID interfaceId = this.maxGlobal.Interface_ID.Create(LineInterfaceIdA, LineInterfaceIdB);
				IFPInterface fpInterface = this.maxGlobal.GetCOREInterface(interfaceId) as IFPInterface;
				if (fpInterface != null)
				{
					IFPValue fpValue = this.maxGlobal.FPValue.Create();
					fpInterface.Invoke(LineInterfaceFunctionId, fpValue, null);
					// When the interface call returns false, the effects gathered above are
					// dropped, so the later material pass runs on an empty tree.
					if (!fpValue.B)
					{
						_root.Children.Clear();
					}
				}
				this.CollectSceneMaterials();
				// Material nodes not found in the scene keep the IsWarning value they already had;
				// only matches are cleared.
				foreach (INode node in _root)
				{
					if (node.NType != NodeTypeMtl)
					{
						continue;
					}
					mtlNode = node as MtlNode;
					foreach (IMtl mtl in this.sceneMaterials)
					{
						if (mtl.NativePointer == mtlNode.NativePtr)
						{
							mtlNode.IsWarning = false;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(8257));
			}
			return true;
		}

		/// <summary>
		/// Starts from every material assigned to a scene node and expands each into itself plus
		/// its nested sub-materials, so a material reachable only as a sub-material still counts as
		/// present.
		/// </summary>
		private void CollectSceneMaterials()
		{
			try
			{
				this.sceneMaterials = new HashSet<IMtl>();
				foreach (IMtl sceneMtl in this.GetMaterialListFromScene(this.maxInterface.RootNode))
				{
					foreach (IMtl mtl in this.GetMaterialListFromMtl(sceneMtl))
					{
						this.sceneMaterials.Add(mtl);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(8962));
			}
		}

		/// <summary>
		/// Recurses over the node hierarchy below _topNode. A child's material is added here and
		/// again by the recursive call, and the set keeps one copy. On an exception the message is
		/// shown and the partial set is returned.
		/// </summary>
		private HashSet<IMtl> GetMaterialListFromScene(IINode _topNode)
		{
			HashSet<IMtl> hashSet = new HashSet<IMtl>();
			try
			{
				IMtl material = _topNode.Mtl;
				if (material != null)
				{
					hashSet.Add(material);
				}
				for (int i = 0; i < _topNode.NumberOfChildren; i++)
				{
					IINode child = _topNode.GetChildNode(i);
					if (child != null)
					{
						material = child.Mtl;
						if (material != null)
						{
							hashSet.Add(material);
						}
						foreach (IMtl x in this.GetMaterialListFromScene(child))
						{
							hashSet.Add(x);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(8988));
			}
			return hashSet;
		}

		/// <summary>
		/// Returns _mtl plus all of its sub-materials at any depth; null sub-material slots are
		/// skipped.
		/// </summary>
		private HashSet<IMtl> GetMaterialListFromMtl(IMtl _mtl)
		{
			HashSet<IMtl> hashSet = new HashSet<IMtl>();
			try
			{
				hashSet.Add(_mtl);
				for (int i = 0; i < _mtl.NumSubMtls; i++)
				{
					IMtl subMtl = _mtl.GetSubMtl(i);
					if (subMtl != null)
					{
						foreach (IMtl x in this.GetMaterialListFromMtl(subMtl))
						{
							hashSet.Add(x);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EncodedStringTable.GetString(9022));
			}
			return hashSet;
		}

		/// <summary>
		/// Trees match only when each pair of nodes at the same position has the same NativePtr and
		/// the same child count, checked depth first. Order matters, so a reordered lineset counts
		/// as different, and a null on either side fails.
		/// </summary>
		private bool CompareLineTree(INode _first, INode _second)
		{
			if (_first != null && _second != null && _first.NativePtr == _second.NativePtr)
			{
				List<INode> firstChildren = _first.Children;
				List<INode> secondChildren = _second.Children;
				if (firstChildren.Count != secondChildren.Count)
				{
					return false;
				}
				for (int i = 0; i < firstChildren.Count; i++)
				{
					if (!this.CompareLineTree(firstChildren[i], secondChildren[i]))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first node, in _root's enumeration order, whose native pointer equals
		/// _node's; a null _node or a zero pointer finds nothing.
		/// </summary>
		private INode FindNode(INode _node, INode _root)
		{
			if (_node != null)
			{
				foreach (INode node in _root)
				{
					if (this.IsSameNode(_node, node))
					{
						return node;
					}
				}
			}
			return null;
		}

		private INode FindNode(IntPtr _nodePtr, INode _root)
		{
			foreach (INode node in _root)
			{
				if (this.IsSameNode(_nodePtr, node))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike FindNode, collects every match, since one scene object can appear under several
		/// lines or linesets.
		/// </summary>
		private List<INode> FindNodes(IntPtr _nodePtr, INode _root)
		{
			List<INode> list = new List<INode>();
			foreach (INode node in _root)
			{
				if (this.IsSameNode(_nodePtr, node))
				{
					list.Add(node);
				}
			}
			return list;
		}

		/// <summary>
		/// Identity is the native pointer, not the managed reference; nodes with a zero pointer
		/// never match anything, not even themselves.
		/// </summary>
		private bool IsSameNode(INode _first, INode _second)
		{
			if (_first != null && _second != null)
			{
				if (_first.NativePtr != IntPtr.Zero && _second.NativePtr != IntPtr.Zero)
				{
					if (_first.NativePtr == _second.NativePtr)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A zero _first never matches; _second must not be null.
		/// </summary>
		private bool IsSameNode(IntPtr _first, INode _second)
		{
			if (_first != IntPtr.Zero && _second.NativePtr != IntPtr.Zero)
			{
				if (_first == _second.NativePtr)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes the tree back to the scene. Each top-level line rewrites its effect's lineset
		/// list, and each lineset rewrites its object and material lists, all in current child
		/// order. The outer list collects the line effects but is not read afterwards.
		/// </summary>
		public void Update()
		{
			List<SafeIRefTarget> list = new List<SafeIRefTarget>();
			foreach (PencilNode pn in this.LineRoot.Children)
			{
				this.UpdateSub(list, pn);
			}
		}

		/// <summary>
		/// Each call adds _pn's own reference target to the caller's _list and gathers its children
		/// into a fresh local list, which becomes the parameter value for _pn. Object and material
		/// nodes only add themselves.
		/// </summary>
		private void UpdateSub(List<SafeIRefTarget> _list, PencilNode _pn)
		{
			List<SafeIRefTarget> list = new List<SafeIRefTarget>();
			List<IReferenceTarget> targets = new List<IReferenceTarget>();
			if (_pn.NType == NodeTypeLine)
			{
				SafeIEffect effect = ((LineNode)_pn).SafeEffect;
				_list.Add(effect);
				ParamBlock paramBlock = new ParamBlock(effect);
				foreach (PencilNode child in _pn.Children)
				{
					this.UpdateSub(list, child);
				}
				foreach (SafeIRefTarget referenceTarget in list)
				{
					targets.Add(referenceTarget.RefTarget);
				}
				paramBlock.SetValue(0, ParamIdLinesets, targets);
				return;
			}
			if (_pn.NType == NodeTypeLineset)
			{
				SafeIRefTarget linesetTarget = ((LinesetNode)_pn).SafeRefTarget;
				linesetTarget.RefTarget.NotifyDependents();
				ParamBlock paramBlock = new ParamBlock(linesetTarget);
				_list.Add(linesetTarget);
				foreach (PencilNode child in _pn.Children)
				{
					this.UpdateSub(list, child);
				}
				// Only SafeIINode entries go to the object list and only SafeIMtl entries go to
				// the material list; children of any other kind end up in neither.
				foreach (SafeIRefTarget referenceTarget2 in list)
				{
					if (referenceTarget2 is SafeIINode)
					{
						targets.Add(referenceTarget2.RefTarget);
					}
				}
				paramBlock.SetValue(0, ParamIdObjects, targets);
				// Emptied so the same list can gather the materials.
				targets.Clear();
				foreach (SafeIRefTarget referenceTarget3 in list)
				{
					if (referenceTarget3 is SafeIMtl)
					{
						targets.Add(referenceTarget3.RefTarget);
					}
				}
				paramBlock.SetValue(0, ParamIdMaterials, targets);
				return;
			}
			if (_pn.NType == NodeTypeObject)
			{
				_list.Add(((ObjectNode)_pn).SafeObject);
				return;
			}
			if (_pn.NType == NodeTypeMtl)
			{
				_list.Add(((MtlNode)_pn).SafeMtl);
			}
		}

		/// <summary>
		/// Distinct label colors over all lineset nodes in the tree. The order follows HashSet
		/// enumeration, not tree order, and a tree with no linesets gives an empty list.
		/// </summary>
		public List<Color> GetLabelList()
		{
			LinesetNode linesetNode = null;
			HashSet<Color> hashSet = new HashSet<Color>();
			foreach (PencilNode pn in this.LineRoot)
			{
				if (pn.NType != NodeTypeLineset)
				{
					continue;
				}
				linesetNode = (LinesetNode)pn;
				hashSet.Add(linesetNode.Lineset.UserDef.Label);
			}
			return hashSet.ToList();
		}

		/// <summary>
		/// Counts the position of _node in _nodeList by reference; _after true gives the slot
		/// after it. Example: list [A,B,C], node B gives 1, or 2 with _after. If the node is
		/// absent the result is the list count, so inserts go to the end. With _nullAtFront a null
		/// node gives 0 (front of the list).
		/// </summary>
		private int GetNodeIndexFromNodeList(INode _node, List<INode> _nodeList, bool _after, bool _nullAtFront = false)
		{
			int num = 0;
			// Without _nullAtFront a null node matches only a null entry, so normally the count is
			// returned and inserts go to the end.
			if (_nullAtFront)
			{
				if (_node == null)
				{
					return num;
				}
			}
			foreach (INode node in _nodeList)
			{
				if (node == _node)
				{
					if (_after)
					{
						num = num + 1;
					}
					break;
				}
				num = num + 1;
			}
			return num;
		}

		/// <summary>
		/// Scans every child and keeps the last object node; null when the list holds none.
		/// </summary>
		private ObjectNode GetLastObjectNode(List<INode> _children)
		{
			ObjectNode result = null;
			foreach (INode baseNode in _children)
			{
				if (baseNode.NType == NodeTypeObject)
				{
					result = baseNode as ObjectNode;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the first material node, or null when there is none.
		/// </summary>
		private MtlNode GetFirstMtlNode(List<INode> _children)
		{
			MtlNode result = null;
			foreach (INode baseNode in _children)
			{
				if (baseNode.NType != NodeTypeMtl)
				{
					continue;
				}
				result = baseNode as MtlNode;
				break;
			}
			return result;
		}
	}
}
