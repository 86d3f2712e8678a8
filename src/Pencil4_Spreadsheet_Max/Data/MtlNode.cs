/*
 * Represents one material as a node in a tree of PencilNode objects. The node wraps the native
 * material in a SafeIMtl and builds its basic, advanced, line-function and user-defined setting
 * objects over that same wrapper. Navigation methods climb Parent links, and the path they take
 * depends on whether the parent has NType 1. The classification methods compare the material's
 * class ID parts with constants.
 */
using System;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data;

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
            return SafeMtl.NativePointer;
        }
    }

    /// <summary>
    /// Both accessors guard against a missing wrapper and against a wrapper reporting IsNull; in
    /// those cases the getter yields an empty string and the setter drops the value.
    /// </summary>
    public override string Name
    {
        get
        {
            if (SafeMtl != null && !SafeMtl.IsNull)
            {
                return SafeMtl.Mtl.Name;
            }
            return "";
        }
        set
        {
            if (SafeMtl != null && !SafeMtl.IsNull)
            {
                SafeMtl.Mtl.Name = value;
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
    /// Even the default null argument gets a SafeIMtl wrapper, so SafeMtl is non-null after this
    /// constructor. Nodes start flagged as warnings. zoneList_ stays unset until CheckZoneList
    /// runs.
    /// </summary>
    public MtlNode(IMtl _mtl = null)
    {
        SafeMtl = new SafeIMtl(_mtl);
        IsWarning = true;
        MtlBasic = new MtlBasicSettings(SafeMtl);
        Advanced = new AdvancedSettings(SafeMtl);
        LineFunc = new LineFuncSettings(SafeMtl);
        UserDef = new UserDefParams(SafeMtl, 0, 0, 1);
    }

    /// <summary>
    /// Takes over the source node's wrapper and setting references instead of building new ones.
    /// IsWarning is not taken from the source, so it keeps the default false.
    /// </summary>
    public MtlNode(MtlNode _src)
        : base(_src)
    {
        SafeMtl = _src.SafeMtl;
        MtlBasic = _src.MtlBasic;
        Advanced = _src.Advanced;
        LineFunc = _src.LineFunc;
        UserDef = _src.UserDef;
    }

    /// <summary>
    /// A parent with NType 1 is taken as the root. Otherwise the chain is material, lineset, line,
    /// root, as the casts in GetLinesetNode and GetLineNode also assume, and a tree of another
    /// shape makes these casts throw.
    /// </summary>
    public override IRootNode GetRootNode()
    {
        if (Parent.NType == 1)
        {
            return (RootNode)Parent;
        }
        return (RootNode)Parent.Parent.Parent;
    }

    public override ILineNode GetLineNode()
    {
        if (Parent.NType == 1)
        {
            return Parent.GetLineNode();
        }
        return (LineNode)Parent.Parent;
    }

    public override ILinesetNode GetLinesetNode()
    {
        if (Parent.NType == 1)
        {
            return Parent.GetLinesetNode();
        }
        return (LinesetNode)Parent;
    }

    public override IMtlNode GetMtlNode()
    {
        return this;
    }

    /// <summary>
    /// Rebuilds zoneList_ from the material's current parameters and compares it with MtlBasic's
    /// zone list. A count mismatch, or a different reference target pointer at any index, returns
    /// false. Because the check is positional, the same three zones in another order still fail.
    /// </summary>
    public bool CheckZoneList()
    {
        zoneList_ = new ZoneListParams(SafeMtl);
        IZoneListSetting basicZoneList = MtlBasic.ZoneList;
        if (basicZoneList.ZoneCnt != zoneList_.ZoneCnt)
        {
            return false;
        }
        for (int i = 0; i < zoneList_.ZoneCnt; i++)
        {
            ZoneParams zoneParams = basicZoneList.ZoneList[i] as ZoneParams;
            ZoneParams other = zoneList_.ZoneList[i] as ZoneParams;
            if (zoneParams.SafeRefTarget.NativePointer != other.SafeRefTarget.NativePointer)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsPencilMtl()
    {
        if (SafeMtl != null)
        {
            if ((int)SafeMtl.Mtl.ClassID.PartA != ConstantProvider.GetInt(72))
            {
                return false;
            }
            if ((int)SafeMtl.Mtl.ClassID.PartB != ConstantProvider.GetInt(73))
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// The double-sided and multi-sub checks each compare PartA with their own constant and also
    /// require PartB to be zero.
    /// </summary>
    public bool IsDoubleSidedMtl()
    {
        if (SafeMtl != null && (int)SafeMtl.Mtl.ClassID.PartA == ConstantProvider.GetInt(74))
        {
            if (SafeMtl.Mtl.ClassID.PartB == 0u)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsMultiSubMtl()
    {
        if (SafeMtl != null && (int)SafeMtl.Mtl.ClassID.PartA == ConstantProvider.GetInt(75))
        {
            if (SafeMtl.Mtl.ClassID.PartB == 0u)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The row opens with one indent string per level of Depth. It continues with No in a
    /// string-table format, then IsWarning, Name, the result of ToString and the basic settings
    /// fragment, each separated by a string-table separator.
    /// </summary>
    public override string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        for (int i = 0; i < Depth; i++)
        {
            stringBuilder.Append(EncodedStringTable.GetString(9277));
        }
        stringBuilder.Append(No.ToString(EncodedStringTable.GetString(9410)));
        stringBuilder.Append(EncodedStringTable.GetString(8832));
        stringBuilder.Append(IsWarning.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(Name);
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(ToString());
        stringBuilder.Append(EncodedStringTable.GetString(8846));
        stringBuilder.Append(((MtlBasicSettings)MtlBasic).ToCSVString());
        return stringBuilder.ToString();
    }
}
