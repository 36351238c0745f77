/*
 * Edits a three-level folder hierarchy for the inbox cleaner, with one CleanerFolderOptions panel
 * per level and two check boxes that switch levels 2 and 3 on. LoadSettings copies
 * GlobalSettings.InboxCleanerOptions into the panels, splitting the stored custom regex list by
 * level, and attaches the panels' IsUpdated events to HandleUIEnforcing. That method then greys
 * out, on lower levels, the grouping mode already chosen above. Ok runs VerifyRules, then
 * FillSettings builds a new InboxCleanerSettings that replaces the global one and is persisted
 * through CacheManager. Simulate builds the same object without validating or saving it and hands
 * it to CleaningSimulatorForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using DalbenexMessageBox = TorleRen.Client.Controls.InlookMessageBox;

namespace TorleRen.Client.Settings
{
    //Cleaner option with all levels 
    public partial class AdvancedCleanerOptions : BaseForm
    {
        /// <summary>
        /// The designer assigns these as the Name of the three panels, so each control's Name
        /// equals its field name.
        /// </summary>
        private const string CLEANER_FOLDER_OPTIONS1_NAME = "cleanerFolderOptionsLevel1";
        private const string CLEANER_FOLDER_OPTIONS2_NAME = "cleanerFolderOptionsLevel2";
        private const string CLEANER_FOLDER_OPTIONS3_NAME = "cleanerFolderOptionsLevel3";


        /// <summary>
        /// IsAdvancedMode must be set after InitializeComponent, because the designer sets it to
        /// false on levels 2 and 3.
        /// </summary>
        public AdvancedCleanerOptions()
        {
            InitializeComponent();
            // None keeps the form open until Ok or Cancel sets a result.
            DialogResult = DialogResult.None;
            //Set the Advanced mode on true
            cleanerFolderOptionsLevel1.IsAdvancedMode = true;
            cleanerFolderOptionsLevel2.IsAdvancedMode = true;
            cleanerFolderOptionsLevel3.IsAdvancedMode = true;
            cleanerFolderOptionsLevel1.ArchiveLevel = ArchiveLevel.Level1;
            cleanerFolderOptionsLevel2.ArchiveLevel = ArchiveLevel.Level2;
            cleanerFolderOptionsLevel3.ArchiveLevel = ArchiveLevel.Level3;
        }
        /// <summary>
        /// Function to load advanced settings
        /// </summary>
        public void LoadSettings()
        {

            // Everything below level 1 starts disabled. The Checked assignments further down raise
            // the CheckedChanged handlers only when the value changes from false, and those
            // handlers turn the enabled levels back on.
            chkHierchy2.Enabled = false;
            chkHierchy3.Enabled = false;
            cleanerFolderOptionsLevel2.Enabled = false;
            cleanerFolderOptionsLevel3.Enabled = false;
            List<RegexWrapper> level1RegexLst, level2RegexLst, level3RegexLst;
            // Splits the one stored list into three per-level lists so that each panel shows only
            // its own patterns.
            GetRegexForLevel(GlobalSettings.InboxCleanerOptions.CustomRegexLst, out level1RegexLst, out level2RegexLst, out level3RegexLst);
            //Load first Level Advanced settings
            cleanerFolderOptionsLevel1.ArchiveMode = GlobalSettings.InboxCleanerOptions.ArchiveMode;
            cleanerFolderOptionsLevel1.TimePeriodArchiving = GlobalSettings.InboxCleanerOptions.TimePeriodArchivingInterval;
            cleanerFolderOptionsLevel1.CustomRegex = level1RegexLst;
            //Load second Level advanced settings
            chkHierchy2.Checked = GlobalSettings.InboxCleanerOptions.IsLevel2Enabled;
            cleanerFolderOptionsLevel2.ArchiveMode = GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2;
            cleanerFolderOptionsLevel2.TimePeriodArchiving = GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel2;
            cleanerFolderOptionsLevel2.CustomRegex = level2RegexLst;
            //Load third Level advanced settings
            chkHierchy3.Checked = GlobalSettings.InboxCleanerOptions.IsLevel3Enabled;
            cleanerFolderOptionsLevel3.ArchiveMode = GlobalSettings.InboxCleanerOptions.ArchiveModeLevel3;
            cleanerFolderOptionsLevel3.TimePeriodArchiving = GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel3;
            cleanerFolderOptionsLevel3.CustomRegex = level3RegexLst;
            // Runs after all three modes are loaded, because it reads the current ArchiveMode of
            // levels 1 and 2.
            HandleUIEnforcing();
            // From here on, any change in any panel reruns HandleUIEnforcing. A second call to
            // LoadSettings would attach each handler a second time.
            cleanerFolderOptionsLevel1.IsUpdated += new CleanerFolderOptions.UpdatedHandler(cleanerFolderOptionsLevel_IsUpdated);
            cleanerFolderOptionsLevel2.IsUpdated += new CleanerFolderOptions.UpdatedHandler(cleanerFolderOptionsLevel_IsUpdated);
            cleanerFolderOptionsLevel3.IsUpdated += new CleanerFolderOptions.UpdatedHandler(cleanerFolderOptionsLevel_IsUpdated);
        }
        /// <summary>
        /// Function to save advanced settings
        /// </summary>
        public void SaveSettings()
        {
            // Builds a whole new settings object, so fields this form does not edit must be copied
            // from the current global settings inside FillSettings.
            TorleRen.Utils.InboxCleanerSettings inboxCleanerSettings;
            FillSettings(out inboxCleanerSettings);
            //Shall save all settings
            GlobalSettings.InboxCleanerOptions = inboxCleanerSettings;
            CacheManager cm = CacheManager.GetCacheManager();
            // The new object is assigned to GlobalSettings first, so this save writes the updated
            // values.
            cm.SaveSettings();
            LogWriter.GetLogger().WriteTrace("Saved Settings from advanced form");
        }

        /// <summary>
        /// Level 3 can only be used under level 2, so this box also controls whether chkHierchy3
        /// can be clicked.
        /// </summary>
        private void chkHierchy2_CheckedChanged(object sender, EventArgs e)
        {
            cleanerFolderOptionsLevel2.Enabled = chkHierchy2.Checked;
            chkHierchy3.Enabled = chkHierchy2.Checked;
            // Level 3 nests in level 2, so it is switched off with it.
            if (!chkHierchy2.Checked)
                chkHierchy3.Checked = false;
            // Clearing chkHierchy3 above also raises chk3rdLevel_CheckedChanged; this line then
            // sets panel 3 from both boxes, so it stays enabled only when level 3 is both checked
            // and enabled.
            cleanerFolderOptionsLevel3.Enabled = chkHierchy3.Checked && chkHierchy3.Enabled;
        }

        /// <summary>
        /// Ties panel 3 only to its own box; chkHierchy2_CheckedChanged keeps the two boxes
        /// consistent.
        /// </summary>
        private void chk3rdLevel_CheckedChanged(object sender, EventArgs e)
        {
            cleanerFolderOptionsLevel3.Enabled = chkHierchy3.Checked;
        }

        /// <summary>
        /// Shared by all three panels, so a change at any level recomputes every restriction.
        /// </summary>
        private void cleanerFolderOptionsLevel_IsUpdated(object sender, EventArgs ea)
        {
            HandleUIEnforcing();
        }

        /// <summary>
        /// Function to handle Ui enforcing.
        /// After selecting a mode of a domain , department , status or person hierarchy 
        /// next level of hierarchy will be disabled if selected mode repeats in them      
        /// </summary>
        private void HandleUIEnforcing()
        {
            // Each case first calls EnableAll and then turns off one option, so a restriction from
            // an earlier level 1 mode is undone. For example, switching level 1 from ByDomain to
            // ByPerson enables PerDomain again and disables PerPerson on levels 2 and 3.
            AutoArchiveMode level1Mode = cleanerFolderOptionsLevel1.ArchiveMode;
            switch (level1Mode)
            {
                case AutoArchiveMode.ByDomain:

                    chkHierchy2.Enabled = true;
                    //Enable all the options except create domain subfolders for the next lower level of hierarchy
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel2.EnablePerDomain = false;


                    cleanerFolderOptionsLevel3.EnableAll();
                    cleanerFolderOptionsLevel3.EnablePerDomain = false;

                    break;
                case AutoArchiveMode.ByDepartment:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel2.EnablePerDepartment = false;

                    cleanerFolderOptionsLevel3.EnableAll();
                    cleanerFolderOptionsLevel3.EnablePerDepartment = false;
                    break;
                case AutoArchiveMode.ByPerson:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel2.EnablePerPerson = false;

                    cleanerFolderOptionsLevel3.EnableAll();
                    cleanerFolderOptionsLevel3.EnablePerPerson = false;
                    break;
                case AutoArchiveMode.ByPriority:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel2.EnablePerPriority = false;

                    cleanerFolderOptionsLevel3.EnableAll();
                    cleanerFolderOptionsLevel3.EnablePerPriority = false;
                    break;
                // Time is not removed from lower levels because they may reuse it with a different
                // interval, which VerifyRules checks.
                case AutoArchiveMode.ByTime:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();

                    chkHierchy3.Enabled = true;

                    cleanerFolderOptionsLevel3.EnableAll();
                    break;

                // A single folder leaves nothing to nest, so both lower levels are unchecked and
                // disabled.
                case AutoArchiveMode.OneFolder:
                    //Hide another level of heirarchy
                    chkHierchy2.Enabled = false;
                    chkHierchy2.Checked = false;
                    cleanerFolderOptionsLevel2.Enabled = false;
                    chkHierchy3.Enabled = false;
                    chkHierchy3.Checked = false;
                    cleanerFolderOptionsLevel3.Enabled = false;
                    break;


                case AutoArchiveMode.ByConversationSubject:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel2.EnablePerConversationSubject = false;
                    cleanerFolderOptionsLevel3.EnableAll();
                    cleanerFolderOptionsLevel3.EnablePerConversationSubject = false;
                    break;
                // A custom level 1 places no limit on lower levels.
                case AutoArchiveMode.Custom:
                    chkHierchy2.Enabled = true;
                    cleanerFolderOptionsLevel2.EnableAll();
                    cleanerFolderOptionsLevel3.EnableAll();
                    break;

            }
            // Overrides whatever the switch above set for chkHierchy3 (ByTime sets it to true), so
            // level 3 can be picked only while level 2 is checked. A level 1 mode with no case,
            // such as None, changes nothing except this line.
            chkHierchy3.Enabled = chkHierchy2.Checked;
            // This switch only adds restrictions and never calls EnableAll, so it relies on the
            // first switch having re-enabled level 3. Level 2 ByTime or Custom add nothing.
            switch (cleanerFolderOptionsLevel2.ArchiveMode)
            {


                case AutoArchiveMode.ByDomain:
                    cleanerFolderOptionsLevel3.EnablePerDomain = false;
                    break;
                case AutoArchiveMode.ByDepartment:
                    cleanerFolderOptionsLevel3.EnablePerDepartment = false;
                    break;
                case AutoArchiveMode.ByPerson:
                    cleanerFolderOptionsLevel3.EnablePerPerson = false;
                    break;
                case AutoArchiveMode.ByPriority:
                    cleanerFolderOptionsLevel3.EnablePerPriority = false;
                    break;

                // A single folder at level 2 has no level beneath it, so level 3 is turned off the
                // same way level 1 OneFolder turns off levels 2 and 3.
                case AutoArchiveMode.OneFolder:
                    chkHierchy3.Enabled = false;
                    chkHierchy3.Checked = false;
                    cleanerFolderOptionsLevel3.Enabled = false;
                    break;

                case AutoArchiveMode.ByConversationSubject:
                    cleanerFolderOptionsLevel3.EnablePerConversationSubject = false;
                    break;
            }


        }

        /// <summary>
        /// Checks the rules in a fixed order, shows a warning for the first one that fails and
        /// returns false, leaving the form open. Each pair check runs only when the two levels
        /// share the same mode.
        /// </summary>
        private bool VerifyRules()
        {


            if (cleanerFolderOptionsLevel1.ArchiveMode == AutoArchiveMode.None)
            {
                DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.NO_SELECTED_CLEANING_METHOD, this);
                return false;
            }


            // The UI already greys out repeated modes, but this check still blocks a repeat, for
            // example when the stored settings already had one.
            if (chkHierchy2.Checked && cleanerFolderOptionsLevel2.ArchiveMode == cleanerFolderOptionsLevel1.ArchiveMode)
            {
                switch (cleanerFolderOptionsLevel2.ArchiveMode)
                {
                    case AutoArchiveMode.ByDomain:
                    case AutoArchiveMode.ByDepartment:
                    case AutoArchiveMode.ByPerson:
                    case AutoArchiveMode.ByPriority:

                    case AutoArchiveMode.ByConversationSubject:
                        DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.CLEANING_LEVEL1_EQUALS_LEVEL2, this);

                        return false;

                    // Time may repeat only with a different interval: level 1 ByTime Monthly with
                    // level 2 ByTime Monthly is rejected, while a different interval at level 2
                    // passes.
                    case AutoArchiveMode.ByTime:
                        if (cleanerFolderOptionsLevel2.TimePeriodArchiving == cleanerFolderOptionsLevel1.TimePeriodArchiving)
                        {
                            DalbenexMessageBox.ShowWarningMessageBox
                                (ResourcesStrings.CLEANING_LEVEL1_TIME_EQUALS_LEVEL2_TIME, this);

                            return false;
                        }

                        break;
                    case AutoArchiveMode.None:

                        DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.NO_SELECTED_CLEANING_METHOD_LEVEL2, this);
                        return false;




                }
            }

            // Depends only on chkHierchy3, which the UI allows to be checked only while
            // chkHierchy2 is checked. Equal Custom or OneFolder modes match no case here and pass.
            if (chkHierchy3.Checked && cleanerFolderOptionsLevel3.ArchiveMode == cleanerFolderOptionsLevel2.ArchiveMode)
            {
                switch (cleanerFolderOptionsLevel3.ArchiveMode)
                {
                    case AutoArchiveMode.ByDomain:
                    case AutoArchiveMode.ByDepartment:
                    case AutoArchiveMode.ByPerson:
                    case AutoArchiveMode.ByPriority:

                    case AutoArchiveMode.ByConversationSubject:
                        DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.CLEANING_LEVEL2_EQUALS_LEVEL3, this);
                        return false;

                    case AutoArchiveMode.ByTime:
                        if (cleanerFolderOptionsLevel2.TimePeriodArchiving == cleanerFolderOptionsLevel3.TimePeriodArchiving)
                        {
                            DalbenexMessageBox.ShowWarningMessageBox
                                (ResourcesStrings.CLEANING_LEVEL2_TIME_EQUALS_LEVEL3_TIME, this);

                            return false;
                        }

                        break;
                    case AutoArchiveMode.None:

                        DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.NO_SELECTED_CLEANING_METHOD_LEVEL3, this);
                        return false;
                }
            }
            // compare with level 1 archive mode 
            if (chkHierchy3.Checked && cleanerFolderOptionsLevel3.ArchiveMode == cleanerFolderOptionsLevel1.ArchiveMode)
            {
                switch (cleanerFolderOptionsLevel3.ArchiveMode)
                {
                    case AutoArchiveMode.ByDomain:
                    case AutoArchiveMode.ByDepartment:
                    case AutoArchiveMode.ByPerson:
                    case AutoArchiveMode.ByPriority:

                    case AutoArchiveMode.ByConversationSubject:
                        DalbenexMessageBox.ShowWarningMessageBox(ResourcesStrings.CLEANING_LEVEL3_EQUALS_LEVEL1, this);
                        return false;



                    case AutoArchiveMode.ByTime:
                        if (cleanerFolderOptionsLevel1.TimePeriodArchiving == cleanerFolderOptionsLevel3.TimePeriodArchiving)
                        {
                            DalbenexMessageBox.ShowWarningMessageBox
                                (ResourcesStrings.CLEANING_LEVEL3_TIME_EQUALS_LEVEL1_TIME, this);

                            return false;
                        }

                        break;
                }
            }

            // Per-panel validation runs last and, for levels 2 and 3, only when that level is
            // switched on.
            if (!cleanerFolderOptionsLevel1.ValidateConfiguration())
            {
                return false;
            }
            if (chkHierchy2.Checked && !cleanerFolderOptionsLevel2.ValidateConfiguration())
            {
                return false;
            }
            if (chkHierchy3.Checked && !cleanerFolderOptionsLevel3.ValidateConfiguration())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Items whose Level is not 1, 2 or 3 are dropped. A null mainList would throw when the
        /// foreach starts.
        /// </summary>
        private void GetRegexForLevel(List<RegexWrapper> mainList, out List<RegexWrapper> level1Regex, out List<RegexWrapper> level2Regex, out List<RegexWrapper> level3Regex)
        {
            level1Regex = new List<RegexWrapper>();
            level2Regex = new List<RegexWrapper>();
            level3Regex = new List<RegexWrapper>();

            foreach (var item in mainList)
            {
                switch (item.Level)
                {
                    case ArchiveLevel.Level1:
                        level1Regex.Add(item);
                        break;
                    case ArchiveLevel.Level2:
                        level2Regex.Add(item);
                        break;
                    case ArchiveLevel.Level3:
                        level3Regex.Add(item);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Joins the three panel lists in level order and skips any that are null. Lists from
        /// levels that are switched off are still included, which mirrors how GetRegexForLevel
        /// splits them on load.
        /// </summary>
        private List<RegexWrapper> GetCustomRegexList()
        {
            List<RegexWrapper> regexLst = new List<RegexWrapper>();
            if (cleanerFolderOptionsLevel1.CustomRegex != null)
            {
                regexLst.AddRange(cleanerFolderOptionsLevel1.CustomRegex);
            }
            if (cleanerFolderOptionsLevel2.CustomRegex != null)
            {
                regexLst.AddRange(cleanerFolderOptionsLevel2.CustomRegex);
            }
            if (cleanerFolderOptionsLevel3.CustomRegex != null)
            {
                regexLst.AddRange(cleanerFolderOptionsLevel3.CustomRegex);
            }
            return regexLst;
        }



        /// <summary>
        /// IsAdvancedMode is always true here. Modes for levels 2 and 3 are written even when those
        /// levels are off; IsLevel2Enabled and IsLevel3Enabled record whether they apply.
        /// </summary>
        private void FillSettings(out TorleRen.Utils.InboxCleanerSettings settings)
        {
            settings = new TorleRen.Utils.InboxCleanerSettings();

            settings.IsAdvancedMode = true;
            settings.ArchiveMode = cleanerFolderOptionsLevel1.ArchiveMode;
            settings.TimePeriodArchivingInterval = cleanerFolderOptionsLevel1.TimePeriodArchiving;
            settings.IsLevel2Enabled = chkHierchy2.Checked;
            settings.ArchiveModeLevel2 = cleanerFolderOptionsLevel2.ArchiveMode;
            settings.TimePeriodArchivingIntervalLevel2 = cleanerFolderOptionsLevel2.TimePeriodArchiving;
            settings.IsLevel3Enabled = chkHierchy3.Checked;
            settings.ArchiveModeLevel3 = cleanerFolderOptionsLevel3.ArchiveMode;
            settings.TimePeriodArchivingIntervalLevel3 = cleanerFolderOptionsLevel3.TimePeriodArchiving;

            settings.CustomRegexLst = GetCustomRegexList();

            //Get settings from global settings
            settings.ArchiveEmailWhenCreatingTask = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask;
            settings.ArchiveEmailWhenShedulingTime = GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime;
            settings.ArchiveReadEmails = GlobalSettings.InboxCleanerOptions.ArchiveReadEmails;
            settings.ArchiveRootFolderEntryID = GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID;
            settings.ArchiveUnreadEmails = GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails;
            settings.AutomaticArchivingEnabled = GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled;
            settings.DaysToArchiveReadEmails = GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails;
            settings.DaysToArchiveUnreadEmails = GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails;
            settings.LastArchiveDate = GlobalSettings.InboxCleanerOptions.LastArchiveDate;

        }

        /// <summary>
        /// Settings are saved only when every rule passes; otherwise the warning shown by
        /// VerifyRules is all that happens.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (VerifyRules())
            {
                SaveSettings();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Handler to simulate inbox cleaning
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSimulate_Click(object sender, EventArgs e)
        {
            // The simulator gets the current, unsaved and unvalidated panel values, so a run
            // changes nothing until Ok is pressed.
            CleaningSimulatorForm frm = new CleaningSimulatorForm();
            TorleRen.Utils.InboxCleanerSettings settings;
            FillSettings(out settings);
            frm.Init(settings);
            // Opens modally, so this form waits until the simulator is closed.
            frm.ShowDialog();
        }

        /// <summary>
        /// Nothing is saved; when the form was opened with ShowDialog, setting DialogResult closes
        /// it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the help topic for this window.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            HelperUtils.OpenHelpContent(HelpTopicIds.IDH_TOPIC_ADVANCED_INBOX_CLEANER_SETTINGS_WINDOW);
        }
    }
}
