using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// "Follow it" options: the follow-up date, reminder, category, task status and note of the
    /// task made when the mail is sent.
    /// </summary>
    public class FollowItSettings : Form
    {
        private DateTimePicker dtpFollowupDate;
        private CheckBox chkReminder;
        private ComboBox cmbCategory;
        private ComboBox cmbStatus;
        private TextBox txtContent;

        public FollowItSettings()
        {
            Text = ResourceManager.GetString(ResourcesStrings.FOLLOW_IT);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 260);
            dtpFollowupDate = new DateTimePicker { Name = "dtpFollowupDate", Location = new Point(12, 12), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "g", Value = DateTime.Now.AddDays(1) };
            chkReminder = new CheckBox { Name = "chkReminder", Text = "Reminder", Location = new Point(230, 12), Checked = true };
            cmbCategory = new ComboBox { Name = "cmbCategory", Location = new Point(12, 44), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbCategory.Items.Add(string.Empty);
            foreach (Category category in OutlookUtils.OutlookApplication.Session.Categories)
                cmbCategory.Items.Add(category.Name);
            cmbCategory.SelectedIndex = 0;
            cmbStatus = new ComboBox { Name = "cmbStatus", Location = new Point(188, 44), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (OlTaskStatus status in Enum.GetValues(typeof(OlTaskStatus)))
                cmbStatus.Items.Add(status);
            cmbStatus.SelectedIndex = 0;
            txtContent = new TextBox { Name = "txtContent", Multiline = true, Location = new Point(12, 76), Size = new Size(336, 140) };
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 225) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 225) };
            Controls.AddRange(new Control[] { dtpFollowupDate, chkReminder, cmbCategory, cmbStatus, txtContent, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        /// <summary>
        /// What the user chose, as the follow-up data the mail carries.
        /// </summary>
        public InternalItemData Data
        {
            get
            {
                InternalItemData data = new InternalItemData();
                data.FollowupDate = dtpFollowupDate.Value;
                data.UseReminder = chkReminder.Checked;
                data.Category = (string)cmbCategory.SelectedItem;
                data.StatusOfTask = (OlTaskStatus)cmbStatus.SelectedItem;
                data.Content = txtContent.Text;
                return data;
            }
        }
    }
}
