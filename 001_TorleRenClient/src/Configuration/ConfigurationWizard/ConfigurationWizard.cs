using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    /// <summary>
    /// The first-run wizard: the content to analyse, then the steps that create the default
    /// categories, index and analyse the meetings. Finishing it ends the first run.
    /// </summary>
    public partial class ConfigurationWizard : InlookWizard
    {
        private bool _IsNewUIThread;

        public ConfigurationWizard()
            : this(false)
        {
        }

        /// <summary>
        /// A wizard that runs on a UI thread of its own ends that thread's message loop when it
        /// closes.
        /// </summary>
        public ConfigurationWizard(bool isNewUIThread)
        {
            _IsNewUIThread = isNewUIThread;
            Text = "Configuration Wizard";
            AddStep(new StepSelectAnalyzedContent());
            AddAnalysisSteps();
            Init();
            FormClosed += new FormClosedEventHandler(ConfigurationWizard_FormClosed);
        }

        /// <summary>
        /// Adds the steps that set up, index and analyse (ConfigurationWizard.Analysis.cs, built
        /// with the steps that host WPF).
        /// </summary>
        partial void AddAnalysisSteps();

        /// <summary>
        /// Shows the wizard over Outlook's window.
        /// </summary>
        public DialogResult ShowWizard()
        {
            LogWriter.GetLogger().WriteInfo("Begin ConfigurationWizard ShowWizard");
            IWin32Window owner = OutlookWin32Window.GetOutlookWindow();
            DialogResult result = owner == null ? ShowDialog() : ShowDialog(owner);
            LogWriter.GetLogger().WriteInfo("End ConfigurationWizard ShowWizard");
            return result;
        }

        protected override void HandleCloseWizard()
        {
            GlobalSettings.GeneralOptions.IsFirstTimeRun = false;
            CacheManager.GetCacheManager().SaveSettings();
        }

        private void ConfigurationWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_IsNewUIThread)
            {
                Application.ExitThread();
            }
        }
    }
}
