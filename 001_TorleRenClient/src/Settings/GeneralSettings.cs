/*
 * Moves the notification, fiscal-year and deferred-item options between
 * GlobalSettings.GeneralOptions and the controls of this settings tab. The constructor fills the
 * fiscal-year combo with twelve month items kept as fields. LoadSettings copies the stored values
 * into the controls and clears _IsLoading only at the end; SaveSettings reads the controls back.
 * The change handlers set _IsUpdated only when _IsLoading is false, so the control changes made by
 * LoadSettings itself do not mark the tab as edited.
 */
using System;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Controls;

namespace TorleRen.Client.Settings
{
    public partial class GeneralSettings : BaseSettingTab
    {
        /// <summary>
        /// The month items are fields so that other methods can select and compare them by
        /// reference. Each ComboValue holds the month number from 1 to 12, which SaveSettings turns
        /// into a date, and each display text comes from ResourceManager.
        /// </summary>
        ComboItemWithValue cmbItemMonth1 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_JANUARY), 1);
        ComboItemWithValue cmbItemMonth2 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_FEBRUARY), 2);
        ComboItemWithValue cmbItemMonth3 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_MARCH), 3);
        ComboItemWithValue cmbItemMonth4 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_APRIL), 4);
        ComboItemWithValue cmbItemMonth5 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_MAY), 5);
        ComboItemWithValue cmbItemMonth6 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_JUNE), 6);
        ComboItemWithValue cmbItemMonth7 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_JULY), 7);
        ComboItemWithValue cmbItemMonth8 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_AUGUST), 8);
        ComboItemWithValue cmbItemMonth9 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_SEPTEMBER), 9);
        ComboItemWithValue cmbItemMonth10 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_OCTOBER), 10);
        ComboItemWithValue cmbItemMonth11 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_NOVEMBER), 11);
        ComboItemWithValue cmbItemMonth12 = new ComboItemWithValue(ResourceManager.GetString(ResourcesStrings.MONTH_DECEMBER), 12);

        public GeneralSettings()
        {
            InitializeComponent();

            _SettingTabType = SettingsWindowTabs.GENERAL_TAB;

            // Items are added in calendar order, so index i holds month i + 1. The combo is a
            // DropDownList, so only these twelve items can be chosen.
            cmbFiscalYear.Items.Add(cmbItemMonth1);
            cmbFiscalYear.Items.Add(cmbItemMonth2);
            cmbFiscalYear.Items.Add(cmbItemMonth3);
            cmbFiscalYear.Items.Add(cmbItemMonth4);
            cmbFiscalYear.Items.Add(cmbItemMonth5);
            cmbFiscalYear.Items.Add(cmbItemMonth6);
            cmbFiscalYear.Items.Add(cmbItemMonth7);
            cmbFiscalYear.Items.Add(cmbItemMonth8);
            cmbFiscalYear.Items.Add(cmbItemMonth9);
            cmbFiscalYear.Items.Add(cmbItemMonth10);
            cmbFiscalYear.Items.Add(cmbItemMonth11);
            cmbFiscalYear.Items.Add(cmbItemMonth12);
        }

        public override void SaveSettings()
        {           
            GlobalSettings.GeneralOptions.ShowTrayNotifications = chkTrayNotifications.Checked;
            GlobalSettings.GeneralOptions.ShowUpgradeNotifications = chkUpgradeNotification.Checked;

            // The year is the current year at the time of saving, and the day is always 1. A month
            // must be selected here. Once LoadSettings has run, one always is, because
            // DateTime.Month is always between 1 and 12 and each of those values is handled.
            GlobalSettings.GeneralOptions.FiscalYearStartDate = new DateTime(DateTime.Now.Year, (int)((ComboItemWithValue)cmbFiscalYear.SelectedItem).ComboValue, 1);
            // The end date is the first day of the month before the start month, one year after the start.
            // For example, a start of April gives 1 March of next year, and a start of January
            // gives 1 December of this year.
            GlobalSettings.GeneralOptions.FiscalYearEndDate = GlobalSettings.GeneralOptions.FiscalYearStartDate.AddYears(1).AddMonths(-1);
            // Only rbEndYear is read. Both radio buttons sit in the same group box, so an
            // unchecked rbEndYear means starting-year numbering.
            GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering = rbEndYear.Checked;
            GlobalSettings.GeneralOptions.AutoMoveDeferredItemsToInbox = chkMoveDefer.Checked;
        }

        public override void LoadSettings()
        {            
            chkTrayNotifications.Checked = GlobalSettings.GeneralOptions.ShowTrayNotifications;
            chkUpgradeNotification.Checked = GlobalSettings.GeneralOptions.ShowUpgradeNotifications;

            // Selecting the month raises SelectedIndexChanged, which enables or disables the
            // numbering controls before the radio buttons are set.
            LoadFiscalYearStartMonth();
            rbEndYear.Checked = GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering;
            rbStartYear.Checked = !GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering;
            chkMoveDefer.Checked = GlobalSettings.GeneralOptions.AutoMoveDeferredItemsToInbox;

            // This is cleared last so that the change events raised by the assignments above leave
            // _IsUpdated untouched.
            _IsLoading = false;
        }

        /// <summary>
        /// The designer also attaches this handler to chkMoveDefer, so that checkbox marks the tab
        /// as updated the same way.
        /// </summary>
        private void chkTrayNotifications_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        private void chkUpgradeNotification_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }


        private void cmbFiscalYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A January start means the fiscal year matches the calendar year, so the
            // starting-year versus ending-year choice does not apply. The comparison is by
            // reference against the field item.
            if (cmbFiscalYear.SelectedItem == cmbItemMonth1)
            {
                lblFiscalYearNumbering.Enabled = false;
                rbStartYear.Enabled = false;
                rbEndYear.Enabled = false;
            }
            else
            {
                lblFiscalYearNumbering.Enabled = true;
                rbStartYear.Enabled = true;
                rbEndYear.Enabled = true;
            }

            // Selecting a month while loading updates the enabled state above without flagging the
            // tab as changed.
            if (!_IsLoading)
            {
                _IsUpdated = true;
            }
        }

        /// <summary>
        /// Maps the stored start month onto its combo item. For example, a start date of 1 April
        /// selects cmbItemMonth4. The switch covers every possible Month value.
        /// </summary>
        private void LoadFiscalYearStartMonth()
        {
            DateTime dtFiscalYearStarts = GlobalSettings.GeneralOptions.FiscalYearStartDate;

            switch (dtFiscalYearStarts.Month)
            {
                case 1:
                    cmbFiscalYear.SelectedItem = cmbItemMonth1;
                    break;
                case 2:
                    cmbFiscalYear.SelectedItem = cmbItemMonth2;
                    break;
                case 3:
                    cmbFiscalYear.SelectedItem = cmbItemMonth3;
                    break;
                case 4:
                    cmbFiscalYear.SelectedItem = cmbItemMonth4;
                    break;
                case 5:
                    cmbFiscalYear.SelectedItem = cmbItemMonth5;
                    break;
                case 6:
                    cmbFiscalYear.SelectedItem = cmbItemMonth6;
                    break;
                case 7:
                    cmbFiscalYear.SelectedItem = cmbItemMonth7;
                    break;
                case 8:
                    cmbFiscalYear.SelectedItem = cmbItemMonth8;
                    break;
                case 9:
                    cmbFiscalYear.SelectedItem = cmbItemMonth9;
                    break;
                case 10:
                    cmbFiscalYear.SelectedItem = cmbItemMonth10;
                    break;
                case 11:
                    cmbFiscalYear.SelectedItem = cmbItemMonth11;
                    break;
                case 12:
                    cmbFiscalYear.SelectedItem = cmbItemMonth12;
                    break;
            }
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Clicking the help icon opens the help topic for the general settings.
            HelperUtils.OpenHelpContent(HelpTopicIds.IDH_TOPIC_GENERAL_SETTINGS);
        }
    }
}
