
/*
 * Exposes a material's bump settings: an integer map setting built over the material, plus one
 * flag that is read and written through a ParamBlock on the same material each time it is used.
 * ToCSVString joins both into one CSV fragment.
 */
namespace Pencil4_Spreadsheet_Max.Data;

public class BumpParams : IBumpSetting
{
    private IIntegerMapSetting map_;

    private ParamBlock paramBlock_;

    public IIntegerMapSetting Map
    {
        get
        {
            return map_;
        }
        set
        {
            map_ = value;
        }
    }

    public bool DisableForHighlight
    {
        get
        {
            return ParamBlockData.GetBoolean(0, (short)ConstantProvider.GetInt(21));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(21), value);
        }
    }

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

    /// <summary>
    /// The map and the ParamBlock are both built over the SafeIMtl passed in, so both members work
    /// on that one material.
    /// </summary>
    public BumpParams(SafeIMtl mtl)
    {
        Map = new IntMapParams(mtl, 0, (short)ConstantProvider.GetInt(11), (short)ConstantProvider.GetInt(64), (short)ConstantProvider.GetInt(6));
        ParamBlockData = new ParamBlock(mtl);
    }

    public string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(EncodedStringTable.GetString(10003));
        // This cast needs Map to still hold an IntMapParams; assigning any other
        // IIntegerMapSetting through the setter makes it throw InvalidCastException.
        stringBuilder.Append(((IntMapParams)Map).ToCSVString());
        stringBuilder.Append(EncodedStringTable.GetString(10124));
        stringBuilder.Append(DisableForHighlight.ToString());
        return stringBuilder.ToString();
    }
}
