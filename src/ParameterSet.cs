/*
 * Connects the spreadsheet to the host's unit system. It formats and parses world-unit values
 * through the host and keeps a copy of the host's unit display settings. ResetUnits copies those
 * settings from the host into the properties. ParseValue records in IsValid whether the most
 * recent parse succeeded. The properties are plain stores that no other member reads.
 */
using Autodesk.Max;
using System;
using System.Runtime.InteropServices;

internal sealed class ParameterSet : IUnitConverter
{
    private int dispType;
    private int metricDisp;
    private int usDisp;
    private int usFrac;
    private string customName;
    private float customValue;
    private int customUnit;
    private bool isValid;
    private IGlobal maxGlobal;

    public int Precision
    {
        get => dispType;
        set => dispType = value;
    }

    public int DisplayPrecision
    {
        get => metricDisp;
        set => metricDisp = value;
    }

    public int DecimalDigits
    {
        get => usDisp;
        set => usDisp = value;
    }

    public int UnitIndex
    {
        get => usFrac;
        set => usFrac = value;
    }

    public string UnitName
    {
        get => customName;
        set => customName = value;
    }

    public float UnitScale
    {
        get => customValue;
        set => customValue = value;
    }

    public int RoundingMode
    {
        get => customUnit;
        set => customUnit = value;
    }

    public bool IsValid
    {
        get => isValid;
        set => isValid = value;
    }

    public ParameterSet()
    {
        maxGlobal = GlobalInterface.Instance;
    }

    /// <summary>
    /// Formatting uses the host's current unit settings, not the values stored in this object.
    /// </summary>
    public string FormatValue( float value )
    {
        return maxGlobal.FormatUniverseValue( value );
    }

    /// <summary>
    /// Returns 0 and sets IsValid false when the host rejects the text, so 0 alone does not
    /// signal failure.
    /// </summary>
    public float ParseValue( string text )
    {
        int valid = 0;
        IntPtr validPtr = IntPtr.Zero;
        float value = 0;
        try
        {
            // The host writes its success flag through this pointer, so an unmanaged int-sized
            // buffer is allocated for it and read back after decoding.
            validPtr = Marshal.AllocHGlobal( Marshal.SizeOf<int>( valid ) );
            value = maxGlobal.DecodeUniverseValue( text, validPtr );
            valid = Marshal.ReadInt32( validPtr );

            // A nonzero flag means the host accepted the text. Otherwise the decoded value is
            // discarded and 0 is returned.
            if( valid != 0 )
            {
                IsValid = true;
                return value;
            }
            else
            {
                IsValid = false;
                return 0;
            }
        }
        catch( Exception )
        {
            throw;
        }
        finally
        {
            // This runs on every path, including when decoding throws. If allocation failed, the
            // pointer is still IntPtr.Zero, which FreeHGlobal accepts.
            Marshal.FreeHGlobal( validPtr );
        }
    }

    public void ResetUnits()
    {
        // A fresh info object is created for the host to fill. Each field is then copied into a
        // property, and IsValid is left untouched.
        var dispInfo = maxGlobal.DispInfo.Create();
        maxGlobal.GetUnitDisplayInfo( dispInfo );

        Precision = dispInfo.DispType;
        DisplayPrecision = dispInfo.MetricDisp;
        DecimalDigits = dispInfo.UsDisp;
        UnitIndex = dispInfo.UsFrac;
        UnitName = dispInfo.CustomName;
        UnitScale = dispInfo.CustomValue;
        RoundingMode = dispInfo.CustomUnit;
    }

}
