/*
 * Declares reusable setting shapes: a blend of mode, amount and colour, a switchable texture map
 * with a double or integer amount, and a colour label with a comment.
 */
using System.Drawing;
using Pencil4_Spreadsheet_IF.Data;

public interface IBlendSetting
{
    BlendMode BMode { get; set; }
    double Amount { get; set; }
    Color Color { get; set; }
}

public interface IMapSetting
{
    bool On { get; set; }
    string Text { get; set; }
    object Texmap { get; }
    bool HasTexmap();
    bool SetTexmap(IMapSetting source);
}

public interface IAmountMapSetting : IMapSetting
{
    double Amount { get; set; }
}

public interface IIntegerMapSetting : IMapSetting
{
    int Amount { get; set; }
}

public interface IUserDefinedSetting
{
    Color Label { get; set; }
    string Comment { get; set; }
}
