
/*
 * Presents a material's highlight settings as typed properties. The blend and amount-map
 * sub-settings are objects built once, in the constructor, over the material. Each scalar property
 * reads or writes one parameter of block 0 through a shared ParamBlock on every access, so this
 * class caches no scalar values. ToCSVString walks all of them in a fixed order to produce one CSV
 * fragment.
 */
namespace Pencil4_Spreadsheet_Max.Data;

public class HighlightParams : IHighlightSetting
{
    private IBlendSetting blend_;

    private IAmountMapSetting map_;

    private ParamBlock paramBlock_;

    public IBlendSetting Blend
    {
        get
        {
            return blend_;
        }
        set
        {
            blend_ = value;
        }
    }

    public IAmountMapSetting Map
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

    /// <summary>
    /// Every scalar property below follows the same pattern. It uses block 0 and a parameter id
    /// taken from ConstantProvider, narrowed to short. The getter queries the ParamBlock afresh and
    /// the setter writes straight to it.
    /// </summary>
    public int SpecularLevel
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(30));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(30), value);
        }
    }

    public int Glossiness
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(31));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(31), value);
        }
    }

    public int Anisolrpic
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(55));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(55), value);
        }
    }

    public int Orientation
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(20));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(20), value);
        }
    }

    public int Sharpness
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(54));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(54), value);
        }
    }

    public int Squash
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(24));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(24), value);
        }
    }

    public int DiffractionEffect
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(76));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(76), value);
        }
    }

    public int Range
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(77));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(77), value);
        }
    }

    /// <summary>
    /// This is the only boolean in the group, so it goes through GetBoolean instead of GetInt. Its
    /// CSV field prints as True or False rather than a number.
    /// </summary>
    public bool ApplyMapChToNomal
    {
        get
        {
            return ParamBlockData.GetBoolean(0, (short)ConstantProvider.GetInt(70));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(70), value);
        }
    }

    public int Channel
    {
        get
        {
            return ParamBlockData.GetInt(0, (short)ConstantProvider.GetInt(71));
        }
        set
        {
            ParamBlockData.SetValue(0, (short)ConstantProvider.GetInt(71), value);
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
    /// Blend and Map each get block 0 and three parameter ids from ConstantProvider. All three
    /// members share the one SafeIMtl passed in.
    /// </summary>
    public HighlightParams(SafeIMtl _safeMtl)
    {
        Blend = new BlendParams(_safeMtl, 0, (short)ConstantProvider.GetInt(3), (short)ConstantProvider.GetInt(67), (short)ConstantProvider.GetInt(7));
        Map = new DblMapParams(_safeMtl, 0, (short)ConstantProvider.GetInt(42), (short)ConstantProvider.GetInt(57), (short)ConstantProvider.GetInt(62));
        ParamBlockData = new ParamBlock(_safeMtl);
    }

    /// <summary>
    /// The output is the string-table header, then the blend and map fragments, then ten scalar
    /// values from SpecularLevel through Channel. The same string-table separator goes between each
    /// neighbouring pair, eleven times in all, so moving a line here moves a column in the output.
    /// </summary>
    public string ToCSVString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(EncodedStringTable.GetString(9402));
        // Both casts need Blend and Map to still hold the concrete types created in the
        // constructor; any other implementation assigned through the setters makes them throw
        // InvalidCastException.
        stringBuilder.Append(((BlendParams)Blend).ToCSVString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(((DblMapParams)Map).ToCSVString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(SpecularLevel.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Glossiness.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Anisolrpic.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Orientation.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Sharpness.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Squash.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(DiffractionEffect.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Range.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(ApplyMapChToNomal.ToString());
        stringBuilder.Append(EncodedStringTable.GetString(10109));
        stringBuilder.Append(Channel.ToString());
        return stringBuilder.ToString();
    }
}
