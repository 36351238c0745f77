/*
 * Edits the inbox-cleaning options held in GlobalSettings.InboxCleanerOptions as one wizard step.
 * The constructor fills two period combo boxes with the same eight day counts. InitStep copies the
 * stored flags into the check boxes and selects the combo item whose day count matches the stored
 * value. BeforeMoveToNextStep writes every control back and offers to clean the inbox now.
 * ValidateCanMoveToNextStep refuses to leave the step when automatic archiving is on but neither
 * read nor unread emails are chosen. Two handlers keep each period combo enabled only while its
 * check box is checked.
 */
namespace TorleRen.Client.Settings.ArchiveWizard
{
	using TorleRen.Client.Controls;
	using TorleRen.Outlook.Logic;
	using TorleRen.Utils;
	using static TorleRen.Utils.Enums;

	using System.Windows.Forms;
	public partial class StepArchiveSettings : InlookWizardStep
	{
		private System.ComponentModel.IContainer components;
		#region definition
		private GroupBox pnlAutoArchive;
		private CheckBox chkArchiveWhenSchedulingMeeting;
		private CheckBox chkEnableAutoArchiving;
		private CheckBox chkArchiveWhenCreateTask;
        private GroupBox groupBox1;
        private CheckBox chkReadEmails;
        private ComboBox cmbUnreadEmailPeriod;
        private ComboBox cmbReadEmailsPeriod;
        private CheckBox chkUnreadEmails;
		#endregion
        /// <summary>
        /// The ComboValue of each item is a day count, cast back to int on save. InitStep selects
        /// items by these field references, so the Items lists must hold these exact instances.
        /// </summary>
        private ComboItemWithValue _ReadEmails1Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), 1);
        private ComboItemWithValue _ReadEmails2Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), 2);
        private ComboItemWithValue _ReadEmails3Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), 3);
        private ComboItemWithValue _ReadEmails1Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK), 7);
        private ComboItemWithValue _ReadEmails2Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2WEEK), 14);
        private ComboItemWithValue _ReadEmails1Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1MONTH), 30);
        private ComboItemWithValue _ReadEmails2Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2MONTH), 60);
        private ComboItemWithValue _ReadEmails3Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3MONTH), 90);

        /// <summary>
        /// These are separate instances with the same labels and day counts, used only by the
        /// unread combo.
        /// </summary>
        private ComboItemWithValue _UnreadEmails1Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), 1);
        private ComboItemWithValue _UnreadEmails2Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), 2);
        private ComboItemWithValue _UnreadEmails3Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), 3);
        private ComboItemWithValue _UnreadEmails1Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK), 7);
        private ComboItemWithValue _UnreadEmails2Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2WEEK), 14);
        private ComboItemWithValue _UnreadEmails1Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1MONTH), 30);
        private ComboItemWithValue _UnreadEmails2Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2MONTH), 60);
        private ComboItemWithValue _UnreadEmails3Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3MONTH), 90);
        private TorleRen.Client.Controls.RichLabel richTextBox1;
		public StepArchiveSettings()
		{
			InitializeComponent();

			// The insertion order fixes the dropdown order: 1, 2, 3, 7, 14, 30, 60, 90 days.
			cmbReadEmailsPeriod.Items.Add(_ReadEmails1Day);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails2Day);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails3Day);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails1Week);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails2Week);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails1Month);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails2Month);
			cmbReadEmailsPeriod.Items.Add(_ReadEmails3Month);

            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails3Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Week);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Week);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Month);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Month);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails3Month);
		}

		#region InlookWizardStep
		protected override void InitStep()
		{
			base.InitStep();

            // Setting Checked raises CheckedChanged only when the value changes. A stored true
            // therefore enables the matching combo, which the designer left disabled. A stored
            // false leaves it disabled.
            chkEnableAutoArchiving.Checked = GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled;
			chkReadEmails.Checked = GlobalSettings.InboxCleanerOptions.ArchiveReadEmails;
			chkUnreadEmails.Checked = GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails;
            chkArchiveWhenCreateTask.Checked = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask;
            chkArchiveWhenSchedulingMeeting.Checked = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime;
            // The switch maps the stored day count to its item; for example, 14 selects the
            // two-week item. Any value outside the eight, such as 0 or 45, falls to default and
            // selects the one-month item. The next save then writes 30.
            int readEmails = GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails;
            switch (readEmails)
            {
                case 1:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails1Day;
                    break;
                case 2:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails2Day;
                    break;
                case 3:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails3Day;
                    break;
                case 7:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails1Week;
                    break;
                case 14:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails2Week;
                    break;
                case 30:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails1Month;
                    break;
                case 60:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails2Month;
                    break;
                case 90:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails3Month;
                    break;
                default:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails1Month;
                    break;
            }

            // This is the same mapping as for read emails, applied to the unread combo and its own
            // item set.
            int unreadEmails = GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails;
            switch (unreadEmails)
            {
                case 1:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails1Day;
                    break;
                case 2:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails2Day;
                    break;
                case 3:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails3Day;
                    break;
                case 7:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails1Week;
                    break;
                case 14:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails2Week;
                    break;
                case 30:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails1Month;
                    break;
                case 60:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails2Month;
                    break;
                case 90:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails3Month;
                    break;
                default:
                    cmbUnreadEmailPeriod.SelectedItem = _UnreadEmails1Month;
                    break;
            }
		}

		public override bool BeforeMoveToNextStep()
		{
            // All options are stored before the prompt, so they are kept whether the user answers
            // Yes or No.
            GlobalSettings.InboxCleanerOptions.ArchiveReadEmails = chkReadEmails.Checked;
            GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails = chkUnreadEmails.Checked;
            GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled = chkEnableAutoArchiving.Checked;

			// This needs InitStep to have run, so that each combo has a selected
			// ComboItemWithValue. The period is saved even when its check box is unchecked and the
			// combo is disabled, because a disabled combo keeps its selection.
			GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails = (int)((ComboItemWithValue)cmbReadEmailsPeriod.SelectedItem).ComboValue;
			GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails = (int)((ComboItemWithValue)cmbUnreadEmailPeriod.SelectedItem).ComboValue;
            GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask = chkArchiveWhenCreateTask.Checked;
            GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime = chkArchiveWhenSchedulingMeeting.Checked;

            // A Yes answer calls CleanDefaultInbox, and that call returns before the base method
            // decides whether the step may advance.
            DialogResult msgRes = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.DO_YOU_WANT_TO_CLEAN_NOW, this);

            if (msgRes == DialogResult.Yes)
            {
                AddInManager.Instance.InboxCleanerProp.CleanDefaultInbox();
            }

			return base.BeforeMoveToNextStep();
		}

		public override bool ValidateCanMoveToNextStep()
		{
            // With automatic archiving checked and both email check boxes unchecked, the user sees
            // a critical message and stays on the step. With automatic archiving unchecked, any
            // combination passes.
            if (chkEnableAutoArchiving.Checked && !chkReadEmails.Checked && !chkUnreadEmails.Checked)
			{
				InlookMessageBox.ShowCriticalMessageBox(ResourceManager.GetString(ResourcesStrings.SELECT_EITHER_READ_OR_UNREAD_EMAILS), this);
				return false;
			}

			return true;
		}
		#endregion
        /// <summary>
        /// The designer creates both combos disabled. These handlers tie each one's Enabled state
        /// to its check box, whether the user clicks it or InitStep sets it.
        /// </summary>
        private void chkReadEmails_CheckedChanged(object sender, System.EventArgs e)
        {
            cmbReadEmailsPeriod.Enabled = chkReadEmails.Checked;
        }

        private void chkUnreadEmails_CheckedChanged(object sender, System.EventArgs e)
        {
            cmbUnreadEmailPeriod.Enabled = chkUnreadEmails.Checked;
        }

	}
}
