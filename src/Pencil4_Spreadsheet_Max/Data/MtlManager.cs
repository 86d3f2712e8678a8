/*
 * Builds and maintains a flat tree of Max materials whose class ID matches a fixed pair, with one
 * child node per distinct material. LoadMtlsFromScene walks the scene node hierarchy, expands
 * every material through its sub-materials, and keeps the matching ones. Select and Filter then
 * find nodes in that tree by comparing native material pointers. The tree and its largest zone
 * count can be saved to XML and loaded back; loading recomputes the zone maximum and runs
 * UpdateParent on the new root. Most scene walks catch their own exceptions, show the stack trace
 * in a message box, and return whatever they had gathered so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Autodesk.Max;

using System.Drawing;

namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// マテリアルツリー。
    /// </summary>
    public class MtlManager : IMtlManager
    {
        /// <summary>
        /// 対象マテリアルのクラスID
        /// </summary>
        private static readonly int TargetClassIdPartA = ConstantProvider.GetInt(72);
        /// <summary>
        /// IsTargetMtl compares these two parts with a material's ClassID, and both must match.
        /// </summary>
        private static readonly int TargetClassIdPartB = ConstantProvider.GetInt(73);

        /// <summary>
        /// 問い合わせに使用するインターフェースID
        /// </summary>
        private static readonly uint InterfaceIdPartA = (uint)ConstantProvider.GetInt(1);
        /// <summary>
        /// LoadMtlsFromScene combines these two values into the interface ID it looks up on the
        /// core interface.
        /// </summary>
        private static readonly uint InterfaceIdPartB = (uint)ConstantProvider.GetInt(2);

        /// <summary>
        /// マテリアルルート。
        /// </summary>
        private IRootNode mtlRoot;
        /// <summary>
        /// 用途に応じて決まるゾーン色の光加減の最大値
        /// </summary>
        private int zoneMax = 0;
        /// <summary>
        /// ゾーン色のランダムのもとになる乱数
        /// </summary>
        private static int randSeed = 0;

        /// <summary>
        /// インターフェース
        /// </summary>
        private IGlobal maxGlobal;
        /// <summary>
        /// Supplies the scene root node and the current selection to the scene walks below.
        /// </summary>
        private IInterface13 maxInterface;

        // Properties ----------------
        /// <summary>
        /// マテリアルルート。
        /// </summary>
        public IRootNode MtlRoot
        {
            get { return mtlRoot; }
            // Public read/write, so XmlSerializer writes and reads the tree through this property.
            set { mtlRoot = value; }
        }

        /// <summary>
        /// 用途に応じて決まるゾーン色の光加減の最大値
        /// </summary>
        public int ZoneMax
        {
            get { return zoneMax; }
            // This is also serialized, but LoadXML overwrites the loaded value with
            // GetZoneColorMax.
            set { zoneMax = value; }
        }

        /// <summary>
        /// ゾーン色のランダムのもとになる乱数
        /// </summary>
        public static int RandSeed
        {
            get { return MtlManager.randSeed; }
            // Static, so one value is shared by all instances and XmlSerializer does not store it.
            set { MtlManager.randSeed = value; }
        }
        // ---------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MtlManager()
        {
            // XmlSerializer also calls this constructor when deserializing, so LoadXML reaches the
            // Max global interface and reseeds RandSeed before any properties are set.
            this.mtlRoot = new RootNode();
            this.zoneMax = 0;
            // Each construction overwrites the shared seed with the current tick count, including
            // the copy made in SaveXML.
            MtlManager.RandSeed = Environment.TickCount;
            this.maxGlobal = Autodesk.Max.GlobalInterface.Instance;
            this.maxInterface = this.maxGlobal.COREInterface13;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="_src"></param>
        public MtlManager(MtlManager _src)
        {
            // Takes the source's root reference and zone maximum as they are, so the new instance
            // and the source point at the same tree.
            this.mtlRoot = _src.MtlRoot;
            this.zoneMax = _src.ZoneMax;
            MtlManager.RandSeed = Environment.TickCount;
            this.maxGlobal = Autodesk.Max.GlobalInterface.Instance;
            this.maxInterface = this.maxGlobal.COREInterface13;
        }

        // XML読み書き ----------------

        /// <summary>
        /// XMLを読み込みマテリアルツリーを作成して返します。
        /// </summary>
        /// <param name="_filePath"></param>
        /// <returns></returns>
        public static MtlManager LoadXML(string _filePath)
        {
            System.IO.FileStream fileStream = null;
            // The null start value is what LoadXML returns when any step fails.
            MtlManager mtlMan = null;

            // Any failure while reading, deserializing or refreshing leaves the result null, and
            // the exception is swallowed; callers must check for null. On failure the file stream
            // is closed here.
            try
            {
                // 使用するノードをここに登録する
                Type[] extraTypes = new Type[]
                {
                    typeof(MtlNode)
                };

                // シリアライザを作成
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MtlManager), extraTypes);

                // ファイルストリームを作成
                fileStream = new System.IO.FileStream(_filePath, System.IO.FileMode.Open);

                // デシリアライズ
                mtlMan = (MtlManager)xmlSerializer.Deserialize(fileStream);

                // ファイルクローズ
                fileStream.Close();

                // ゾーンの最大数を求める
                mtlMan.ZoneMax = mtlMan.GetZoneColorMax();

                // ツリーを更新する
                PencilNode.UpdateParent(mtlMan.MtlRoot);
            }
            catch (Exception)
            {
                if (null != fileStream)
                {
                    fileStream.Close();
                }
                // Callers get null even if deserialization succeeded and only the later zone or
                // parent step threw.
                mtlMan = null;
            }

            // On success the tree has fresh parent links from UpdateParent and a ZoneMax computed
            // from its own nodes.
            return mtlMan;
        }

        /// <summary>
        /// XMLを保存します。
        /// </summary>
        /// <param name="_filePath"></param>
        /// <returns></returns>
        public static bool SaveXML(MtlManager _mtlMan, string _filePath)
        {
            System.IO.FileStream fileStream = null;

            // FileMode.Create replaces an existing file, so a failed serialization can leave it
            // truncated or partly written.
            try
            {
                // 使用するノードをここに登録する
                System.Type[] extraTypes = new System.Type[]
                {
                    typeof(MtlNode)
                };

                // シリアライザを作成
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MtlManager), extraTypes);

                // ファイルストリームを作成
                fileStream = new System.IO.FileStream(_filePath, System.IO.FileMode.Create);

                // Serializes a wrapper built by the copy constructor, so the XML holds _mtlMan's
                // tree and zone maximum, and RandSeed is reset as a side effect.
                MtlManager mtlMan = new MtlManager(_mtlMan);
                // XMLを保存する
                xmlSerializer.Serialize(fileStream, mtlMan);

                // ファイルクローズ
                fileStream.Close();

            }
            catch (Exception)
            {
                // Any I/O or serialization error is reported only as false; the stream is closed
                // on this path too.
                if (null != fileStream)
                {
                    fileStream.Close();
                }
                return false;
            }

            // True means Serialize completed and the stream was closed without an exception.
            return true;
        }

        // XML読み書き ----------------

        /// <summary>
        /// シーンからマテリアルを読み込む。
        /// </summary>
        public void LoadMtlsFromScene()
        {
            // Counts enumerated nodes so that each one gets a sequential number after the tree is
            // rebuilt.
            int mtlCount = 0;
            // The set removes duplicates, so a material used by several objects or reached through
            // several parents becomes one tree node.
            var nodeMtls = new HashSet<IMtl>();

            try
            {
                // 全シーンオブジェクトのマテリアルとそのサブマテリアルを取得する
                foreach (IMtl sceneMtl in this.GetSelfOrSubMtls(this.maxInterface.RootNode))
                {
                    // The recursive overload returns the materials of every node under the scene
                    // root, and GetTargetMtls expands each one into itself and its sub-materials
                    // that match the target class ID.
                    foreach (IMtl mtl in this.GetTargetMtls(sceneMtl))
                    {
                        nodeMtls.Add(mtl);
                    }
                }

                // This queries a function-publishing interface on the core, and the results are
                // used only when it is found.
                IInterface_ID interfaceId = this.maxGlobal.Interface_ID.Create(InterfaceIdPartA, InterfaceIdPartB);
                IFPInterface fp = this.maxGlobal.GetCOREInterface(interfaceId);

                // If the interface is absent, the collected materials are kept as they are.
                if (null != fp)
                {
                    IFPValue fpv = this.maxGlobal.FPValue.Create();
                    // Calls function 1 with no arguments, and the Boolean result decides whether
                    // the collected materials are kept.
                    fp.Invoke(1, fpv, null);

                    // 使用できなければ削除
                    if (!fpv.B)
                    {
                        // When the result is false, the rebuilt tree has only an empty root.
                        nodeMtls.Clear();
                    }
                }

                // Replaces the previous tree completely, so selection and visibility states set on
                // old nodes are not kept.
                this.mtlRoot = this.BuildTreeFromMtls(nodeMtls);

                // 番号を振る
                foreach (INode node in this.mtlRoot)
                {
                    // Indices follow the root's enumeration order and start at 0 with the root,
                    // so three materials get 1, 2 and 3. They are reassigned on every reload.
                    node.No = mtlCount++;
                }

                // Must run after the new root is assigned, because GetZoneColorMax enumerates
                // this.mtlRoot.
                this.zoneMax = this.GetZoneColorMax();
            }
            catch (Exception exc)
            {
                // Only the stack trace is shown; if the failure happens before the tree is
                // rebuilt, the previous root and zoneMax stay in place.
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, EncodedStringTable.GetString(9219));
            }
        }

        /// <summary>
        /// 指定のノードを選択する
        /// </summary>
        /// <param name="_selectedList"></param>
        /// <returns></returns>
        public void Select(List<INode> _selectedList, INode _mainSelectedNode)
        {
            try
            {
                // Each entry is matched to a node in the current tree by native material pointer,
                // so nodes from another tree instance can be passed in.
                foreach (INode mtlNode in _selectedList)
                {
                    INode mtlNodeChild = this.FindSameMtlNode(mtlNode, this.mtlRoot);

                    // 見つからなったので何もしない
                    if (mtlNodeChild == null)
                    {
                        continue;
                    }

                    // Every matched node is marked Selected first, and only the node with the same
                    // material as _mainSelectedNode is raised to MainSelected; nodes that do not
                    // match are left as they are.
                    mtlNodeChild.SelectedState = (int)SelectionState.Selected;
                    if (this.IsSameMtl(mtlNodeChild, _mainSelectedNode))
                    {
                        mtlNodeChild.SelectedState = (int)SelectionState.MainSelected;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, EncodedStringTable.GetString(9376));
            }
        }

        /// <summary>
        /// フィルタ処理
        /// </summary>
        /// <param name="_isFilterOn"></param>
        public void Filter(bool _isFilterOn)
        {
            // Holds target materials taken only from the selected nodes themselves, because the
            // IINodeTab overload does not descend into children.
            HashSet<IMtl> nodeMtls = new HashSet<IMtl>();
            IINodeTab iNodeTab;

            // フィルタONであれば一旦すべて非表示、OFFであればすべて表示
            foreach (INode parent in this.mtlRoot.Children)
            {
                // With the filter on, every top-level node is hidden first, and the loop below
                // shows the matching ones again; with it off, all become visible and the later
                // loop changes nothing.
                parent.IsVisible = !_isFilterOn;
            }

            // Maxで選択されているもののマテリアルを取得する
            iNodeTab = this.maxGlobal.INodeTab.Create();
            // Fills the tab with the nodes currently selected in Max, which may be empty, leaving
            // everything hidden when the filter is on.
            this.maxInterface.GetSelNodeTab(iNodeTab);
            foreach (IMtl iMtl in this.GetSelfOrSubMtls(iNodeTab))
            {
                foreach (IMtl subMtl in this.GetTargetMtls(iMtl))
                {
                    nodeMtls.Add(subMtl);
                }
            }

            // 対応するノードを表示する
            foreach (INode node in this.BuildTreeFromMtls(nodeMtls))
            {
                // The temporary tree only provides MtlNode wrappers for comparison; its nodes are
                // matched back to existing nodes, and only those existing nodes have their
                // visibility changed.
                INode mtlNode = this.FindSameMtlNode(node, this.mtlRoot);
                if (null != mtlNode)
                {
                    mtlNode.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// 選択されたMaxのオブジェクトがあるかどうか
        /// </summary>
        /// <returns></returns>
        public bool HasSelectedMaxObject()
        {
            IINodeTab iNodeTab = this.maxGlobal.INodeTab.Create();
            this.maxInterface.GetSelNodeTab(iNodeTab);

            // True when at least one scene node is selected, whatever materials it has.
            return 0 != iNodeTab.Count;
        }

        ///<summary>
        ///ノードが持つマテリアルを収集します。
        ///対象はノード自身と子孫ノードのマテリアル
        ///</summary>
        private HashSet<IMtl> GetSelfOrSubMtls(IINode _node)
        {
            // Depth-first: collects this node's material, then each child's material and
            // everything under that child; the set removes any repeats.
            var mtls = new HashSet<IMtl>();

            try
            {
                // ノード自身が持つマテリアル
                IMtl nodeMtl = _node.Mtl;

                if (null != nodeMtl)
                {
                    mtls.Add(nodeMtl);
                }

                // 子ノードが持つマテリアル
                for (int i = 0; i < _node.NumberOfChildren; i++)
                {
                    // A null child is skipped, so its subtree is not searched.
                    var subNode = _node.GetChildNode(i);

                    if (null != subNode)
                    {
                        nodeMtl = subNode.Mtl;

                        if (null != nodeMtl)
                        {
                            mtls.Add(nodeMtl);
                        }

                        // Recursion picks up grandchildren and deeper nodes; an exception deep in
                        // the tree is caught there, and the materials already found are still
                        // merged here.
                        foreach (IMtl subMtl in this.GetSelfOrSubMtls(subNode))
                        {
                            mtls.Add(subMtl);
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                // The set gathered so far is still returned, so the caller continues with a
                // partial collection.
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, EncodedStringTable.GetString(11723));
            }

            return mtls;
        }

        ///<summary>
        ///指定ノードが保持するマテリアルを収集して返します。
        ///</summary>
        private HashSet<IMtl> GetSelfOrSubMtls(IINodeTab _nodes)
        {
            // Unlike the IINode overload, this one takes only each listed node's own material and
            // does not walk children.
            HashSet<IMtl> mtls = new HashSet<IMtl>();

            try
            {
                for (int i = 0; i < _nodes.Count; i++)
                {
                    var node = _nodes[i];

                    if (null != node)
                    {
                        // For example, three selected objects that share one material give a set
                        // with one entry.
                        var mtl = node.Mtl;

                        if (null != mtl)
                        {
                            mtls.Add(mtl);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, EncodedStringTable.GetString(11677));
            }

            return mtls;
        }

        /// <summary>
        /// マテリアル自身とその全サブマテリアルのうち対象のものを取得して返します
        /// </summary>
        private HashSet<IMtl> GetTargetMtls(IMtl _mtl)
        {
            var subMtls = new HashSet<IMtl>();

            try
            {
                // A material can match and still contain sub-materials that match, so both the
                // material and its matching descendants are added.
                if (this.IsTargetMtl(_mtl))
                {
                    subMtls.Add(_mtl);
                }

                // For example, a container whose two sub-materials match gives those two, and a
                // non-matching container is not itself added.
                for (int i = 0; i < _mtl.NumSubMtls; i++)
                {
                    IMtl subMtl = _mtl.GetSubMtl(i);

                    if (null != subMtl)
                    {
                        // Recursion follows sub-materials to any depth; null slots are skipped.
                        foreach (IMtl mtl in this.GetTargetMtls(subMtl))
                        {
                            subMtls.Add(mtl);
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, EncodedStringTable.GetString(11265));
            }

            return subMtls;
        }

        /// <summary>
        /// マテリアルツリーを構築して返します。
        /// </summary>
        private RootNode BuildTreeFromMtls(HashSet<IMtl> _mtls)
        {

            // Builds a one-level tree where each material becomes a direct child of a new root, in
            // the set's enumeration order.
            RootNode rootNode = new RootNode();
            foreach (IMtl mtl in _mtls)
            {
                MtlNode childNode = new MtlNode(mtl);
                // New nodes start visible; Filter hides them afterwards if needed.
                childNode.IsVisible = true;
                rootNode.AddChild(childNode);
            }

            return rootNode;
        }

        /// <summary>
        /// 全マテリアルノードのゾーン数の最大値を返します。
        /// </summary>
        /// <returns></returns>
        private int GetZoneColorMax()
        {
            // Stays 0 for an empty tree, so ZoneMax is 0 when no material was found.
            int zoneColorMax = 0;

            foreach (INode node in this.mtlRoot)
            {
                // Only material nodes are counted; the root and other node types are skipped. For
                // example, zone counts 3, 5 and 2 give 5.
                if (NodeType.MTL_CHILD != (NodeType)node.NType)
                {
                    continue;
                }

                MtlNode mtlNode = (MtlNode)node;
                if (mtlNode.MtlBasic.ZoneList.ZoneCnt > zoneColorMax)
                {
                    zoneColorMax = mtlNode.MtlBasic.ZoneList.ZoneCnt;
                }
            }

            return zoneColorMax;
        }

        /// <summary>
        /// 指定したノードと同じマテリアルを持つノードを取得して返します。
        /// </summary>
        private INode FindSameMtlNode(INode _mtlNode, INode _root)
        {
            // Only the root's direct children are searched, which fits the one-level tree from
            // BuildTreeFromMtls.
            if (null == _mtlNode)
            {
                return null;
            }

            // The first node with the same native material wins, hidden ones included. With no
            // match, the result is null and the caller skips the entry.
            foreach (INode mtlNode in _root.Children)
            {
                if (this.IsSameMtl(_mtlNode, mtlNode))
                {
                    return mtlNode;
                }
            }

            return null;
        }

        /// <summary>
        /// 2つのノードが同じマテリアルを指しているかどうか
        /// </summary>
        /// <param name="_mtlNode"></param>
        /// <param name="_otherNode"></param>
        /// <returns></returns>
        private bool IsSameMtl(INode _mtlNode, INode _otherNode)
        {
            // Both nodes must be MTL_CHILD, both must have a SafeMtl, and their native pointers
            // must be equal and non-zero; any other case gives false, including two nodes whose
            // pointers are both zero.
            if (null != _mtlNode)
            {
                if (null != _otherNode && NodeType.MTL_CHILD == (NodeType)_mtlNode.NType)
                {
                    if (NodeType.MTL_CHILD != (NodeType)_otherNode.NType)
                    {
                        return false;
                    }

                    MtlNode mtlNode = (MtlNode)_mtlNode;
                    MtlNode otherNode = (MtlNode)_otherNode;

                    if (null == mtlNode.SafeMtl || null == otherNode.SafeMtl)
                    {
                        return false;
                    }

                    // Compares native pointers, so two wrapper objects for the same Max material
                    // count as the same material.
                    if (IntPtr.Zero != mtlNode.SafeMtl.NativePointer
                        && mtlNode.SafeMtl.NativePointer == otherNode.SafeMtl.NativePointer)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 引数のマテリアルは対象のマテリアルかどうか
        /// </summary>
        private bool IsTargetMtl(IMtl _mtl)
        {
            if (null != _mtl)
            {
                var classId = _mtl.ClassID;
                // Null materials never match, and both class ID parts must equal the stored
                // values.
                if (((int)classId.PartA == TargetClassIdPartA) && ((int)classId.PartB == TargetClassIdPartB))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ラベル色の一覧を返す
        /// </summary>
        public List<Color> GetLabelList()
        {
            MtlNode mtlNode;

            // The set removes duplicate colours, so two materials with the same label give one
            // entry.
            HashSet<System.Drawing.Color> labelColorList = new HashSet<System.Drawing.Color>();

            foreach (INode node in this.mtlRoot)
            {
                if ((NodeType)node.NType != NodeType.MTL_CHILD)
                {
                    continue;
                }

                mtlNode = (MtlNode)node;
                // A material without the user-defined attribute gives Color.Empty.
                labelColorList.Add(mtlNode.UserDef.Label);
            }

            // The list follows the HashSet's enumeration order.
            return labelColorList.ToList();
        }
    }
}
