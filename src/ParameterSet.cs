using Autodesk.Max;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Caches the host's unit display settings under generic property names and formats or parses
/// values in scene units.
/// </summary>
internal sealed class ParameterSet : IUnitConverter
{
    private int dispType;
    private int metricDisp;
    private int usDisp;
    private int usFrac;
    private string customName;
    private float customValue;
    private int customUnit;
    private bool isEnabled;
    private IGlobal maxGlobal;

    public int Precision2
    {
        get => dispType;
        set => dispType = value;
    }

    public int Scale
    {
        get => metricDisp;
        set => metricDisp = value;
    }

    public int Offset
    {
        get => usDisp;
        set => usDisp = value;
    }

    public int Depth
    {
        get => usFrac;
        set => usFrac = value;
    }

    public string Label
    {
        get => customName;
        set => customName = value;
    }

    public float Threshold
    {
        get => customValue;
        set => customValue = value;
    }

    public int Mode
    {
        get => customUnit;
        set => customUnit = value;
    }

    public bool IsEnabled
    {
        get => isEnabled;
        set => isEnabled = value;
    }

    public ParameterSet()
    {
        maxGlobal = GlobalInterface.Instance;
    }

    public string ValueToString( float value )
    {
        return maxGlobal.FormatUniverseValue( value );
    }

    /// <summary>
    /// Returns 0 and sets IsEnabled false when the host rejects the text, so 0 alone does not
    /// signal failure.
    /// </summary>
    public float ParseValue( string text )
    {
        int valid = 0;
        IntPtr validPtr = IntPtr.Zero;
        float value = 0;
        try
        {
            // The host writes its validity flag through this unmanaged int, which is read back
            // afterwards.
            validPtr = Marshal.AllocHGlobal( Marshal.SizeOf<int>( valid ) );
            value = maxGlobal.DecodeUniverseValue( text, validPtr );
            valid = Marshal.ReadInt32( validPtr );

            if( valid != 0 )
            {
                IsEnabled = true;
                return value;
            }
            else
            {
                IsEnabled = false;
                return 0;
            }
        }
        catch( Exception )
        {
            throw;
        }
        finally
        {
            // Runs on every path; freeing IntPtr.Zero is harmless if allocation never happened.
            Marshal.FreeHGlobal( validPtr );
        }
    }

    /// <summary>
    /// Copies the host's current unit display info; call again after the user changes units.
    /// </summary>
    public void ResetUnits()
    {
        var dispInfo = maxGlobal.DispInfo.Create();
        maxGlobal.GetUnitDisplayInfo( dispInfo );

        Precision2 = dispInfo.DispType;
        Scale = dispInfo.MetricDisp;
        Offset = dispInfo.UsDisp;
        Depth = dispInfo.UsFrac;
        Label = dispInfo.CustomName;
        Threshold = dispInfo.CustomValue;
        Mode = dispInfo.CustomUnit;
    }

}
