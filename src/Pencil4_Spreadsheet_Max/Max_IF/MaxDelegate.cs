/*
 * Connects a sheet window and its grid to host scene notifications. The constructor stores a
 * delegate for each of eight handlers and registers it for a notification code read from
 * ConstantProvider. Each handler forwards to one small helper that rebuilds, saves, reloads or
 * clears the grid, refreshes the form, or does nothing. unregister removes the same delegates and
 * drops both references, so it must be the last call made on the object.
 */
using System;
using Autodesk.Max;
using Autodesk.Max.GlobalDelegates;
using Pencil4_Spreadsheet_Max.UI;

namespace Pencil4_Spreadsheet_Max.Max_IF
{
    public class MaxDelegate
    {
        private SheetForm gMainForm;

        private GradationGrid gSpreadSheet;

        /// <summary>
        /// Each handler is kept in a field so that unregister can pass back the exact delegate
        /// instance that was registered, and so the delegate stays referenced for as long as this
        /// object lives.
        /// </summary>
        private Delegate5 RegisterFileChanged;

        private Delegate5 RegisterSceneUndo;

        private Delegate5 RegisterSceneRedo;

        private Delegate5 RegisterSceneAdded;

        private Delegate5 RegisterSceneClear;

        private Delegate5 RegisterSelectionsetChanged;

        private Delegate5 RegisterTimeRangeChanged;

        private Delegate5 RegisterFileLoadComplete;

        public MaxDelegate(GradationGrid spreadsheet, SheetForm main)
        {
            // Both references are assigned before any RegisterNotification call, because handlers
            // can fire as soon as they are registered and they dereference these fields.
            this.gSpreadSheet = spreadsheet;
            this.gMainForm = main;
            this.RegisterFileChanged = this.OnFileChanged;
            this.RegisterSceneUndo = this.OnSceneUndo;
            this.RegisterTimeRangeChanged = this.OnTimeRangeChanged;
            this.RegisterSceneAdded = this.OnSceneAdded;
            this.RegisterSelectionsetChanged = this.OnSelectionsetChanged;
            this.RegisterSceneRedo = this.OnSceneRedo;
            this.RegisterSceneClear = this.OnSceneClear;
            this.RegisterFileLoadComplete = this.OnFileLoadComplete;
            // The codes come from ConstantProvider rather than fixed enum names. The field
            // registered against each code here must be the same field removed in unregister.
            GlobalInterface.Instance.RegisterNotification(this.RegisterFileChanged, null, (SystemNotificationCode)ConstantProvider.GetInt(42));
            GlobalInterface.Instance.RegisterNotification(this.RegisterSceneUndo, null, (SystemNotificationCode)ConstantProvider.GetInt(43));
            GlobalInterface.Instance.RegisterNotification(this.RegisterSceneRedo, null, (SystemNotificationCode)ConstantProvider.GetInt(44));
            GlobalInterface.Instance.RegisterNotification(this.RegisterSceneAdded, null, (SystemNotificationCode)ConstantProvider.GetInt(45));
            GlobalInterface.Instance.RegisterNotification(this.RegisterSceneClear, null, (SystemNotificationCode)ConstantProvider.GetInt(46));
            GlobalInterface.Instance.RegisterNotification(this.RegisterSelectionsetChanged, null, (SystemNotificationCode)ConstantProvider.GetInt(47));
            GlobalInterface.Instance.RegisterNotification(this.RegisterTimeRangeChanged, null, (SystemNotificationCode)ConstantProvider.GetInt(48));
            GlobalInterface.Instance.RegisterNotification(this.RegisterFileLoadComplete, null, (SystemNotificationCode)ConstantProvider.GetInt(49));
        }

        private void OnFileChanged(IntPtr param, INotifyInfo info)
        {
            // A file change cancels any edit in progress and clears the selection instead of
            // rebuilding the grid.
            this.CloseSpreadsheet();
        }

        /// <summary>
        /// Each notification has its own handler, but several handlers share one helper: redo and
        /// scene clear both call ReloadSpreadsheet, and scene added and selection set changed both
        /// call Ignore, so changing a helper affects every notification routed to it.
        /// </summary>
        private void OnSceneUndo(IntPtr param, INotifyInfo info)
        {
            this.SaveSpreadsheet();
        }

        private void OnSceneRedo(IntPtr param, INotifyInfo info)
        {
            this.ReloadSpreadsheet();
        }

        private void OnSceneAdded(IntPtr param, INotifyInfo info)
        {
            this.Ignore();
        }

        private void OnSceneClear(IntPtr param, INotifyInfo info)
        {
            this.ReloadSpreadsheet();
        }

        private void OnSelectionsetChanged(IntPtr param, INotifyInfo info)
        {
            this.Ignore();
        }

        private void OnTimeRangeChanged(IntPtr param, INotifyInfo info)
        {
            // A time range change only repaints the form and leaves the grid contents as they are.
            this.RefreshSheetForm();
        }

        private void OnFileLoadComplete(IntPtr param, INotifyInfo info)
        {
            // After a file load, the grid is rebuilt from the loaded scene.
            this.RefreshSpreadsheet();
        }

        /// <summary>
        /// Does nothing; the scene-added and selection-set-changed notifications end here.
        /// </summary>
        private void Ignore()
        {
        }

        private void RefreshSpreadsheet()
        {
            this.gSpreadSheet.RebuildGrid();
        }

        private void SaveSpreadsheet()
        {
            // Stores the line tree state that a later reload uses. Undo calls this helper, while
            // redo and scene clear call the reload helper.
            this.gSpreadSheet.SaveLineTreeStateForReload();
        }

        private void ReloadSpreadsheet()
        {
            this.gSpreadSheet.ReloadSheet();
        }

        private void CloseSpreadsheet()
        {
            this.gSpreadSheet.CancelEditAndClearSelection();
        }

        private void RefreshSheetForm()
        {
            this.gMainForm.Refresh();
        }

        /// <summary>
        /// Called when the sheet's form is activated: host edits made meanwhile send none of the
        /// notifications above, so the grid is refreshed from the scene.
        /// </summary>
        public void Activate()
        {
            this.RefreshSpreadsheet();
        }

        public void unregister()
        {
            // Every delegate registered in the constructor is removed using the same instance. The
            // grid and form are then set to null, so calling Activate afterward would dereference
            // null.
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterFileChanged, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterSceneUndo, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterSceneRedo, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterSceneAdded, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterSceneClear, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterSelectionsetChanged, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterTimeRangeChanged, null);
            GlobalInterface.Instance.UnRegisterNotification(this.RegisterFileLoadComplete, null);
            this.gSpreadSheet = null;
            this.gMainForm = null;
        }
    }
}
