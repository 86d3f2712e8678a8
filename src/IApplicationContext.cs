/*
 * Declares the services the spreadsheet code reaches through one IApplicationContext, which
 * bundles the material and line managers, undo, pickers, editors, converters and host checks
 * behind get-only properties, plus a viewport redraw. The colour picker takes its update, confirm
 * and cancel handlers as settable ColorCallback properties rather than events. The gradation bar
 * dialog can be shown either modally, returning a Windows Forms DialogResult, or modelessly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// What the colour picker calls with the edited colours.
/// </summary>
public delegate void ColorCallback(ColorMapEventArgs e);

/// <summary>
/// Turns the host's keyboard accelerators on and off, so typing in a cell is not taken as a
/// shortcut.
/// </summary>
public interface AccelerationControllerBase
{
    bool AcceleratorsEnabled { get; }
    void EnableAccelerators();
    void DisableAccelerators();
}

public interface IColorPickerDialog
{
    /// <summary>
    /// All three handlers share the ColorCallback signature, so one method can fill any of the
    /// slots; which slot is invoked for which user action is up to the implementation.
    /// </summary>
    ColorCallback UpdateFunc { get; set; }
    ColorCallback ConfirmFunc { get; set; }
    ColorCallback CancelFunc { get; set; }
    object Sender { get; }
    int ModifingColumnIndex { get; }
    bool IsDisplaying { get; }
    /// <summary>
    /// x and y place the picker on the screen; while it is open it keeps its own position.
    /// </summary>
    void DisplayColorPicker(int x, int y, ColorMapEventArgs args, Color currentColor);
    void SetCurrentColor(Color color);
    /// <summary>
    /// The map is keyed by IntPtr, the same type as INode.NativePtr.
    /// </summary>
    void SelectionChangeProcess(Dictionary<IntPtr, Color> colorMap);
}

public interface IEffectWindow
{
    void ShowEffectFor(INode node);
}

public interface IGammaConverter
{
    Color Convert(Color color);
}

public interface IHostAppInfo
{
    bool IsHostAppSupported();
}

public interface IMaterialEditor
{
    void ShowMaterial(IMtlNode material);
}

public interface IMapPicker
{
    /// <summary>
    /// Because changed is passed by ref, the caller must assign it before the call.
    /// </summary>
    IMapSetting GetMap(IMapSetting current, ref bool changed);
}

public interface IShortcutObserver
{
    void Invoke(int id);
    Keys GetKeys(int id);
}

public interface IUndoManager
{
    void Begin();
    void Accept(int id);
    void Accept(string tag);
}

public interface IUnitConverter
{
    int Precision { get; set; }
    int DisplayPrecision { get; set; }
    int DecimalDigits { get; set; }
    int UnitIndex { get; set; }
    string UnitName { get; set; }
    float UnitScale { get; set; }
    int RoundingMode { get; set; }
    bool IsValid { get; set; }
    string FormatValue(float value);
    float ParseValue(string text);
    void ResetUnits();
}

/// <summary>
/// Consumers need hold only this one reference to reach every other service listed here.
/// </summary>
public interface IApplicationContext
{
    IMtlManager MtlManager { get; }
    ILineManager LineManager { get; }
    IUndoManager UndoManager { get; }
    IMapPicker MapPicker { get; }
    IColorPickerDialog ColorPicker { get; }
    AccelerationControllerBase AccelerationController { get; }
    IShortcutObserver ShortcutObserver { get; }
    IMaterialEditor MaterialEditor { get; }
    IEffectWindow EffectWindow { get; }
    IGammaConverter GammaConverter { get; }
    IUnitConverter UnitConverter { get; }
    IHostAppInfo HostAppInfo { get; }
    void RedrawViewport();
}

public interface IGradationBarDialog
{
    Point Location { get; set; }
    bool IsShown { get; }
    DialogResult ShowModal();
    void ShowModeless();
    void Close();
    /// <summary>
    /// Each inner list holds IZone items, the same type that IZoneListSetting.ZoneList holds.
    /// </summary>
    void UpdateGradationBarList(List<List<IZone>> zoneLists, bool redraw);
}
