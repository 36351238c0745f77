/*
 * Borderless popup form, kept out of the taskbar, that hosts a CategoryAndTextPlate and places
 * itself at a point given in a parent control's coordinates. It hides itself when it is
 * deactivated, loses focus or the plate reports a selection change, unless Freeze is set. On
 * hiding, it brings the parent's form back to the front. The form follows the plate's size, and
 * focus is pushed to the plate on showing, painting and activation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Common;
using System.Runtime.InteropServices;

namespace TorleRen.Client.Controls
{
    internal class CategoryAndTextMenuHelper : System.Windows.Forms.Form
    {
        private const int MOUSEEVENTF_LEFTDOWN = 0x2;
        private const int MOUSEEVENTF_LEFTUP = 0x4;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private CategoryAndTextPlate plate;
        private Control _parentControl;
        /// <summary>
        /// When true, deactivation, leaving and selection changes do not hide the popup.
        /// </summary>
        private bool _freeze;

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, int dx, int dy, uint cButtons, UIntPtr dwExtraInfo);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plate = new TorleRen.Client.Controls.CategoryAndTextPlate();
            this.SuspendLayout();
            // 
            // plate
            // 
            this.plate.Location = new System.Drawing.Point(0, 0);
            this.plate.Name = "plate";
            this.plate.Size = new System.Drawing.Size(175, 200);
            this.plate.TabIndex = 1;
            // 
            // CategoryAndTextMenuHelper
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(350, 105);
            this.Controls.Add(this.plate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CategoryAndTextMenuHelper";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CategoryAndTextMenuHelper";
            this.Deactivate += new System.EventHandler(this.ColorPickerMenuHelper_Deactivate);
            this.Leave += new System.EventHandler(this.ColorPickerMenuHelper_Leave);
            this.ResumeLayout(false);

        }
        #endregion

        public bool Freeze
        {
            get { return _freeze; }
            set { _freeze = value; }
        }

        public CategoryAndTextPlate ColorPlate
        {
            get
            {
                return this.plate;
            }
        }

        public CategoryAndTextMenuHelper()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Enable system double buffering
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            this.plate.SelectedColorChanged += new EventHandler(plate_SelectedColorChanged);
            this.plate.SizeChanged += new EventHandler(plate_SizeChanged);
        }

        /// <summary>
        /// Only the form's outer size is copied; with no border it equals the client area, so the
        /// popup matches the plate exactly.
        /// </summary>
        void plate_SizeChanged(object sender, EventArgs e)
        {
            this.Height = plate.Height;
            this.Width = plate.Width;
        }        

        public void DoMouseClick()
        {
            int X = 1;
            int Y = 1;
            // The press and release flags are sent together as one left click. Because
            // MOUSEEVENTF_MOVE is not set, the dx and dy values of 1 do not move the pointer, so
            // the click lands at the current cursor position.
            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, X, Y, 0, UIntPtr.Zero);
        }

        public void Show(Control parent, Point location)
        {
            _parentControl = parent;
            // location is relative to the parent control; PointToScreen converts it to screen
            // coordinates, and the manual start position keeps Show from overriding it.
            this.Location = parent.PointToScreen(location);
            base.Show();
            ColorPlate.FocusColorPlate();
        }

        /// <summary>
        /// Declared with new, so this version runs only through a CategoryAndTextMenuHelper
        /// reference, as in the handlers below. A call through a Form reference skips bringing the
        /// parent form forward.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
            if (_parentControl != null)
            {
                Form parentForm = _parentControl.FindForm();
                if (parentForm != null)
                {
                    parentForm.BringToFront();
                }
            }
        }

        private void ColorPickerMenuHelper_Deactivate(object sender, EventArgs e)
        {
            //do not hide form if the ColorPickerDialog is opened
            if (!this._freeze)
                this.Hide();
        }

        private void ColorPickerMenuHelper_Leave(object sender, EventArgs e)
        {
            //do not hide form if the ColorPickerDialog is opened
            if (!this._freeze)
                this.Hide();
        }

        void plate_SelectedColorChanged(object sender, EventArgs e)
        {
            //do not hide form if the ColorPickerDialog is opened
            if (!this._freeze)                
                this.Hide();
        }

        private DialogResult ColorPlate1_ColorPaletteSelected(ref Color color)
        {
            // Freeze is raised while the modal color dialog is open, since opening it deactivates
            // the popup; finally clears it on every path, including exceptions. The picked color
            // is returned through ref together with OK; otherwise the method returns Cancel.
            this._freeze = true;
            try
            {
                ColorDialog cd = new ColorDialog();
                if (cd.ShowDialog() == DialogResult.OK)
                {
                    color = cd.Color;
                    this._freeze = false;
                    return DialogResult.OK;
                }
            }
            finally
            {
                this._freeze = false;
            }

            return DialogResult.Cancel;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ColorPlate.FocusColorPlate();
            base.OnPaint(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            ColorPlate.FocusColorPlate();
            base.OnActivated(e);
        }
    }
}
