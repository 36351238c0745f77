/*
 * Builds its dialog in code, with a user-name box, a key box, a Register button and a Cancel
 * button. Register sends a licence request and shows the answer text, and the form stays open
 * afterwards. Cancel closes the form because its DialogResult is set, and Esc does the same
 * through CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.LicenseServer;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using TorleRen.WebCommon;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// Registers the product: the user's name and registration key go in a licence request to
    /// the licence server, whose answer is shown. Only a licence the server signs would register.
    /// </summary>
    public class RegistrationForm : Form
    {
        private TextBox txtUserName;
        private TextBox txtKey;

        public RegistrationForm()
        {
            Text = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_REGISTER_INLOOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 130);
            txtUserName = new TextBox { Name = "txtUserName", Location = new Point(12, 12), Width = 316 };
            txtKey = new TextBox { Name = "txtKey", Location = new Point(12, 44), Width = 316 };
            Button btnRegister = new Button { Name = "btnRegister", Text = "Register", Location = new Point(172, 92) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(253, 92) };
            btnRegister.Click += btnRegister_Click;
            Controls.AddRange(new Control[] { txtUserName, txtKey, btnRegister, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("Begin RegistrationForm Register");
            // The client is given the product name, the Windows user name and machine name joined
            // by "@", and the name typed in the first box; the request asks for the Standard
            // level.
            LicenseClient client = new LicenseClient(TorleRen.WebCommon.Consts.PRODUCT_NAME, string.Empty, Environment.UserName + "@" + Environment.MachineName, txtUserName.Text);
            LicenseRequest request = client.CreateLicenseRequest(TorleRen.WebCommon.Enums.LicenseLevel.Standard);
            // The key is passed as typed, without trimming. Whatever string comes back is logged
            // and shown in a warning box, and the handler does not check it for anything.
            string answer = new LicenseService().Register(request, txtKey.Text);
            LogWriter.GetLogger().WriteInfo("End RegistrationForm Register: " + answer);
            InlookMessageBox.ShowWarningMessageBox(answer, this);
        }
    }
}
