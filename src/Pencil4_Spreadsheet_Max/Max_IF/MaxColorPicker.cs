/*
 * Drives a host color picker window for colors being edited in the sheet. It pushes each picked
 * color to a set of target items and reports through three callbacks. DisplayColorPicker stores
 * the target, shows the form and binds its events once. OnColorChanged writes the chosen color
 * into every entry of the target and calls UpdateFunc. Confirm and cancel close the form, report
 * through ConfirmFunc or CancelFunc, drop the form and clear both targets. m_Modifier holds the
 * live edited colors and m_Original the colors to restore, and SelectionChangeProcess may replace
 * both while the picker is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using ValueChangedEventArgs = CSharpUtilities.ValueChangedEventArgs<System.Drawing.Color>;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Max_IF
{
    public class MaxColorPicker : IColorPickerDialog
    {
        private ManagedServices.MaxColorPicker m_Form;

        private ColorMapEventArgs m_Original;

        private ColorMapEventArgs m_Modifier;

        private Point m_Location;

        private IntPtr m_MaxApp_hWnd;

        /// <summary>
        /// Fetched once when the picker object is constructed, then used for scene redraw control
        /// and for the channel write on confirm.
        /// </summary>
        private Autodesk.Max.IInterface13 m_Interface = GlobalInterface.Instance.COREInterface13;

        private bool m_Displaying;

        public ManagedServices.MaxColorPicker ColorPickerForm
        {
            get
            {
                // The picker form is created on first use; OnConfirmColor and
                // OnCancelColor set m_Form to null, so the next access builds a new
                // form.
                return LazyInitializer.EnsureInitialized<ManagedServices.MaxColorPicker>(ref this.m_Form, this.CreateForm);
            }
        }

        public bool IsDisplaying
        {
            get
            {
                return this.m_Displaying;
            }
            private set
            {
                this.m_Displaying = value;
            }
        }

        /// <summary>
        /// Null when no target is set, which is the case before the first display and again after
        /// confirm or cancel clear it.
        /// </summary>
        public object Sender
        {
            get
            {
                if (this.m_Modifier == null)
                {
                    return null;
                }
                return this.m_Modifier.GetSender();
            }
        }

        /// <summary>
        /// Returns -1 when no target is set, so callers can tell an idle picker from one editing
        /// column 0.
        /// </summary>
        public int ModifingColumnIndex
        {
            get
            {
                if (this.m_Modifier == null)
                {
                    return -1;
                }
                return this.m_Modifier.GetColumnIndex();
            }
        }

        /// <summary>
        /// These callbacks are handed to ControlRefresher2. UpdateFunc runs on each color change,
        /// ConfirmFunc runs when the picker opens and again on confirm, and CancelFunc runs with
        /// the original colors on cancel.
        /// </summary>
        public ColorCallback UpdateFunc { get; set; }

        public ColorCallback ConfirmFunc { get; set; }

        public ColorCallback CancelFunc { get; set; }

        /// <summary>
        /// The handle is stored only so that each form built by CreateForm can receive it.
        /// </summary>
        public MaxColorPicker(IntPtr hWnd)
        {
            this.m_MaxApp_hWnd = hWnd;
        }

        public void DisplayColorPicker(int x, int y, ColorMapEventArgs e, Color initialColor)
        {
            this.m_Modifier = e;
            // ConfirmFunc runs here on the new target before the form's color is set, in addition
            // to running on confirm.
            ControlRefresher2.Refresh(ConfirmFunc, this.m_Modifier);
            SetCurrentColor(initialColor);
            // m_Original is a copy made at opening: it keeps the items' colors as they were, for
            // CancelFunc, while m_Modifier receives the picked colors.
            this.m_Original = e.Clone() as ColorMapEventArgs;
            // On a first opening the form is placed at (x, y). While it is already shown, it stays
            // where the user left it and x and y are ignored. For example, after opening at (100,
            // 200) and dragging the window to (300, 50), a second call with other coordinates
            // keeps (300, 50).
            if (!IsDisplaying)
            {
                this.m_Location = new Point(x, y);
            }
            else
            {
                this.m_Location = ColorPickerForm.Location;
            }
            ColorPickerForm.Location = this.m_Location;
            ColorPickerForm.Show();
            // Events are bound only on the change to displaying, so repeated calls while open add
            // no duplicate handlers. If Show leaves the form hidden, nothing is bound and
            // IsDisplaying stays false.
            if (ColorPickerForm.Visible && !IsDisplaying)
            {
                this.BindEvents();
                this.IsDisplaying = true;
            }
        }

        /// <summary>
        /// Rebuilds both targets when the host selection changes. Items no longer selected are
        /// dropped from m_Original, and newly selected ones are added with their colors from colorMap.
        /// Existing entries keep their stored color.
        /// </summary>
        public void SelectionChangeProcess(Dictionary<IntPtr, Color> colorMap)
        {
            if (this.m_Modifier == null)
            {
                return;
            }
            this.UnbindEvents();
            // The copy is edited while the stored dictionary is enumerated, because removing
            // entries from a dictionary during its own enumeration throws. Example: with original
            // {A, B} and colorMap {B, C}, A is removed, B keeps its stored color, and C is added
            // with its colorMap value.
            Dictionary<IntPtr, Color> originalColors = new Dictionary<IntPtr, Color>(this.m_Original.GetColors());
            foreach (KeyValuePair<IntPtr, Color> originalEntry in this.m_Original.GetColors())
            {
                if (!colorMap.ContainsKey(originalEntry.Key))
                {
                    originalColors.Remove(originalEntry.Key);
                }
            }
            foreach (KeyValuePair<IntPtr, Color> newEntry in colorMap)
            {
                if (!originalColors.ContainsKey(newEntry.Key))
                {
                    originalColors[newEntry.Key] = newEntry.Value;
                }
            }
            this.m_Original = new ColorMapEventArgs(this.m_Original.GetSender(), this.m_Original.GetColumnIndex(), originalColors);
            // Sender and column index carry over from the old targets; only the color sets change.
            this.m_Modifier = new ColorMapEventArgs(this.m_Modifier.GetSender(), this.m_Modifier.GetColumnIndex(), colorMap);
            this.BindEvents();
        }

        public void SetCurrentColor(Color color)
        {
            // The ColorChanged handler is detached while the color is set from code, so that if
            // the assignment raises ColorChanged, OnColorChanged does not overwrite the target's
            // colors. When the picker is not displaying, no handler is bound, so nothing needs
            // detaching.
            if (IsDisplaying)
            {
                ColorPickerForm.ColorChanged -= this.OnColorChanged;
            }
            ColorPickerForm.CurrentColor = color;
            if (IsDisplaying)
            {
                ColorPickerForm.ColorChanged += this.OnColorChanged;
            }
        }

        private void BindEvents()
        {
            ColorPickerForm.ColorChanged += this.OnColorChanged;
            ColorPickerForm.ColorConfirmed += this.OnConfirmColor;
            ColorPickerForm.Cancelled += this.OnCancelColor;
        }

        private void UnbindEvents()
        {
            ColorPickerForm.ColorConfirmed -= this.OnConfirmColor;
            ColorPickerForm.ColorChanged -= this.OnColorChanged;
            ColorPickerForm.Cancelled -= this.OnCancelColor;
        }

        private void OnColorChanged(object sender, ValueChangedEventArgs e)
        {
            // Returns at once when no target is set, which covers changes that arrive after
            // ClearTarget.
            if (this.m_Modifier == null)
            {
                return;
            }
            // Any other color dialog is closed and scene redraw is turned off before writing, and
            // turned on again after the refresh, so these steps stay paired around the writes.
            ColorDialogCloser.Close();
            this.m_Interface.DisableSceneRedraw();
            // Keys are enumerated from a copy because the loop writes into the same dictionary,
            // and writing to a dictionary while enumerating it can throw. Every entry receives
            // e.NewValue, so all targets end up with one color.
            foreach (KeyValuePair<IntPtr, Color> item in new Dictionary<IntPtr, Color>(this.m_Modifier.GetColors()))
            {
                this.m_Modifier.GetColors()[item.Key] = e.NewValue;
            }
            ControlRefresher2.Refresh(UpdateFunc, this.m_Modifier);
            this.m_Interface.EnableSceneRedraw();
        }

        private void OnConfirmColor(object sender, ValueChangedEventArgs e)
        {
            this.m_Location = ColorPickerForm.Location;
            // IsDisplaying is cleared and the events are unbound before ConfirmFunc runs and the
            // form closes, so nothing these steps raise reaches the handlers.
            this.IsDisplaying = false;
            this.UnbindEvents();
            ControlRefresher2.Refresh(ConfirmFunc, this.m_Modifier);
            ColorPickerForm.Close();
            ColorChannelWriter.Write(this.m_Interface, 0, 2u);
            // Dropping the form makes ColorPickerForm build a fresh one next time. ClearTarget
            // comes last because ConfirmFunc above still reads m_Modifier.
            this.m_Form = null;
            this.ClearTarget();
        }

        /// <summary>
        /// Closes the picker the same way as confirm, but redraws with m_Original, the unedited set,
        /// and skips the channel write.
        /// </summary>
        private void OnCancelColor(object sender, EventArgs e)
        {
            this.m_Location = ColorPickerForm.Location;
            this.IsDisplaying = false;
            this.UnbindEvents();
            ControlRefresher2.Refresh(CancelFunc, this.m_Original);
            ColorPickerForm.Close();
            this.m_Form = null;
            this.ClearTarget();
        }

        /// <summary>
        /// After this, Sender is null, ModifingColumnIndex is -1, and OnColorChanged does nothing.
        /// </summary>
        private void ClearTarget()
        {
            this.m_Modifier = null;
            this.m_Original = null;
        }

        /// <summary>
        /// Called lazily through ColorPickerForm; each new form receives the host window handle
        /// that was passed to the constructor.
        /// </summary>
        private ManagedServices.MaxColorPicker CreateForm()
        {
            return new ManagedServices.MaxColorPicker(this.m_MaxApp_hWnd, false, "");
        }
    }
}
