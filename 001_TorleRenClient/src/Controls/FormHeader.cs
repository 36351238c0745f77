using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// The dark banner across the top of the add-in's windows; it shows the caption of the form it
    /// is on, and on its right a panel that RightPanelVisible shows or hides.
    /// </summary>
    public class FormHeader : UserControl
    {
        private const int WIDE_MARGIN = 20;
        private const int NARROW_MARGIN = 8;

        private Label lblCaption;
        private Panel pnlRight;
        private bool _ShowNarrowMargins;

        public FormHeader()
        {
            lblCaption = new Label();
            pnlRight = new Panel();
            SuspendLayout();
            lblCaption.AutoSize = true;
            lblCaption.BackColor = Color.Transparent;
            lblCaption.Font = new Font("Verdana", 14.25F, FontStyle.Bold);
            lblCaption.ForeColor = Color.White;
            lblCaption.Location = new Point(WIDE_MARGIN, 26);
            lblCaption.Name = "lblCaption";
            pnlRight.BackColor = Color.Transparent;
            pnlRight.Dock = DockStyle.Right;
            pnlRight.Name = "pnlRight";
            pnlRight.Width = 200;
            BackColor = Color.FromArgb(15, 30, 53);
            Controls.Add(lblCaption);
            Controls.Add(pnlRight);
            Size = new Size(759, 80);
            ResumeLayout(false);
            PerformLayout();
        }

        public bool RightPanelVisible
        {
            get { return pnlRight.Visible; }
            set { pnlRight.Visible = value; }
        }

        public bool ShowNarrowMargins
        {
            get { return _ShowNarrowMargins; }
            set
            {
                _ShowNarrowMargins = value;
                lblCaption.Left = value ? NARROW_MARGIN : WIDE_MARGIN;
            }
        }

        /// <summary>
        /// The caption is the form's, so it is taken once the header is on its form.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Form form = FindForm();
            if (form != null)
            {
                lblCaption.Text = form.Text;
            }
        }
    }
}
