using System;
using TorleRen.Client.Controls;
using TorleRen.Utils;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class ConfigurationWizard
    {
        partial void AddAnalysisSteps()
        {
            // Each step is created in a lambda of its own, so a step whose types cannot be loaded
            // (WPF hosting, under Mono) fails alone and the wizard opens with the others.
            foreach (Func<InlookWizardStep> step in new Func<InlookWizardStep>[] {
                () => new StepInitiatialSetup(), () => new StepMeetingAnalysis(), () => new StepMeetingAnalysisResult() })
            {
                try
                {
                    AddStep(step());
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("Failed ConfigurationWizard AddAnalysisSteps, step left out", ex);
                }
            }
        }
    }
}
