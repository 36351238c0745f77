using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// The add-in's message box: an icon, the text and the buttons of its kind. The Show methods
    /// take the text as a string key or as the text itself, and an owner window (a control stands
    /// for its form; null shows the box without owner).
    /// </summary>
    public class InlookMessageBox : BaseForm
    {
        private const string CAPTION = "TorleRen";

        private PictureBox picIcon;
        private Label lblMessage;

        private InlookMessageBox(string text, Icon icon, params DialogResult[] buttons)
        {
            picIcon = new PictureBox();
            lblMessage = new Label();
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = CAPTION;
            Size textSize = TextRenderer.MeasureText(text, Font, new Size(400, 0), TextFormatFlags.WordBreak);
            int textTop = Math.Max(15, 15 + (32 - textSize.Height) / 2);
            ClientSize = new Size(Math.Max(300, 75 + textSize.Width + 15), Math.Max(47, textTop + textSize.Height) + 50);
            picIcon.Image = icon.ToBitmap();
            picIcon.Location = new Point(15, 15);
            picIcon.Size = new Size(32, 32);
            lblMessage.Location = new Point(62, textTop);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(textSize.Width + 10, textSize.Height);
            lblMessage.Text = text;
            Controls.Add(picIcon);
            Controls.Add(lblMessage);
            // The buttons sit in a row at the bottom right, in the order given.
            int left = ClientSize.Width - buttons.Length * 85 - 5;
            foreach (DialogResult result in buttons)
            {
                InlookButton button = new InlookButton();
                button.DialogResult = result;
                button.Location = new Point(left, ClientSize.Height - 35);
                button.Size = new Size(75, 23);
                button.Text = result == DialogResult.OK && buttons.Length > 1 ? "Continue" : result.ToString();
                Controls.Add(button);
                if (AcceptButton == null)
                {
                    AcceptButton = button;
                }
                CancelButton = button;
                left += 85;
            }
            ResumeLayout(false);
        }

        private static DialogResult Show(IWin32Window owner, string text, Icon icon, params DialogResult[] buttons)
        {
            using (InlookMessageBox box = new InlookMessageBox(text, icon, buttons))
            {
                Control control = owner as Control;
                if (control != null)
                {
                    owner = control.FindForm();
                }
                return owner == null ? box.ShowDialog() : box.ShowDialog(owner);
            }
        }

        public static void ShowWarningMessageBox(ResourcesStrings message, IWin32Window owner)
        {
            ShowWarningMessageBox(ResourceManager.GetString(message), owner);
        }

        public static void ShowWarningMessageBox(string message, IWin32Window owner)
        {
            Show(owner, message, SystemIcons.Warning, DialogResult.OK);
        }

        public static void ShowCriticalMessageBox(string message, IWin32Window owner)
        {
            Show(owner, message, SystemIcons.Error, DialogResult.OK);
        }

        public static void ShowInformationMessageBox(ResourcesStrings message, IWin32Window owner)
        {
            Show(owner, ResourceManager.GetString(message), SystemIcons.Information, DialogResult.OK);
        }

        public static DialogResult ShowYesNoMessageBox(ResourcesStrings message, IWin32Window owner)
        {
            return Show(owner, ResourceManager.GetString(message), SystemIcons.Question, DialogResult.Yes, DialogResult.No);
        }

        /// <summary>
        /// Continue answers OK.
        /// </summary>
        public static DialogResult ShowContinueCancelMessageBox(ResourcesStrings message, IWin32Window owner)
        {
            return Show(owner, ResourceManager.GetString(message), SystemIcons.Information, DialogResult.OK, DialogResult.Cancel);
        }
    }
}
