/*
 * Gathers the host-side service objects into one IApplicationContext that other code reaches
 * through interface-typed properties. Every service except the color picker is created by a field
 * initializer, which runs before the constructor body. The color picker needs the window handle,
 * so the constructor creates it. No field is reassigned afterwards, so each property returns the
 * same instance for the manager's lifetime.
 */
using ManagedServices;
using Pencil4_Spreadsheet_Max.Max_IF;

namespace Pencil4_Spreadsheet_Max.Data
{


    public class MaxPencilManager : IApplicationContext
    {
        MtlManager mtlManager = new MtlManager();
        LineManager lineManager = new LineManager();
        MaxUndoManager undoManager = new MaxUndoManager();
        MaxTexmapPicker mapPicker = new MaxTexmapPicker();
        /// <summary>
        /// This field stays null until the constructor body runs, since it needs hWnd.
        /// </summary>
        Max_IF.MaxColorPicker colorPicker;
        MaxAccelerationController accelerationController = new MaxAccelerationController();
        MaxShortcutObserver shortcutObserver = new MaxShortcutObserver();
        MaterialNodeUpdater materialEditor = new MaterialNodeUpdater();
        ActionHandler effectWindow = new ActionHandler();
        GammaColorAdjuster gammaConverter = new GammaColorAdjuster();
        ParameterSet unitConverter = new ParameterSet();
        VersionCheck hostAppInfo = new VersionCheck();


        public IMtlManager MtlManager { get { return mtlManager; } }
        public ILineManager LineManager { get { return lineManager; } }
        public IUndoManager UndoManager { get { return undoManager; } }
        public IMapPicker MapPicker { get { return mapPicker; } }
        public IColorPickerDialog ColorPicker { get { return colorPicker; } }
        public AccelerationControllerBase AccelerationController { get { return accelerationController; } }
        public IShortcutObserver ShortcutObserver { get { return shortcutObserver; } }
        public IMaterialEditor MaterialEditor { get { return materialEditor; } }
        public IEffectWindow EffectWindow { get { return effectWindow; } }
        public IGammaConverter GammaConverter { get { return gammaConverter; } }
        public IUnitConverter UnitConverter { get { return unitConverter; } }
        public IHostAppInfo HostAppInfo { get { return hostAppInfo; } }

        /// <summary>
        /// hWnd is used only to build the color picker dialog.
        /// </summary>
        public MaxPencilManager(nint hWnd)
        {
            colorPicker = new Max_IF.MaxColorPicker(hWnd);
        }


        public void RedrawViewport()
        {
            // The expression 0 != 0 is the constant false, so the redraw always receives false as
            // its second argument, along with TimeValue.Always.
            MaxManagedServiceImpl.RedrawViewports(GuiInterfaces.Interface.TimeValue.Always, 0 != 0);
        }
    }
}
