/*
 * Converts between .NET Color byte channels and the host's float colors by scaling by 255 and
 * clamping each channel. Alpha is not carried over, so colors coming back from the host are always
 * opaque.
 */
namespace Pencil4_Spreadsheet_Max.Data;
using System;
using System.Drawing;
using Autodesk.Max;

public class ColorInterop
{
    public static IColor IColorFromColor( Color color )
    {
        return GlobalInterface.Instance.Color.Create(
            ClampToUnit( color.R / 255.0f ),
            ClampToUnit( color.G / 255.0f ),
            ClampToUnit( color.B / 255.0f )
        );
    }

    public static Color ColorFromIColor( IColor color )
    {
        // The int cast truncates, so 0.999 becomes 254. Host values outside 0 to 1 clamp: 1.5
        // becomes 255 and -0.2 becomes 0.
        return Color.FromArgb(
            red: ClampToByte( (int)( color.R * 255.0f ) ),
            green: ClampToByte( (int)( color.G * 255.0f ) ),
            blue: ClampToByte( (int)( color.B * 255.0f ) )
        );
    }

    static int ClampToByte( int value )
    {
        return Math.Min( Math.Max( value, 0 ), 255 );
    }

    static float ClampToUnit( float value )
    {
        return Math.Min( Math.Max( value, 0.0f ), 1.0f );
    }
}
