/*
 * Edits the indexing schedule held in GlobalSettings.IndexingOptions and lets the user start a
 * full or delta re-index. LoadSettings copies the stored time, delta period and schedule mode into
 * the controls. After loading, the control handlers set _IsUpdated, and SaveSettings writes the
 * values back and reinitializes the indexing timer only when that flag is set. The Index Now
 * button runs a delta index and its context menu also offers a complete one; both check Exchange
 * connectivity and first-run state, then run AddInManager's reindex on a new thread whose
 * callbacks marshal back to the UI thread with BeginInvoke.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorleRen.Common;
using TorleRen.Client.Configuration.ConfigurationWizard;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Microsoft.Office.Interop.Outlook;
using Exception=System.Exception;


namespace TorleRen.Client.Settings
{
    public partial class IndexingSettings : BaseSettingTab
    {
        #region "Members"

        /// <summary>
        /// One entry of the delta-period combo: ComboBox shows each item through ToString, while
        /// the minute count is what gets saved and matched on load.
        /// </summary>
        private class DeltaFromLastIndexComboItem
        {
            private string _text;
            private Utils.Enums.IndexDeltaPeriod _deltaFromLastIndex;
            private int _deltaFromLastIndexInMinutes;

            public DeltaFromLastIndexComboItem(string text, Utils.Enums.IndexDeltaPeriod deltaFromLastIndex, int deltaFromLastIndexInMinutes)
            {
                _text = text;
                _deltaFromLastIndex = deltaFromLastIndex;
                _deltaFromLastIndexInMinutes = deltaFromLastIndexInMinutes;
            }

            public int DeltaFromLastIndexInMinutes
            {
                get { return _deltaFromLastIndexInMinutes; }
            }

            public override string ToString()
            {
                return _text;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets up the tab and fills the delta combo; the stored values are applied later by
        /// LoadSettings, not here.
        /// </summary>
        public IndexingSettings()
        {


            InitializeComponent();

            _SettingTabType = SettingsWindowTabs.INDEXING_TAB;
            // The last index time is shown with DateTime.ToString, so it follows the current
            // culture's format.
            lblLastIndex.Text = GlobalSettings.IndexingOptions.LastIndexDateTime.ToString();

            //Fill combo for delta index periods
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_1 = new DeltaFromLastIndexComboItem("1 Hour", Utils.Enums.IndexDeltaPeriod.OneHour, 60);
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_2 = new DeltaFromLastIndexComboItem("3 Hours", Utils.Enums.IndexDeltaPeriod.ThreeHours, 3 * 60);
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_3 = new DeltaFromLastIndexComboItem("6 Hours", Utils.Enums.IndexDeltaPeriod.SixHours, 6 * 60);
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_4 = new DeltaFromLastIndexComboItem("12 Hours", Utils.Enums.IndexDeltaPeriod.TwelveHours, 12 * 60);
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_5 = new DeltaFromLastIndexComboItem("1 Day", Utils.Enums.IndexDeltaPeriod.OneDay, 24 * 60);
            // 7 * 24 * 60 = 10080 minutes; the six items span 60 to 10080 minutes, and these
            // minute values are the only ones GetItemByValue can match.
            DeltaFromLastIndexComboItem deltaFromLastIndexComboItem_6 = new DeltaFromLastIndexComboItem("1 Week", Utils.Enums.IndexDeltaPeriod.OneWeek, 7 * 24 * 60);
            
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_1);
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_2);
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_3);
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_4);
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_5);
            cmbIndexDeltaTime.Items.Add(deltaFromLastIndexComboItem_6);

            // Replaces the designer's fixed HH:mm format with the current culture's short time
            // pattern, so the picker may show AM/PM.
            dtIndexTime.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;

        }

        #endregion 

        #region Public Methods
        /// <summary>
        /// Copies the picker time and combo minutes into the options unconditionally, then picks
        /// IndexPeriod from whichever radio button is checked.
        /// </summary>
        public override void SaveSettings()
        {
            GlobalSettings.IndexingOptions.DailyIndexTime = dtIndexTime.Value;
            GlobalSettings.IndexingOptions.MinutesFromLastIndex = ((DeltaFromLastIndexComboItem)cmbIndexDeltaTime.SelectedItem).DeltaFromLastIndexInMinutes;
            if (rbSpecificTime.Checked)
                GlobalSettings.IndexingOptions.IndexPeriod = Utils.Enums.IndexPeriod.AtSpecifiedTime;
            else if (rbDontIndex.Checked)
            {
                GlobalSettings.IndexingOptions.IndexPeriod = Utils.Enums.IndexPeriod.Never;
            }
            else if (rbWhenIdle.Checked)
            {
                GlobalSettings.IndexingOptions.IndexPeriod = Utils.Enums.IndexPeriod.WhenIdleAfterXMinutes;                
            }
            
            // The timer is rebuilt only when a handler marked the tab changed after loading
            // finished.
            if (_IsUpdated)
                AddInManager.Instance.ReInitializeIdexingTimer();

        }

        /// <summary>
        /// Sets the Enabled states directly because assigning Checked in code does not raise the
        /// radio buttons' Click event, so radioButton_Click does not run here.
        /// </summary>
        public override void LoadSettings()
        {
            dtIndexTime.Enabled = false;
            dtIndexTime.Value = GlobalSettings.IndexingOptions.DailyIndexTime;
            
            // GetItemByValue returns null for a stored minute count not in the list (for example
            // 90), which leaves the combo with no selection.
            cmbIndexDeltaTime.SelectedItem =
                        GetItemByValue(GlobalSettings.IndexingOptions.MinutesFromLastIndex);

            // A period matching none of the three cases leaves every radio button as it was, the
            // picker disabled and the combo's Enabled state unchanged.
            switch (GlobalSettings.IndexingOptions.IndexPeriod)
            {
                case Utils.Enums.IndexPeriod.AtSpecifiedTime:
                    rbSpecificTime.Checked = true;
                    dtIndexTime.Enabled = true;
                    cmbIndexDeltaTime.Enabled = false;

                    break;

                case Utils.Enums.IndexPeriod.Never:
                    rbDontIndex.Checked = true;
                    dtIndexTime.Enabled = false;
                    cmbIndexDeltaTime.Enabled = false;
                    
                    break;

                case Utils.Enums.IndexPeriod.WhenIdleAfterXMinutes:
                    rbWhenIdle.Checked = true;
                    dtIndexTime.Enabled = false;
                    cmbIndexDeltaTime.Enabled = true;
                    break;
            }

            // Handlers fired by the assignments above do not set _IsUpdated if _IsLoading was
            // still true; from here on, user changes do.
            _IsLoading = false;
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override void Dispose() 
        {
            base.Dispose();
        }
        #endregion

        #region Controls Handlers

        /// <summary>
        /// Shared Click handler of all three radio buttons: only the picker is live for a specific
        /// time, only the combo for idle indexing, and neither for never.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            if (rbSpecificTime.Checked)
            {
                dtIndexTime.Enabled = true;
                cmbIndexDeltaTime.Enabled = false;
            }
            else if (rbWhenIdle.Checked)
            {
                dtIndexTime.Enabled = false;
                cmbIndexDeltaTime.Enabled = true;
            }
            else
            {
                dtIndexTime.Enabled = false;
                cmbIndexDeltaTime.Enabled = false;
            }

            if(!_IsLoading)
                _IsUpdated = true;
        }

        /// <summary>
        /// Runs a complete index from the context menu: no indexing starts if Exchange is
        /// unreachable or the first-run configuration wizard has not been completed.
        /// </summary>
        private void fullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!VerifiyConnectivity())
            {
                InlookMessageBox.ShowWarningMessageBox(Utils.Enums.ResourcesStrings.REINDEX_FAILED_NO_EXCH_CON,
                                                       OutlookWin32Window.GetOutlookWindow());
                return;
            }

            if(GlobalSettings.GeneralOptions.IsFirstTimeRun)    
            {
                InlookMessageBox.ShowWarningMessageBox(Utils.Enums.ResourcesStrings.PLEASE_RUN_CONFIG_WIZARD_FOR_INIT,
                                                       OutlookWin32Window.GetOutlookWindow());
                // The wizard is shown instead of indexing, and the handler returns without
                // starting a thread.
                ConfigurationWizard diag = new ConfigurationWizard();
                diag.ShowWizard();
                return;
            }


            // The index runs on a separate thread so the settings window stays responsive;
            // progress comes back through the callbacks.
            Thread indexFullThread = new Thread(new ThreadStart(IndexFull));
            indexFullThread.Start();
        }

        /// <summary>
        /// Outside Exchange mode this always returns true; in Exchange mode it returns false as
        /// soon as any current store is an Exchange store while the add-in is not connected, and
        /// true for an empty store list.
        /// </summary>
        private bool VerifiyConnectivity()
        {
            if (AddInManager.IsExchangeMode)
            {

                foreach (InternalStoreInfo store in AddInManager.Instance.CurrentStores.Values)
                {
                    if (store.StoreType != OlExchangeStoreType.olNotExchange && !AddInManager.IsConnectedToExchange)
                        return false;

                }
            }
            return true;

        }

        /// <summary>
        /// Handles both the Index Now button click and the Delta From Last Index menu item, with
        /// the same checks as the full index before starting IndexDelta.
        /// </summary>
        private void deltaToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if(!VerifiyConnectivity())
                {
                    InlookMessageBox.ShowWarningMessageBox(Utils.Enums.ResourcesStrings.REINDEX_FAILED_NO_EXCH_CON,
                                                           OutlookWin32Window.GetOutlookWindow());
                    return;
                }

                if (GlobalSettings.GeneralOptions.IsFirstTimeRun)
                {
                    InlookMessageBox.ShowWarningMessageBox(Utils.Enums.ResourcesStrings.PLEASE_RUN_CONFIG_WIZARD_FOR_INIT,
                                                           OutlookWin32Window.GetOutlookWindow());
                    ConfigurationWizard diag = new ConfigurationWizard();
                    diag.ShowWizard();
                    return;
                }



                Thread indexDeltaThread = new Thread(new ThreadStart(IndexDelta));
                indexDeltaThread.Start();
            
        }

        /// <summary>
        /// Any change of delta period after loading marks the tab changed so SaveSettings resets
        /// the timer.
        /// </summary>
        private void cmbIndexDeltaTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
                _IsUpdated = true;
        }

        private void dtIndexTime_ValueChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
                _IsUpdated = true;
        }
        #endregion

        #region Index Update Methods
        
        /// <summary>
        /// Shows the folder being indexed; calls from a worker thread re-post themselves to the UI
        /// thread and return.
        /// </summary>
        void Instance_UpdateIndexedFolderEvent(string folderName)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StatusDel(Instance_UpdateIndexedFolderEvent), folderName);
                return;
            }

            lblFoderName.Text = folderName;
        }

        void _AddinManager_ReportStatusEvent(string status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StatusDel(_AddinManager_ReportStatusEvent), status);
                return;
            }

            lblStatus.Text = status;
        }

        /// <summary>
        /// Runs on whatever thread reports the end; each step it calls marshals itself, and
        /// BeginInvoke keeps their queued order: unlock, clear folder name, then show the message.
        /// </summary>
        void _AddinManager_EndIndexingEvent(bool success, Utils.Enums.ResourcesStrings resStr)
        {
            EnableControls(true);
            Instance_UpdateIndexedFolderEvent(string.Empty);
            EndIndexMessage(success, resStr);
        }

        /// <summary>
        /// Success shows the completed message; failure looks up resStr's text through
        /// ResourceManager and shows it as a critical message owned by the hosting form.
        /// </summary>
        private void EndIndexMessage(bool success, Utils.Enums.ResourcesStrings resStr)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EndIndexDel(EndIndexMessage), success, resStr);
                return;
            }
            if (success)
                InlookMessageBox.ShowInformationMessageBox(Utils.Enums.ResourcesStrings.INDEXING_COMPLETED, FindForm());
            else
                InlookMessageBox.ShowCriticalMessageBox(Utils.ResourceManager.GetString(resStr), FindForm());
        }

        /// <summary>
        /// number is an increment, not a position: with Value 90, number 20 and total 100, 110
        /// &gt;= 100 so the bar is clamped to 100.
        /// </summary>
        void _AddinManager_ReportProgressEvent(int number, int total)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GuiDel(_AddinManager_ReportProgressEvent), number, total);
                return;
            }

            // MaxValue is reassigned only when the reported total differs, so a new total rescales
            // the bar mid-run.
            if (prgIndexing.MaxValue != total)
                prgIndexing.MaxValue = total;

            if(prgIndexing.Value+number >= total)
                prgIndexing.Value = total;
            else
                prgIndexing.Value += number;

        }  

        /// <summary>
        /// Runs on a worker thread started from the menu or button handler. EnableControls marshals
        /// itself to the UI thread (where it also resets the progress bar), and the callbacks
        /// passed to FullReindex all marshal themselves too. A failure ends the index as failed.
        /// </summary>
        private void IndexFull()
        {
            try
            {
                EnableControls(false);

                AddInManager.Instance.FullReindex(_AddinManager_ReportProgressEvent, _AddinManager_ReportStatusEvent, _AddinManager_EndIndexingEvent, Instance_UpdateIndexedFolderEvent);
            }
            catch (Exception ex)
            {
                // Logging and reporting failure here also unlocks the controls, which otherwise
                // stay disabled if FullReindex throws.
                LogWriter.GetLogger().WriteError("IndexingSettings IndexFull Failed",ex);
                _AddinManager_EndIndexingEvent(false, Utils.Enums.ResourcesStrings.REINDEX_FAILED);
            }
        }

        /// <summary>
        /// Same threading contract as IndexFull. EnableControls and the passed callbacks marshal
        /// through BeginInvoke.
        /// </summary>
        private void IndexDelta()
        {
            try
            {
                EnableControls(false);
                
                AddInManager.Instance.DeltaReindex(_AddinManager_ReportProgressEvent, _AddinManager_ReportStatusEvent, _AddinManager_EndIndexingEvent, Instance_UpdateIndexedFolderEvent);

             }
             catch (Exception ex)
             {
                 // Same failure path as IndexFull: the error is logged and the end callback
                 // unlocks the controls and shows REINDEX_FAILED.
                 LogWriter.GetLogger().WriteError("IndexingSettings IndexDelta Failed", ex);
                 _AddinManager_EndIndexingEvent(false, Utils.Enums.ResourcesStrings.REINDEX_FAILED);
             }
        }

        /// <summary>
        /// Locks OK, Cancel and the re-index button while indexing runs, and unlocks them at the
        /// end; locking also empties the progress bar. This assumes the hosting form is a SettingsWindow, so the cast fails in any other
        /// host.
        /// </summary>
        private void EnableControls(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new boolDel(EnableControls), enable);
                return;
            }

            SettingsWindow formParent = (SettingsWindow)FindForm();
            formParent.BtnCancel.Enabled = enable;
            formParent.BtnOk.Enabled = enable;


            btnReIndex.Enabled = enable;
            // The bar is reset only when locking, so after a run it keeps its last value until the
            // next run starts.
            if (!enable)
                prgIndexing.Value = 0;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Linear scan returning the first combo item whose minute count equals deltaInMinutes, or
        /// null when none does.
        /// </summary>
        private object GetItemByValue(int deltaInMinutes)
        {
            foreach (object item in cmbIndexDeltaTime.Items)
            {
                DeltaFromLastIndexComboItem tempItem = (DeltaFromLastIndexComboItem)item;
                if (tempItem.DeltaFromLastIndexInMinutes == deltaInMinutes)
                    return item;
            }

            return null;
        }




        #endregion

        /// <summary>
        /// Matches EnableControls so it can be re-posted with BeginInvoke.
        /// </summary>
        private delegate void boolDel(bool enable);

        /// <summary>
        /// The small image in the top-right corner opens the help topic on configuring indexing.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            HelperUtils.OpenHelpContent(Utils.Enums.HelpTopicIds.IDH_TOPIC_CONFIGURING_INDEXING);
        }
    }
}
