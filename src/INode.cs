/*
 * Models the line and material data as trees of INode. Each node has a parent, ordered children,
 * an integer type code and a native pointer, and typed getters return it as a more specific node
 * interface. The line and material managers each expose a root. The line manager also moves lists
 * of nodes before or after a target and opens and selects nodes. Its OpenAndSelect overloads take
 * either node lists or native pointers, with or without child nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

public interface INode
{
    /// <summary>
    /// NodeType names only the codes 3 to 5, so any other code read here has no name in that enum.
    /// </summary>
    int NType { get; }
    int No { get; set; }
    IntPtr NativePtr { get; }
    string Name { get; set; }
    bool Enabled { get; set; }
    bool IsVisible { get; set; }
    int Depth { get; }
    bool IsOpen { get; set; }
    INode Parent { get; set; }
    List<INode> Children { get; }
    int SelectedState { get; set; }
    IRootNode GetRootNode();
    ILineNode GetLineNode();
    ILinesetNode GetLinesetNode();
    IObjectNode GetObjectNode();
    IMtlNode GetMtlNode();
    void AddChild(INode child);
    bool Delete();
    void Insert(INode child, int index);
    void InsertRange(List<INode> children, int index);
    /// <summary>
    /// INode does not extend IEnumerable&lt;INode&gt;, but foreach still works on it because C#
    /// accepts any type with a public GetEnumerator whose result has MoveNext and Current.
    /// </summary>
    IEnumerator<INode> GetEnumerator();
    string ToCSVString();
}

/// <summary>
/// The NType codes of the nodes below the root.
/// </summary>
public enum NodeType
{
    MTL_CHILD = 3,
    Line = 4,
    Lineset = 5
}

/// <summary>
/// The SelectedState codes of a selected node; 0 is not selected.
/// </summary>
public enum SelectionState
{
    MainSelected = 1,
    Selected = 2
}

public interface IRootNode : INode
{
}

public interface IObjectNode : INode
{
}

public interface ILineNode : INode
{
    ILineBasicNode Line { get; }
}

public interface ILinesetNode : INode
{
    ILinesetSettings Lineset { get; }
    void GetMtlNodeList();
}

public interface IMtlNode : INode
{
    bool IsWarning { get; set; }
    IMtlBasicSetting MtlBasic { get; }
    IMtlAdvancedSetting Advanced { get; }
    ILineFuncSetting LineFunc { get; }
    IUserDefinedSetting UserDef { get; }
    bool CheckZoneList();
    bool IsPencilMtl();
    bool IsDoubleSidedMtl();
    bool IsMultiSubMtl();
}

public interface ILineManager
{
    IRootNode LineRoot { get; }
    bool LoadLineFormScene();
    bool CheckLineTree();
    /// <summary>
    /// The after flag chooses whether the moved nodes go after the target or before it.
    /// </summary>
    void MoveLineNode(List<ILineNode> nodes, INode target, bool after);
    void MoveLinesetNode(List<ILinesetNode> nodes, INode target, bool after);
    void MoveObjectAndMtlNode(List<INode> nodes, INode target, bool after);
    void MoveObjectNode(List<IObjectNode> nodes, INode target, bool after);
    void MoveMtlNode(List<IMtlNode> nodes, INode target, bool after);
    void OpenAndSelect(List<INode> lineNodes, List<INode> linesetNodes, List<INode> childNodes, INode activeNode);
    /// <summary>
    /// The pointer overloads mirror the node overloads, adding either one parent pointer or a list
    /// of parent pointers together with an owner pointer.
    /// </summary>
    void OpenAndSelect(List<IntPtr> linePtrs, List<IntPtr> linesetPtrs, List<IntPtr> childPtrs, IntPtr activePtr, IntPtr parentPtr);
    void OpenAndSelect(List<IntPtr> linePtrs, List<IntPtr> linesetPtrs, List<IntPtr> childPtrs, IntPtr activePtr, List<IntPtr> parentPtrs, IntPtr ownerPtr);
    void OpenAndSelect(List<INode> lineNodes, List<INode> linesetNodes, INode activeNode);
    void OpenAndSelect(List<IntPtr> linePtrs, List<IntPtr> linesetPtrs, IntPtr activePtr, IntPtr parentPtr);
    void OpenAndSelect(List<IntPtr> linePtrs, List<IntPtr> linesetPtrs, IntPtr activePtr, List<IntPtr> parentPtrs, IntPtr ownerPtr);
    void Update();
    List<Color> GetLabelList();
}

public interface IMtlManager
{
    IRootNode MtlRoot { get; }
    int ZoneMax { get; }
    void LoadMtlsFromScene();
    void Select(List<INode> nodes, INode activeNode);
    void Filter(bool on);
    bool HasSelectedMaxObject();
    List<Color> GetLabelList();
}
