using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A button with a drop-down arrow on its right: a click on the button raises Click, a click
    /// on the arrow opens the button's ContextMenuStrip below it.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SPLIT_WIDTH = 18;

        private bool _MenuOpened;

        public SplitButton()
        {
            Padding = new Padding(0, 0, SPLIT_WIDTH, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _MenuOpened = false;
            if (e.Button == MouseButtons.Left && e.X >= Width - SPLIT_WIDTH && ContextMenuStrip != null)
            {
                _MenuOpened = true;
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The click that opened the menu is not a click on the button.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_MenuOpened)
            {
                _MenuOpened = false;
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int left = Width - SPLIT_WIDTH;
            Color lineColor = Enabled ? SystemColors.ControlDark : SystemColors.GrayText;
            using (Pen pen = new Pen(lineColor))
            {
                pevent.Graphics.DrawLine(pen, left, 4, left, Height - 5);
            }
            int middleX = left + SPLIT_WIDTH / 2;
            int middleY = Height / 2;
            Point[] arrow = { new Point(middleX - 3, middleY - 1), new Point(middleX + 4, middleY - 1), new Point(middleX, middleY + 3) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
