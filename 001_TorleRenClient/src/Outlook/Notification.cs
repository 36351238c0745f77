using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Outlook
{
    /// <summary>
    /// A small window showing one notification text, opened by UIThreadWrapper on a UI thread of
    /// its own. With isNewUIThread, closing it ends that thread's message loop.
    /// </summary>
    public class Notification : Form
    {
        private bool _IsNewUIThread;

        public Notification(string text, bool isNewUIThread)
        {
            _IsNewUIThread = isNewUIThread;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Size = new Size(300, 120);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = text;
            Controls.Add(label);
            FormClosed += new FormClosedEventHandler(Notification_FormClosed);
        }

        private void Notification_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_IsNewUIThread)
            {
                Application.ExitThread();
            }
        }
    }
}
