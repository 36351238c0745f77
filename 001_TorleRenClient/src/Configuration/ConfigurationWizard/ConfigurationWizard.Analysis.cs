namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class ConfigurationWizard
    {
        partial void AddAnalysisSteps()
        {
            AddStep(new StepInitiatialSetup());
            AddStep(new StepMeetingAnalysis());
            AddStep(new StepMeetingAnalysisResult());
        }
    }
}
