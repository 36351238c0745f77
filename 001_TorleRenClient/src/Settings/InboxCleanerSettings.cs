/*
 * A settings tab that edits the inbox cleaning (archiving) options kept in
 * GlobalSettings.InboxCleanerOptions. The constructor builds the controls, fills both period combo
 * boxes with fixed day-count items and hooks the CleanerFolderOptions events. LoadSettings copies
 * the stored options into the controls and clears _IsLoading at its end. After that, the change
 * handlers set _IsUpdated. ValidateData checks the controls before SaveSettings writes them back,
 * and SaveSettings may first offer to clean the inbox at once. The wizard button and the
 * advanced-options dialog each write settings through their own forms; after the wizard, this tab
 * reloads.
 */
using System;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Outlook.Logic;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// This controls usercontrols. Controls shown while clicking on Settings -> Archiving
    /// </summary>
    public class InboxCleanerSettings : BaseSettingTab
    {
        /// <summary>
        /// InitializeComponent below never assigns this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkEnableAutoArchiving;
        private TorleRen.Client.Controls.OutlookFoldersTree outlookFoldersTree1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkArchiveWhenCreateTask;
        private System.Windows.Forms.CheckBox chkArchiveWhenSchedulingMeeting;
        private System.Windows.Forms.GroupBox pnlAutoArchive;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkReadEmails;
        private System.Windows.Forms.ComboBox cmbUnreadEmailPeriod;
        private System.Windows.Forms.ComboBox cmbReadEmailsPeriod;
        private System.Windows.Forms.CheckBox chkUnreadEmails;
        private System.Windows.Forms.Label lblExchange;
        private TorleRen.Client.Controls.InlookButton btnWizard;
        private System.Windows.Forms.Label lblRunWizard;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds the archive mode and time period in simple mode. Its AdvancedButtonSelected flag
        /// decides which branch SaveSettings takes.
        /// </summary>
        private CleanerFolderOptions cleanerFolderOptions1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Read-email period items. ComboValue is a number of days, which LoadSettings matches in
        /// its switch and SaveSettings casts back to int. LoadSettings selects these exact
        /// instances, so the switch cases and these values must stay in step.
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
        /// The unread combo gets its own set of instances with the same texts and day values.
        /// LoadSettings selects each combo's item through its own fields.
        /// </summary>
        private ComboItemWithValue _UnreadEmails1Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), 1);
        private ComboItemWithValue _UnreadEmails2Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), 2);
        private ComboItemWithValue _UnreadEmails3Day = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), 3);
        private ComboItemWithValue _UnreadEmails1Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK), 7);
        private ComboItemWithValue _UnreadEmails2Week = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2WEEK), 14);
        private ComboItemWithValue _UnreadEmails1Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1MONTH), 30);
        private ComboItemWithValue _UnreadEmails2Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2MONTH), 60);
        private ComboItemWithValue _UnreadEmails3Month = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3MONTH), 90);

        public InboxCleanerSettings()
        {
            InitializeComponent();
            // Tells the base tab which settings window tab this control is.
            _SettingTabType = SettingsWindowTabs.INBOX_CLEANER_TAB;

            /* Adding items in the read emails ComboBox */
            cmbReadEmailsPeriod.Items.Add(_ReadEmails1Day);
            // Items are added in ascending day order, which is the order shown in the drop-down.
            cmbReadEmailsPeriod.Items.Add(_ReadEmails2Day);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails3Day);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails1Week);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails2Week);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails1Month);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails2Month);
            cmbReadEmailsPeriod.Items.Add(_ReadEmails3Month);

            /* Adding items in the unread emails ComboBox */
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails3Day);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Week);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Week);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails1Month);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails2Month);
            cmbUnreadEmailPeriod.Items.Add(_UnreadEmails3Month);

            // The control starts in simple mode. LoadSettings later switches it to advanced when
            // the stored options say so. The handlers are attached here, after InitializeComponent
            // has created the control.
            cleanerFolderOptions1.IsAdvancedMode = false;
            cleanerFolderOptions1.IsUpdated += new CleanerFolderOptions.UpdatedHandler(cleanerFolderOptions1_IsUpdated);
            cleanerFolderOptions1.AdvancedButtonClicked += new CleanerFolderOptions.ViewAdvancedHandler(cleanerFolderOptions1_AdvancedButtonClicked);
        }

        /// <summary>
        /// Loads all the required settings
        /// </summary>
        public override void LoadSettings()
        {
            // The tree is initialised with the stored archive root entry ID, or with null when
            // none is stored. The second argument is true in both branches.
            if (GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID != null)
            {
                outlookFoldersTree1.Init(GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID, true);
            }
            else
            {
                outlookFoldersTree1.Init(null, true);
            }

            // Subscribed after Init, and subscribed again on each later LoadSettings call, such as
            // the reload after the wizard closes with OK.
            outlookFoldersTree1.FolderSelected += new OutlookFoldersTree.FolderSelectedHandler(outlookFoldersTree1_FolderSelected);

            /***************************Archive settings *****************************************/

            chkEnableAutoArchiving.Checked = GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled;
            // The direct call runs the handler even when setting Checked raised no event. The
            // handler ignores its arguments, so a null EventArgs is fine.
            chkEnableAutoArchiving_CheckedChanged(this, null);

            // Setting these boxes raises CheckedChanged when the value changes. The handlers then
            // enable or disable the matching period combo, which the designer creates disabled.
            chkReadEmails.Checked = GlobalSettings.InboxCleanerOptions.ArchiveReadEmails;
            chkUnreadEmails.Checked = GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails;
            chkArchiveWhenCreateTask.Checked = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask;
            chkArchiveWhenSchedulingMeeting.Checked = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime;
            
            // In simple mode the stored mode and period are pushed into the options control. In
            // advanced mode only the advanced button is marked, so mode and period keep their
            // designer defaults of ByTime and Monthly on a first load.
            if (!GlobalSettings.InboxCleanerOptions.IsAdvancedMode)
            {
                cleanerFolderOptions1.ArchiveMode = GlobalSettings.InboxCleanerOptions.ArchiveMode;
                cleanerFolderOptions1.TimePeriodArchiving = GlobalSettings.InboxCleanerOptions.TimePeriodArchivingInterval;
            }
            else
                cleanerFolderOptions1.AdvancedButtonSelected = true;

            // Reading read combo values
            switch (GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails)
            {
                // Maps the stored day count to its item. Only 1, 2, 3, 7, 14, 30, 60 and 90 have
                // their own case.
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

                // Any other stored value, for example 45 or 0, selects one month. The next
                // SaveSettings then stores 30.
                default:
                    cmbReadEmailsPeriod.SelectedItem = _ReadEmails1Month;
                    break;
            }

            // Reading unread combox values
            switch (GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails)
            {
                // Same mapping for unread emails, with the same fallback to one month for unlisted
                // values.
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

            // The red note, hidden by the designer, is shown only when the connectivity check
            // reports false.
            if (!AddInManager.CheckOutlookConnectiviy)
                lblExchange.Visible = true;

            // Cleared last, so the control assignments above do not mark the tab as changed. From
            // here on, user edits set _IsUpdated.
            _IsLoading = false;
        }// LoadSettings()

        /// <summary>
        /// Saves all the required settings
        /// </summary>
        public override void SaveSettings()
        {
            // Asks only when an option turns on compared with the stored value. For example,
            // stored AutomaticArchivingEnabled is false and the box is now checked. This test must
            // run before the writes below overwrite the stored values it compares against.
            if ((chkEnableAutoArchiving.Checked && !GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled) ||
                (chkReadEmails.Checked && !GlobalSettings.InboxCleanerOptions.ArchiveReadEmails) ||
                (chkUnreadEmails.Checked && !GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails))
            {
                DialogResult dr = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.DO_YOU_WANT_TO_CLEAN_NOW, this.ParentForm);
                if (dr == DialogResult.Yes)
                    AddInManager.Instance.InboxCleanerProp.CleanDefaultInbox();
            }
            
            // In simple mode advanced mode is left, the chosen mode and period are stored and both
            // extra levels are switched off. In advanced mode only the flag is set, because the advanced dialog has
            // already saved its own values.
            if (!cleanerFolderOptions1.AdvancedButtonSelected)
            {
                // Turning simple mode on also switches off levels 2 and 3.
                GlobalSettings.InboxCleanerOptions.IsAdvancedMode = false;
                GlobalSettings.InboxCleanerOptions.ArchiveMode = cleanerFolderOptions1.ArchiveMode;
                GlobalSettings.InboxCleanerOptions.TimePeriodArchivingInterval = cleanerFolderOptions1.TimePeriodArchiving;
                GlobalSettings.InboxCleanerOptions.IsLevel2Enabled = false;
                GlobalSettings.InboxCleanerOptions.IsLevel3Enabled = false;
            }
            else
            {
                // Mode, period and level settings are left as the advanced dialog saved them.
                GlobalSettings.InboxCleanerOptions.IsAdvancedMode = true;
            }

            GlobalSettings.InboxCleanerOptions.ArchiveReadEmails = chkReadEmails.Checked;
            GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails = chkUnreadEmails.Checked;

            GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled = chkEnableAutoArchiving.Checked;
            // LoadSettings always selects an item in both combos. With the DropDownList style the
            // user can pick only listed items, so SelectedItem is one of the fields above and the
            // cast gets its day count.
            GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails = (int)(cmbReadEmailsPeriod.SelectedItem as ComboItemWithValue).ComboValue;
            GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails = (int)(cmbUnreadEmailPeriod.SelectedItem as ComboItemWithValue).ComboValue;

            GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask = chkArchiveWhenCreateTask.Checked;
            GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime = chkArchiveWhenSchedulingMeeting.Checked;

            // The root folder is stored even when automatic archiving is off. In that case
            // ValidateData lets a null selection through.
            GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID = outlookFoldersTree1.SelectedFolder;

        }// SaveSettings()

        /// <summary>
        /// Validate whether all the settings in the current controls are valid
        /// </summary>
        /// <param name="errorMessage">this is out parameter, returns error string if any validation fails.</param>
        /// <returns>true if all the validation has been successful</returns>
        public override bool ValidateData(out ResourcesStrings errorMessage)
        {
            // An out parameter must be set on every path. This value goes back together with true.
            errorMessage = 0;

            // Empty settings validation.. 
            if (chkEnableAutoArchiving.Checked && outlookFoldersTree1.SelectedFolder == null)
            {
                errorMessage = ResourcesStrings.NO_SELECTED_TARGET_FOLDER_FOR_CLEANING;
                return false;
            }

            if (chkEnableAutoArchiving.Checked && !chkReadEmails.Checked && !chkUnreadEmails.Checked)
            {
                errorMessage = ResourcesStrings.SELECT_EITHER_READ_OR_UNREAD_EMAILS;
                return false;
            }

            return true;
        }// ValidateData()

        private void outlookFoldersTree1_FolderSelected(object sender, string selectedFolderEntryID)
        {
            // Panels are only ever enabled here. An empty entry ID leaves their current state
            // unchanged.
            if (selectedFolderEntryID != String.Empty)
            {
                cleanerFolderOptions1.Enabled = true;
                pnlAutoArchive.Enabled = true;
            }
            // Like the handlers below, this marks the tab changed only after LoadSettings has
            // finished.
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void cleanerFolderOptions1_IsUpdated(object sender, EventArgs ea)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void cleanerFolderOptions1_AdvancedButtonClicked(object sender, EventArgs ea)
        {
            // The dialog loads and saves its own settings straight away on OK, before this tab's
            // SaveSettings runs. That is why SaveSettings only sets IsAdvancedMode in advanced
            // mode.
            AdvancedCleanerOptions advForm = new AdvancedCleanerOptions();
            advForm.LoadSettings();
            DialogResult result = advForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                advForm.SaveSettings();
                // No _IsLoading test is needed: this path starts only from a user click, so OK
                // always marks the tab changed.
                _IsUpdated = true;
            }
        }

        private void cmbReadEmailsPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void cmbUnreadEmailPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkReadEmails_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the combo's enabled state tied to its checkbox, both while loading and on user
            // changes.
            cmbReadEmailsPeriod.Enabled = chkReadEmails.Checked;
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkUnreadEmails_CheckedChanged(object sender, EventArgs e)
        {
            // Same link for the unread period combo.
            cmbUnreadEmailPeriod.Enabled = chkUnreadEmails.Checked;
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkEnableAutoArchiving_CheckedChanged(object sender, EventArgs e)
        {
            // Only records the change. Nothing on this tab is enabled or disabled by this box.
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkArchiveWhenSchedulingMeeting_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkArchiveWhenCreateTask_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void btnWizard_Click(object sender, EventArgs e)
        {
            // The wizard writes its own settings. On OK the whole tab reloads from GlobalSettings,
            // which replaces any unsaved edits made here.
            ArchiveWizard.AutoArchiveWizard wizard = new ArchiveWizard.AutoArchiveWizard();
            DialogResult retVal = wizard.ShowDialog();
            if (retVal == DialogResult.OK)
                this.LoadSettings();
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            // The help icon opens the help topic on configuring automatic archiving rules.
            HelperUtils.OpenHelpContent(HelpTopicIds.IDH_TOPIC_CONFIGURING_AUTOMATIC_ARCHIVING_RULES);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on explicit disposal, never during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. It wires the CheckedChanged, SelectedIndexChanged and Click handlers
        /// above, creates both period combos disabled and hides the Exchange note until
        /// LoadSettings decides otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboxCleanerSettings));
            this.chkEnableAutoArchiving = new System.Windows.Forms.CheckBox();
            this.outlookFoldersTree1 = new TorleRen.Client.Controls.OutlookFoldersTree();
            this.label1 = new System.Windows.Forms.Label();
            this.chkArchiveWhenSchedulingMeeting = new System.Windows.Forms.CheckBox();
            this.chkArchiveWhenCreateTask = new System.Windows.Forms.CheckBox();
            this.pnlAutoArchive = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkReadEmails = new System.Windows.Forms.CheckBox();
            this.cmbUnreadEmailPeriod = new System.Windows.Forms.ComboBox();
            this.cmbReadEmailsPeriod = new System.Windows.Forms.ComboBox();
            this.chkUnreadEmails = new System.Windows.Forms.CheckBox();
            this.lblExchange = new System.Windows.Forms.Label();
            this.btnWizard = new TorleRen.Client.Controls.InlookButton();
            this.lblRunWizard = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cleanerFolderOptions1 = new CleanerFolderOptions();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlAutoArchive.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEnableAutoArchiving
            // 
            this.chkEnableAutoArchiving.AutoSize = true;
            this.chkEnableAutoArchiving.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkEnableAutoArchiving.ForeColor = System.Drawing.Color.Green;
            this.chkEnableAutoArchiving.Location = new System.Drawing.Point(4, 17);
            this.chkEnableAutoArchiving.Name = "chkEnableAutoArchiving";
            this.chkEnableAutoArchiving.Size = new System.Drawing.Size(213, 17);
            this.chkEnableAutoArchiving.TabIndex = 0;
            this.chkEnableAutoArchiving.Text = "Enable Automatic Inbox Cleaning";
            this.chkEnableAutoArchiving.UseVisualStyleBackColor = true;
            this.chkEnableAutoArchiving.CheckedChanged += new System.EventHandler(this.chkEnableAutoArchiving_CheckedChanged);
            // 
            // outlookFoldersTree1
            // 
            this.outlookFoldersTree1.AutoScroll = true;
            this.outlookFoldersTree1.Location = new System.Drawing.Point(10, 47);
            this.outlookFoldersTree1.Name = "outlookFoldersTree1";
            this.outlookFoldersTree1.Size = new System.Drawing.Size(211, 328);
            this.outlookFoldersTree1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(263, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Archive Folder";
            // 
            // chkArchiveWhenSchedulingMeeting
            // 
            this.chkArchiveWhenSchedulingMeeting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkArchiveWhenSchedulingMeeting.Location = new System.Drawing.Point(4, 55);
            this.chkArchiveWhenSchedulingMeeting.Name = "chkArchiveWhenSchedulingMeeting";
            this.chkArchiveWhenSchedulingMeeting.Size = new System.Drawing.Size(305, 19);
            this.chkArchiveWhenSchedulingMeeting.TabIndex = 8;
            this.chkArchiveWhenSchedulingMeeting.Text = "Archive email automatically when scheduling a meeting";
            this.chkArchiveWhenSchedulingMeeting.UseVisualStyleBackColor = false;
            this.chkArchiveWhenSchedulingMeeting.CheckedChanged += new System.EventHandler(this.chkArchiveWhenSchedulingMeeting_CheckedChanged);
            // 
            // chkArchiveWhenCreateTask
            // 
            this.chkArchiveWhenCreateTask.AutoSize = true;
            this.chkArchiveWhenCreateTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkArchiveWhenCreateTask.Location = new System.Drawing.Point(4, 36);
            this.chkArchiveWhenCreateTask.Name = "chkArchiveWhenCreateTask";
            this.chkArchiveWhenCreateTask.Size = new System.Drawing.Size(255, 17);
            this.chkArchiveWhenCreateTask.TabIndex = 7;
            this.chkArchiveWhenCreateTask.Text = "Archive email automatically when creating a task";
            this.chkArchiveWhenCreateTask.UseVisualStyleBackColor = true;
            this.chkArchiveWhenCreateTask.CheckedChanged += new System.EventHandler(this.chkArchiveWhenCreateTask_CheckedChanged);
            // 
            // pnlAutoArchive
            // 
            this.pnlAutoArchive.Controls.Add(this.chkArchiveWhenSchedulingMeeting);
            this.pnlAutoArchive.Controls.Add(this.chkEnableAutoArchiving);
            this.pnlAutoArchive.Controls.Add(this.chkArchiveWhenCreateTask);
            this.pnlAutoArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.pnlAutoArchive.Location = new System.Drawing.Point(231, 32);
            this.pnlAutoArchive.Name = "pnlAutoArchive";
            this.pnlAutoArchive.Size = new System.Drawing.Size(316, 80);
            this.pnlAutoArchive.TabIndex = 7;
            this.pnlAutoArchive.TabStop = false;
            this.pnlAutoArchive.Text = "Automatic Archiving Settings";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkReadEmails);
            this.groupBox1.Controls.Add(this.cmbUnreadEmailPeriod);
            this.groupBox1.Controls.Add(this.cmbReadEmailsPeriod);
            this.groupBox1.Controls.Add(this.chkUnreadEmails);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox1.Location = new System.Drawing.Point(227, 301);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 74);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Archiving Settings";
            // 
            // chkReadEmails
            // 
            this.chkReadEmails.AutoSize = true;
            this.chkReadEmails.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkReadEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkReadEmails.Location = new System.Drawing.Point(6, 22);
            this.chkReadEmails.Name = "chkReadEmails";
            this.chkReadEmails.Size = new System.Drawing.Size(176, 17);
            this.chkReadEmails.TabIndex = 27;
            this.chkReadEmails.Text = "Archives read emails from over  ";
            this.chkReadEmails.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkReadEmails.UseVisualStyleBackColor = true;
            this.chkReadEmails.CheckedChanged += new System.EventHandler(this.chkReadEmails_CheckedChanged);
            // 
            // cmbUnreadEmailPeriod
            // 
            this.cmbUnreadEmailPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnreadEmailPeriod.Enabled = false;
            this.cmbUnreadEmailPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmbUnreadEmailPeriod.FormattingEnabled = true;
            this.cmbUnreadEmailPeriod.Location = new System.Drawing.Point(194, 45);
            this.cmbUnreadEmailPeriod.Name = "cmbUnreadEmailPeriod";
            this.cmbUnreadEmailPeriod.Size = new System.Drawing.Size(75, 21);
            this.cmbUnreadEmailPeriod.TabIndex = 30;
            this.cmbUnreadEmailPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbUnreadEmailPeriod_SelectedIndexChanged);
            // 
            // cmbReadEmailsPeriod
            // 
            this.cmbReadEmailsPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadEmailsPeriod.Enabled = false;
            this.cmbReadEmailsPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmbReadEmailsPeriod.FormattingEnabled = true;
            this.cmbReadEmailsPeriod.Location = new System.Drawing.Point(194, 21);
            this.cmbReadEmailsPeriod.Name = "cmbReadEmailsPeriod";
            this.cmbReadEmailsPeriod.Size = new System.Drawing.Size(75, 21);
            this.cmbReadEmailsPeriod.TabIndex = 29;
            this.cmbReadEmailsPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbReadEmailsPeriod_SelectedIndexChanged);
            // 
            // chkUnreadEmails
            // 
            this.chkUnreadEmails.AutoSize = true;
            this.chkUnreadEmails.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkUnreadEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkUnreadEmails.Location = new System.Drawing.Point(6, 45);
            this.chkUnreadEmails.Name = "chkUnreadEmails";
            this.chkUnreadEmails.Size = new System.Drawing.Size(188, 17);
            this.chkUnreadEmails.TabIndex = 28;
            this.chkUnreadEmails.Text = "Archives unread emails from over  ";
            this.chkUnreadEmails.UseVisualStyleBackColor = true;
            this.chkUnreadEmails.CheckedChanged += new System.EventHandler(this.chkUnreadEmails_CheckedChanged);
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblExchange.ForeColor = System.Drawing.Color.Red;
            this.lblExchange.Location = new System.Drawing.Point(13, 375);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(520, 13);
            this.lblExchange.TabIndex = 27;
            this.lblExchange.Text = "NOTE: Some folders may not appear since you are not connected to your exchange server";
            this.lblExchange.Visible = false;
            // 
            // btnWizard
            // 
            this.btnWizard.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnWizard.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnWizard.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnWizard.Location = new System.Drawing.Point(329, 1);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(60, 23);
            this.btnWizard.TabIndex = 28;
            this.btnWizard.Text = "Wizard";
            this.btnWizard.UseVisualStyleBackColor = true;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // lblRunWizard
            // 
            this.lblRunWizard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunWizard.Location = new System.Drawing.Point(24, 4);
            this.lblRunWizard.Name = "lblRunWizard";
            this.lblRunWizard.Size = new System.Drawing.Size(306, 18);
            this.lblRunWizard.TabIndex = 29;
            this.lblRunWizard.Text = "Use a wizard to guide you in defining the archiving settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Location = new System.Drawing.Point(9, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 20);
            this.label2.TabIndex = 30;
            this.label2.Text = "*";
            // 
            // cleanerFolderOptions1
            // 
            this.cleanerFolderOptions1.AdvancedButtonSelected = false;
            this.cleanerFolderOptions1.ArchiveMode = AutoArchiveMode.ByTime;
            this.cleanerFolderOptions1.BackColor = System.Drawing.Color.FloralWhite;
            this.cleanerFolderOptions1.CustomRegex = null;
            this.cleanerFolderOptions1.EnableAllInOneFolder = true;
            this.cleanerFolderOptions1.EnableCustom = true;
            this.cleanerFolderOptions1.EnablePerConversationSubject = true;
            this.cleanerFolderOptions1.EnablePerDepartment = true;
            this.cleanerFolderOptions1.EnablePerDomain = true;
            this.cleanerFolderOptions1.EnablePerPerson = true;
            this.cleanerFolderOptions1.EnablePerPriority = true;
            this.cleanerFolderOptions1.EnablePerTimeFrame = true;
            this.cleanerFolderOptions1.IsAdvancedMode = false;
            this.cleanerFolderOptions1.Location = new System.Drawing.Point(229, 123);
            this.cleanerFolderOptions1.Name = "cleanerFolderOptions1";
            this.cleanerFolderOptions1.PanelTitle = "Archiving Methodolgy";
            this.cleanerFolderOptions1.Size = new System.Drawing.Size(330, 161);
            this.cleanerFolderOptions1.TabIndex = 31;
            this.cleanerFolderOptions1.TimePeriodArchiving = TimePeriodArchiving.Monthly;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(531, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // InboxCleanerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cleanerFolderOptions1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblRunWizard);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.lblExchange);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlAutoArchive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.outlookFoldersTree1);
            this.Name = "InboxCleanerSettings";
            this.Size = new System.Drawing.Size(570, 425);
            this.pnlAutoArchive.ResumeLayout(false);
            this.pnlAutoArchive.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}// end of file
