/*
 * Builds a support request form in code: a label, a multiline description box, a frequency
 * drop-down, and Send and Cancel buttons. Send checks that the description has visible text and
 * that a frequency was picked, showing a warning and staying open otherwise. It then attaches the
 * add-in log only if that file exists, appends the frequency to the body, passes everything to
 * OutlookUtils.CreateEmailWithAttachment and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client
{
    /// <summary>
    /// A support request: the user describes the problem and how often it occurs; Send opens a
    /// mail to support with the add-in's log attached.
    /// </summary>
    public class SupportWindow : Form
    {
        private const string SupportAddress = "support@vendor.example";
        private TextBox txtDescription;
        private ComboBox cmbFrequency;

        public SupportWindow()
        {
            Text = ResourceManager.GetString(ResourcesStrings.SUPPORT_SUBJECT);
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 280);
            Label lblLogs = new Label { Name = "lblLogs", Location = new Point(12, 12), Size = new Size(356, 30), Text = ResourceManager.GetString(ResourcesStrings.SUPPORT_INLOOK_WILL_COLLECT_LOGS) };
            txtDescription = new TextBox { Name = "txtDescription", Multiline = true, Location = new Point(12, 46), Size = new Size(356, 150) };
            // DropDownList style allows only a pick from the three items, so SelectedItem stays
            // null until the user chooses one, which btnSend_Click checks.
            cmbFrequency = new ComboBox { Name = "cmbFrequency", Location = new Point(12, 206), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbFrequency.Items.AddRange(new object[] { "Always", "Sometimes", "Once" });
            Button btnSend = new Button { Name = "btnSend", Text = "Send", Location = new Point(212, 245) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 245) };
            btnSend.Click += btnSend_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblLogs, txtDescription, cmbFrequency, btnSend, btnCancel });
            // Setting CancelButton makes Escape close the form the same way as clicking Cancel.
            CancelButton = btnCancel;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Trim makes a description of only spaces or line breaks count as empty.
            if (txtDescription.Text.Trim().Length == 0)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourceManager.GetString(ResourcesStrings.SUPPORT_MISSING_DESC), this);
                return;
            }
            if (cmbFrequency.SelectedItem == null)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourceManager.GetString(ResourcesStrings.SUPPORT_MISSING_FREQ), this);
                return;
            }
            List<string> logs = new List<string>();
            // The path is joined by plain concatenation, so UserSpecialFolderPath has to end with
            // a directory separator for the file name to land inside that folder.
            string log = HelperUtils.UserSpecialFolderPath + "TorleRen.txt";
            // If the log is missing, the list stays empty and the mail is created without an
            // attachment.
            if (File.Exists(log))
                logs.Add(log);
            // For the description "Crashes on start" with "Always" picked, the body becomes
            // "Crashes on start", a blank line, then "Occurs: Always".
            OutlookUtils.CreateEmailWithAttachment(SupportAddress, ResourceManager.GetString(ResourcesStrings.SUPPORT_SUBJECT),
                txtDescription.Text + "\r\n\r\nOccurs: " + cmbFrequency.SelectedItem, logs, OlAttachmentType.olByValue, string.Empty, true);
            Close();
        }
    }
}
