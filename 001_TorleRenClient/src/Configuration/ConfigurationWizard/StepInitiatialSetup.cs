/*
 * Runs the wizard's first-time indexing step. On entry it makes sure default categories exist. It
 * then either reports a recent index and offers an Index button, or starts a full reindex on a
 * background thread. The indexing callbacks can arrive off the UI thread, so each one reposts
 * itself with BeginInvoke before it updates the folder label, status label or progress bar.
 * Together, _isIndexing, _isIndexRequired, _failureInStep and how full the progress bar is decide
 * whether ValidateCanMoveToNextStep lets the wizard advance.
 */
using System;
using System.Text;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using ThreadState = System.Threading.ThreadState;
using ResourceManager = TorleRen.Utils.ResourceManager;
using TorleRen.WPFClient;
using static TorleRen.Utils.Enums;
namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class StepInitiatialSetup : InlookWizardStep
    {
        /// <summary>
        /// Set on the worker thread when indexing starts and cleared on the UI thread when it ends
        /// or fails; while it is true the step cannot be left.
        /// </summary>
        private bool _isIndexing;

        #region Constructors
        public StepInitiatialSetup()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Checks run in order: a recorded failure or a running index blocks, and if no index is
        /// required the step passes at once. Otherwise the progress bar must be full, which
        /// EndIndexMessage ensures by setting Value to MaxValue.
        /// </summary>
        public override bool ValidateCanMoveToNextStep()
        {
            if (_failureInStep)
            {
                LogWriter.GetLogger().WriteTrace("Can not move to next step - _failureInStep = true");
                return false;
            }
            if (_isIndexing)
            {
                LogWriter.GetLogger().WriteTrace("Can not move to next step - IsIndexing = true");
                return false;
            }
            if(!_isIndexRequired)
            {
                LogWriter.GetLogger().WriteTrace("Can not move to next step - _isIndexRequired = false");
                return true;
            }
            // A required index whose bar is not yet full shows a wait message and keeps the user
            // on this step.
            if (prgIndexing.Value < prgIndexing.MaxValue)
            {
                InlookMessageBox.ShowInformationMessageBox(ResourcesStrings.PLEASE_WAIT_WHILE_INDEX_COMPLETES, OwnerWindow);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same recency test as InitStep: the last index counts as recent if it is newer than half
        /// the analysis duration. For example, with a 30-day duration an index from 10 days ago is
        /// recent and one from 20 days ago is not. When it is not recent, nothing here changes.
        /// </summary>
        protected override  void ReloadStep()
        {
            DateTime lastIndexDate = GlobalSettings.IndexingOptions.LastIndexDateTime;
            if ((DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays / 2)) < lastIndexDate)
            {
                _isIndexRequired = false;
                lblFoderName.Text = (ResourceManager.GetString(ResourcesStrings.LAST_INDEX_TIME) + " " + lastIndexDate.ToString());
                btnIndexNow.Visible = true;
            }
        }

        private void imageTransition1_OnSelectedIndexChanged(int currentIndex)
        {
            ChangeFeatureShown(currentIndex);
        }
        /// <summary>
        /// Updated the folder name label with the name of the folder currently being indexed.
        /// </summary>
        /// <param name="folderName"></param>
        private void Instance_UpdateIndexedFolderEvent(string folderName)
        {
            // Called from the indexing thread; BeginInvoke reposts the same call with the same
            // argument onto the UI thread and returns, so the label is only touched on the thread
            // that owns it.
            if (InvokeRequired)
            {
                BeginInvoke(new StatusDel(Instance_UpdateIndexedFolderEvent), folderName);
                return;
            }
            lblFoderName.Text = folderName;
        }

        /// <summary>
        /// Updates the status label 
        /// </summary>
        /// <param name="status"></param>
        private void _AddinManager_ReportStatusEvent(string status)
        {
            // Same marshalling pattern as Instance_UpdateIndexedFolderEvent, applied to the status
            // label.
            if (InvokeRequired)
            {
                BeginInvoke(new StatusDel(_AddinManager_ReportStatusEvent), status);
                return;
            }
            lblStatus.Text = status;
        }

        private void _AddinManager_EndIndexingEvent(bool success , ResourcesStrings resStr)
        {
            // Each of the two calls marshals itself to the UI thread, so this handler can run on
            // the indexing thread.
            Instance_UpdateIndexedFolderEvent(string.Empty);
            EndIndexMessage(success,resStr);
        }

        private void EndIndexMessage(bool success, ResourcesStrings resStr)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EndIndexDel(EndIndexMessage), success , resStr);
                return;
            }
            _isIndexing = false;
            // Filling the bar lets a required index pass the Value < MaxValue check in
            // ValidateCanMoveToNextStep. Re-enabling the wizard's controls undoes the disable done
            // in InitStep.
            prgIndexing.Value = prgIndexing.MaxValue;
            ((InlookWizard)_OwnerWindow).EnableControls(true);
            if (success)
            {
                InlookMessageBox.ShowInformationMessageBox(ResourcesStrings.INDEXING_COMPLETED, OwnerWindow);
            }
            else
            {
                // A failed index sets _failureInStep, after which ValidateCanMoveToNextStep
                // refuses to leave this step.
                _failureInStep = true;
                InlookMessageBox.ShowCriticalMessageBox(ResourceManager.GetString(resStr), OwnerWindow);
            }
        }

        /// <summary>
        /// number is an increment, not a position: it is added to Value and the sum is capped at
        /// total. For example, Value 90, number 15 and total 100 give 100 rather than 105. MaxValue
        /// follows total whenever total changes.
        /// </summary>
        private void _AddinManager_ReportProgressEvent(int number, int total)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GuiDel(_AddinManager_ReportProgressEvent), number, total);
                return;
            }
            if (prgIndexing.MaxValue != total)
            {
                prgIndexing.MaxValue = total;
            }
            if ((prgIndexing.Value + number) >= total)
            {
                prgIndexing.Value = total;
            }
            else
            {
                prgIndexing.Value += number;
            }
        }

        /// <summary>
        /// Reindex started from the button that InitStep and ReloadStep show when the last index is
        /// recent.
        /// </summary>
        private void btnIndexNow_Click(object sender, EventArgs e)
        {
            btnIndexNow.Visible = false;
            lblFoderName.Text = "";
            // The bar is reset here, on the UI thread, before the index thread starts.
            prgIndexing.Value = 0;
            new Thread(PerformFirstIndex).Start();
        }

        /// <summary>
        /// Runs on its own thread. Setting _isIndexRequired here means that, once an index has
        /// started, leaving the step needs a full progress bar.
        /// </summary>
        private void PerformFirstIndex()
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin ConfigurationWizard StepInitiatialSetup PerformFirstIndex");
                _isIndexRequired = true;
                _isIndexing = true;
                // The reindex window runs from one month before now to 15 days after now.
                DateTime minDate = DateTime.Now.AddMonths(-1);
                DateTime maxDate = DateTime.Now + TimeSpan.FromDays(15);
                AddInManager.Instance.FullReindex(_AddinManager_ReportProgressEvent, _AddinManager_ReportStatusEvent, _AddinManager_EndIndexingEvent, Instance_UpdateIndexedFolderEvent, false, minDate, maxDate);
                LogWriter.GetLogger().WriteInfo("End ConfigurationWizard StepInitiatialSetup PerformFirstIndex");
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed  ConfigurationWizard StepInitiatialSetup PerformFirstIndex", ex);
                // Exceptions from FullReindex are logged, and the indexing flag and wizard
                // controls are restored on the UI thread; no message box is shown on this path.
                BeginInvoke(new MethodInvoker(() =>
                {
                    _isIndexing = false;
                    ((InlookWizard)_OwnerWindow).EnableControls(true);
                }));
            }
        }
    
        protected override void InitStep()
        {
            LogWriter.GetLogger().WriteInfo("Begin ConfigurationWizard StepInitiatialSetup InitStep");

            btnIndexNow.Visible = false;
            imageTransition1.OnSelectedIndexChanged += imageTransition1_OnSelectedIndexChanged;
            // If default categories cannot be created, the step is marked failed and no indexing
            // starts.
            bool createCategoriesSucceeded = CreateDefaultCategories();
            if (!createCategoriesSucceeded)
            {
                _failureInStep = true;
                return;
            }

            DateTime lastIndexDate = GlobalSettings.IndexingOptions.LastIndexDateTime;
            // A recent index skips automatic indexing: the last index time is shown, the Index
            // button offers an optional reindex, and the first feature description is displayed.
            if ((DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays / 2)) < lastIndexDate)
            {
                _isIndexRequired = false;
                lblFoderName.Text = (ResourceManager.GetString(ResourcesStrings.LAST_INDEX_TIME) + " " + lastIndexDate.ToString());
                btnIndexNow.Visible = true;
                ChangeFeatureShown(1);
                return;                
            }

            LogWriter.GetLogger().WriteInfo("End ConfigurationWizard StepInitiatialSetup InitStep");
            ((InlookWizard)_OwnerWindow).EnableControls(false);
            prgIndexing.Value = 0;
            new Thread(PerformFirstIndex).Start();

        }

        /// <summary>
        /// Returns false only when the rule manager's own creation fails. Creation is skipped,
        /// returning true, when more than two categories are already installed or fewer than five
        /// are available. For example, 2 installed and 6 available leads to creation, while 3
        /// installed skips it.
        /// </summary>
        private bool CreateDefaultCategories()
        {
            IRuleManager rulemanager = RuleManagerFactory.GetRuleManager();
            System.Collections.Hashtable installedCategories = rulemanager.InstalledCategories;
            if (installedCategories.Count > 2)
            {
                return true;
            }
            _availableCategories = rulemanager.GetAvailableCategories();
            if (_availableCategories.Count < 5)
            {
                LogWriter.GetLogger().WriteTrace("StepInitiatialSetup CreateDefaultCategories Not Enough Categories available");
                return true;
            }
            return rulemanager.CreateDefaultCategories();               
        }

        /// <summary>
        /// Maps transition indexes 1 to 8 to their feature descriptions; any other index leaves the
        /// text unchanged. _iCurrentFeatureShown rises on every call and returns to 0 when index 8
        /// is shown.
        /// </summary>
        private void ChangeFeatureShown(int selectedIndex)
        {
            _iCurrentFeatureShown++;
            switch (selectedIndex)
            {
                case 1:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION1);
                    break;
                case 2:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION2);
                    break;
                case 3:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION3);
                    break;
                case 4:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION4);
                    break;
                case 5:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION5);
                    break;
                case 6:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION6);
                    break;
                case 7:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION7);
                    break;
                case 8:
                    textFeatureDescription.Text = ResourceManager.GetString(ResourcesStrings.WIZARD_FEATURE_DESCRIPTION8);
                    _iCurrentFeatureShown = 0;
                    break;
            }
        }
    }

    
}
