using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.Client.Settings.ArchiveWizard
{
    /// <summary>
    /// Guides the user through the inbox cleaner's archiving rules; the settings step writes them
    /// and finishing stores them.
    /// </summary>
    public class AutoArchiveWizard : InlookWizard
    {
        public AutoArchiveWizard()
        {
            Text = "Auto-Archive Wizard";
            AddStep(new StepArchiveWelcome());
            AddStep(new StepArchiveSettings());
            Init();
        }

        protected override void HandleCloseWizard()
        {
            LogWriter.GetLogger().WriteInfo("AutoArchiveWizard finished, saving the settings");
            CacheManager.GetCacheManager().SaveSettings();
        }
    }
}
