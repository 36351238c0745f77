using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client
{
    /// <summary>
    /// Modal wait form shown while the rule manager updates rules. The rule manager closes it
    /// through CloseFormDel, from any thread.
    /// </summary>
    public class PleaseWaitForm : Form
    {
        private bool _Closed;

        public PleaseWaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(300, 100);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = ResourceManager.GetString(ResourcesStrings.UPDATING_RULES_PLEASE_WAIT);
            Controls.Add(label);
        }

        /// <summary>
        /// Closes the form; when the work ended before the form was shown, InternalShowMe does not
        /// show it at all.
        /// </summary>
        public void CloseFormDel()
        {
            lock (this)
            {
                _Closed = true;
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(Close));
                }
            }
        }

        /// <summary>
        /// A close that came after InternalShowMe looked but before the window had its handle
        /// closes it once it loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lock (this)
            {
                if (_Closed)
                {
                    BeginInvoke(new MethodInvoker(Close));
                }
            }
        }

        public void InternalShowMe(IWin32Window owner)
        {
            lock (this)
            {
                if (_Closed)
                {
                    return;
                }
            }
            ShowDialog(owner);
        }
    }
}
