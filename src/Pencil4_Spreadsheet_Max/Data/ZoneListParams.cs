/*
 * Loads the zones referenced by a material's parameter block into a list, one ZoneParams per
 * referenced target, in block order. It also exposes a shading value that is read and written
 * through the same block on every access. ToCSVString joins the shading value and the zones into
 * one fragment.
 */
using System.Collections.Generic;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data;

public class ZoneListParams : IZoneListSetting
{
    private List<IZone> zoneList_;

    private ParamBlock paramBlock_;

    public double Shading
    {
        get
        {
            return ParamBlockData.GetDouble(0, 1);
        }
        set
        {
            ParamBlockData.SetValue(0, 1, value);
        }
    }

    public List<IZone> ZoneList
    {
        get
        {
            return zoneList_;
        }
        set
        {
            zoneList_ = value;
        }
    }

    /// <summary>
    /// The count comes from the list built in the constructor, so targets the material gains later
    /// are not seen by this instance; MtlNode.CheckZoneList builds a fresh instance on each call.
    /// </summary>
    public int ZoneCnt => ZoneList.Count;

    private ParamBlock ParamBlockData
    {
        get
        {
            return paramBlock_;
        }
        set
        {
            paramBlock_ = value;
        }
    }

    public ZoneListParams(SafeIMtl _safeMtl)
    {
        ZoneList = new List<IZone>();
        ParamBlockData = new ParamBlock(_safeMtl);
        List<IReferenceTarget> refs = ParamBlockData.GetRefTargetList(0, (short)ConstantProvider.GetInt(78));
        for (int i = 0; i < refs.Count; i++)
        {
            ZoneParams item = new ZoneParams(refs[i]);
            ZoneList.Add(item);
        }
    }

    public string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(EncodedStringTable.GetString(10067));
        // The invariant culture keeps the decimal mark the same on every machine.
        stringBuilder.Append(Shading.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Each zone is preceded by its own separator, so an empty list yields only the header and
        // the shading value.
        foreach (ZoneParams zone in ZoneList)
        {
            stringBuilder.Append(EncodedStringTable.GetString(11725));
            stringBuilder.Append(zone.ToCSVString());
        }
        return stringBuilder.ToString();
    }
}
