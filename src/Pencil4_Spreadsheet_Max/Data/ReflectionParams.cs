
/*
 * Wraps a material's reflection setting as a single integer map built over the material.
 * ToCSVString renders it as a string-table header followed by that map's own CSV fragment.
 */
namespace Pencil4_Spreadsheet_Max.Data;

public class ReflectionParams : IReflectionSetting
{
    private IIntegerMapSetting map_;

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

    public ReflectionParams(SafeIMtl _safeMtl)
    {
        Map = new IntMapParams(_safeMtl, 0, (short)ConstantProvider.GetInt(63), (short)ConstantProvider.GetInt(48), (short)ConstantProvider.GetInt(61));
    }

    public string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(EncodedStringTable.GetString(10107));
        stringBuilder.Append(((IntMapParams)Map).ToCSVString());
        return stringBuilder.ToString();
    }
}
