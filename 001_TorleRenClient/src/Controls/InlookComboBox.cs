/*
 * Combo box that draws its own items and frame. The constructor applies the flat style, switches
 * to fixed-height owner drawing and hooks DrawItem, which writes each item's text in black.
 * WndProc then paints a gray border and a drop-down arrow image over the control after every
 * message, or only a dimmed arrow while disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;


namespace TorleRen.Client.Controls
{
    /// <summary>
    /// Custom ComboBox 
    /// </summary>
    public class InlookComboBox : ComboBox
    {
        private System.ComponentModel.Container components = null;

        public InlookComboBox()
        {
            InitializeComponent();
            
            //Change the ComboBox paint mode
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(InlookComboBox_DrawItem);
        }



        /// <summary>
        /// Draw ComboBox Item
        /// </summary>
        private void InlookComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rec = e.Bounds;

            // A negative index means there is no item, so nothing is drawn for it.
            if (e.Index >= 0)
            {
                string n = this.Items[e.Index].ToString();

                // States are compared for exact equality, so only these precise flag combinations
                // get a white background; this one is the edit area while disabled.
                if (e.State == (DrawItemState.ComboBoxEdit | DrawItemState.Disabled | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), rec);
                    g.DrawString(n, e.Font, Brushes.Black, rec);
                    e.DrawFocusRectangle();
                }
                else if(e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), rec);
                    g.DrawString(n, e.Font, Brushes.Black, rec);
                    e.DrawFocusRectangle();                   
                }
                else
                {
                    // Any other state, such as a selected item, draws the text without filling the
                    // background first.
                    g.DrawString(n, e.Font, Brushes.Black, rec);
                    e.DrawFocusRectangle();
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// Draw the ComboBox using the custom drop down arrow pictures
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handles the message first, so the border and arrow drawn afterwards sit on
            // top of the native painting for every message.
            base.WndProc(ref m);
            using (Graphics dC = Graphics.FromHwnd(this.Handle))
            {
                if (this.Enabled == true)
                {
                    using (Pen borderPen = new Pen(Brushes.Gray))
                    {
                        // Width - 1 and Height - 1 keep the outline's right and bottom edges
                        // inside the control.
                        dC.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    }
                    // The arrow image is placed 16 pixels in from the right edge and one pixel
                    // down.
                    dC.DrawImage(Properties.Resources.DropDownArrow, this.Width - 16, 1);
                }
                else
                {
                    dC.DrawImage(Properties.Resources.DisabledDropDownArrow, this.Width - 16, 1);
                }
            }

        }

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InlookComboBox
            // 
            this.FlatStyle = FlatStyle.Flat;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
