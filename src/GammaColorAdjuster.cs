/*
 * Applies the host's display gamma to a color by converting it to the host color type and back,
 * but only when the host's gamma correction is enabled.
 */
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;
using System.Drawing;

internal sealed class GammaColorAdjuster : IGammaConverter
{
    public Color Convert( Color color )
    {
        var gammaMgr = GlobalInterface.Instance.GammaMgr;
        if( gammaMgr.IsEnabled )
        {
            return ColorInterop.ColorFromIColor( gammaMgr.DisplayGammaCorrect( ColorInterop.IColorFromColor( color ) ) );
        }
        // With gamma disabled, the color comes back unchanged.
        return color;
    }
}
