/*
 * Hosts a SheetView bound to a GradationGrid in a dialog that opens without taking focus, exposed
 * through IGradationBarDialog. Zone lists given to UpdateGradationBarList go straight to the sheet
 * view's RebuildLines. When the sheet view resizes, the form takes that size and locks its height,
 * so only width can change. A user close only hides the form and returns focus to the grid's form.
 */
using MaxCustomControls;

namespace Pencil4_Spreadsheet_Max.UI
{
    public class GradationForm : MaxForm, IGradationBarDialog
    {
        private SheetView _sheetView;
        private GradationGrid _target;

        public GradationForm(GradationGrid target)
        {
            if (target is null)
            {
                throw new System.ArgumentNullException(EncodedStringTable.GetString(9711));
            }

            InitializeFormSettings();

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            _target = target;
            _sheetView = new SheetView
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            Controls.Add(_sheetView);
            _sheetView.AttachDocument(_target);
            _sheetView.SizeChanged += SheetView_SizeChanged;
            Text = ResourceLookup.GetText(EncodedStringTable.GetString(9902));
        }

        public override System.Windows.Forms.DialogResult ShowModal()
        {
            return ShowDialog();
        }

        public override void ShowModeless()
        {
            // Using the grid's form as owner keeps this dialog above that form.
            Show(_target.FindForm());
        }

        public void UpdateGradationBarList(System.Collections.Generic.List<System.Collections.Generic.List<IZone>> zoneLists, bool canCopy)
        {
            _sheetView.RebuildLines(zoneLists, canCopy);
        }

        protected override bool ShowWithoutActivation => true;

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only a user close becomes a hide, so the same instance can be shown again. Closes
            // from code, such as the interface Close, still close the form.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
                _target.FindForm().Activate();
            }
        }

        private void InitializeFormSettings()
        {
            Text = EncodedStringTable.GetString(8506);
            using (var graphics = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero))
            {
                // These scale from a 96 DPI baseline. At 144 DPI both are 1.5, giving a 340 by 567
                // default size and a 1006-wide maximum.
                var dpiX = graphics.DpiX / 96f;
                var dpiY = graphics.DpiY / 96f;
                var defaultSize = new System.Drawing.Size((int)(226.88f * dpiX), (int)(378f * dpiY));
                Size = defaultSize;
                MinimumSize = defaultSize;
                // Equal minimum and maximum heights block vertical resizing.
                MaximumSize = new System.Drawing.Size((int)(671.1f * dpiX), (int)(378f * dpiY));
                MaximizeBox = false;
                MinimizeBox = false;
            }
        }

        System.Drawing.Point IGradationBarDialog.Location { get => Location; set => Location = value; }
        /// <summary>
        /// IsHandleCreated stays true once the window exists, including while it is hidden after a
        /// user close.
        /// </summary>
        bool IGradationBarDialog.IsShown => IsHandleCreated;
        void IGradationBarDialog.Close() => Close();

        private void SheetView_SizeChanged(object sender, System.EventArgs e)
        {
            // SizeFromClientSize adds the border and title bar to the sheet view's size. Pinning
            // both height limits to the result makes the form follow the content's height, while
            // width keeps its original range.
            var formSize = SizeFromClientSize(_sheetView.Size);
            Size = formSize;
            MinimumSize = new System.Drawing.Size(MinimumSize.Width, formSize.Height);
            MaximumSize = new System.Drawing.Size(MaximumSize.Width, formSize.Height);
        }
    }
}
