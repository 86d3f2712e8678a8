using System;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data;

/// <summary>
/// Wraps one 3ds Max material together with its basic, advanced, line-function and user-defined
/// settings; these wrappers are built from the material in the constructor or taken from a source
/// node in the copy constructor.
/// </summary>
public class MtlNode : PencilNode, IMtlNode, INode
{
    private SafeIMtl safeMtl_;

    private bool isWarning_;

    private IMtlBasicSetting mtlBasic_;

    private IMtlAdvancedSetting advanced_;

    private ILineFuncSetting lineFunc_;

    private IUserDefinedSetting userDef_;

    private IZoneListSetting zoneList_;

    public override int NType => ConstantProvider.GetInt(3);

    public SafeIMtl SafeMtl
    {
        get
        {
            return safeMtl_;
        }
        set
        {
            safeMtl_ = value;
        }
    }

    public override nint NativePtr
    {
        get
        {
            if (SafeMtl == null)
            {
                return IntPtr.Zero;
            }
            return NativeHandles.GetPointer(SafeMtl);
        }
    }

    public override string Name
    {
        get
        {
            if (SafeMtl != null && !NodeValidator.IsDeleted(SafeMtl))
            {
                return NameFormatter.GetName(NativeNodeLookup.GetMtl(SafeMtl));
            }
            return "";
        }
        set
        {
            if (SafeMtl != null && !NodeValidator.IsDeleted(SafeMtl))
            {
                NameWriter2.SetName(NativeNodeLookup.GetMtl(SafeMtl), value);
            }
        }
    }

    public bool IsWarning
    {
        get
        {
            return isWarning_;
        }
        set
        {
            isWarning_ = value;
        }
    }

    public IMtlBasicSetting MtlBasic
    {
        get
        {
            return mtlBasic_;
        }
        set
        {
            mtlBasic_ = value;
        }
    }

    public IMtlAdvancedSetting Advanced
    {
        get
        {
            return advanced_;
        }
        set
        {
            advanced_ = value;
        }
    }

    public ILineFuncSetting LineFunc
    {
        get
        {
            return lineFunc_;
        }
        set
        {
            lineFunc_ = value;
        }
    }

    public IUserDefinedSetting UserDef
    {
        get
        {
            return userDef_;
        }
        set
        {
            userDef_ = value;
        }
    }

    /// <summary>
    /// A null material is accepted: SafeMtl is still built, so later checks on SafeMtl being null
    /// do not catch it and each reader gets a wrapper around nothing.
    /// </summary>
    public MtlNode(IMtl _mtl = null)
    {
        SafeMtl = new SafeIMtl(_mtl);
        // New nodes start flagged as warnings; nothing in this class clears the flag, so callers
        // must reset it.
        IsWarning = true;
        MtlBasic = NodeTypeReader.Create(SafeMtl);
        Advanced = FlagReader.Create(SafeMtl);
        LineFunc = ShaderReader.Create(SafeMtl);
        UserDef = ParamsFactory.Create(SafeMtl, 0, 0, 1);
    }

    /// <summary>
    /// Copies share the same SafeIMtl instance, so renames and parameter writes through either node
    /// reach the same material.
    /// </summary>
    public MtlNode(MtlNode _src)
        : base(_src)
    {
        SafeMtl = _src.SafeMtl;
        MtlBasic = ZoneCountReader.Get(_src);
        Advanced = ZoneSourceReader2.Get(_src);
        LineFunc = ZoneDataReader.Get(_src);
        UserDef = ZoneCopier.Get(_src);
    }

    /// <summary>
    /// When the parent's node type is 1 the parent is itself the root; otherwise the root sits
    /// three levels up, above the lineset and the line.
    /// </summary>
    public override IRootNode GetRootNode()
    {
        if (ResultInspector.GetNodeType(NodeObjectHelper.GetParent(this)) == 1)
        {
            return (RootNode)NodeObjectHelper.GetParent(this);
        }
        return (RootNode)NodeCast.GetParent(NodeCast.GetParent(NodeObjectHelper.GetParent(this)));
    }

    /// <summary>
    /// With a root parent there is no line above this node, so one is obtained from the factory
    /// instead of walking up the tree.
    /// </summary>
    public override ILineNode GetLineNode()
    {
        if (ResultInspector.GetNodeType(NodeObjectHelper.GetParent(this)) == 1)
        {
            return LineNodeFactory.Get(this);
        }
        return (LineNode)NodeCast.GetParent(NodeObjectHelper.GetParent(this));
    }

    public override ILinesetNode GetLinesetNode()
    {
        if (ResultInspector.GetNodeType(NodeObjectHelper.GetParent(this)) == 1)
        {
            return LinesetNodeFactory.Get(this);
        }
        return (LinesetNode)NodeObjectHelper.GetParent(this);
    }

    public override IMtlNode GetMtlNode()
    {
        return this;
    }

    /// <summary>
    /// Rebuilds the zone list from the material and compares it with the one held by the basic
    /// settings: counts must match and each position must point to the same native material. Any
    /// difference returns false. The rebuilt list replaces the stored one even on failure.
    /// </summary>
    public bool CheckZoneList()
    {
        zoneList_ = ZoneListFactory.Create(SafeMtl);
        IZoneListSetting basicZoneList = TitleKeyReader.GetZoneList(MtlBasic);
        if (basicZoneList.ZoneCnt != zoneList_.ZoneCnt)
        {
            return false;
        }
        for (int i = 0; i < zoneList_.ZoneCnt; i++)
        {
            ZoneParams zoneParams = basicZoneList.ZoneList[i] as ZoneParams;
            ZoneParams other = zoneList_.ZoneList[i] as ZoneParams;
            // Zones are compared by native pointer, not by wrapper identity, because both lists
            // hold separate wrappers around the same materials.
            if (NativeHandles.GetPointer(ZoneParamsReader.GetSafeMtl(zoneParams)) != NativeHandles.GetPointer(ZoneParamsReader.GetSafeMtl(other)))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Both parts of the class ID must match for a true result; a null SafeMtl gives false.
    /// </summary>
    public bool IsPencilMtl()
    {
        if (SafeMtl != null)
        {
            if ((int)BasicTypeReader.GetPartA(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) != ConstantProvider.GetInt(72))
            {
                return false;
            }
            if ((int)MtlFlagReader.GetPartB(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) != ConstantProvider.GetInt(73))
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only when part A matches and part B is zero.
    /// </summary>
    public bool IsDoubleSidedMtl()
    {
        if (SafeMtl != null && (int)BasicTypeReader.GetPartA(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) == ConstantProvider.GetInt(74))
        {
            if (MtlFlagReader.GetPartB(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) == 0u)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same test as the double-sided check, against a different part A value.
    /// </summary>
    public bool IsMultiSubMtl()
    {
        if (SafeMtl != null && (int)BasicTypeReader.GetPartA(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) == ConstantProvider.GetInt(75))
        {
            if (MtlFlagReader.GetPartB(MtlReader.GetClassId(NativeNodeLookup.GetMtl(SafeMtl))) == 0u)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Output order is indentation repeated once per level, then formatted index, warning flag,
    /// name, ToString() and the basic settings. The basic settings must be a MtlBasicSettings, or
    /// the cast throws.
    /// </summary>
    public override string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        for (int i = 0; i < ParamCounter.GetLevel(this); i++)
        {
            stringBuilder.Append(EncodedStringTable.GetString(9277));
        }
        int num = ZoneCounter.GetIndex(this);
        stringBuilder.Append(num.ToString(EncodedStringTable.GetString(9410)));
        stringBuilder.Append(EncodedStringTable.GetString(8832));
        bool x = IsWarning;
        stringBuilder.Append(x.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(NameResolver.GetName(this));
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(ToString());
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(MtlBasicFormatter.Format((MtlBasicSettings)MtlBasic));
        return stringBuilder.ToString();
    }
}
