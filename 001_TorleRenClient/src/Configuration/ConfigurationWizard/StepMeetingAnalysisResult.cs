/*
 * Shows the wizard's meeting priority analysis. On entry it builds one AnalysisDetails for meeting
 * importance over the default date range in wizard mode and hands it to the chart control. The
 * step never blocks moving on. ShouldShowStep returns true when the last index is not recent
 * enough or calendar analysis is needed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TorleRen.Common;
using TorleRen.Utils;
using TorleRen.Client.Controls;
using TorleRen.Client.Analysis;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class StepMeetingAnalysisResult : InlookWizardStep
    {
        public StepMeetingAnalysisResult()
        {
            InitializeComponent();
        }

        #region Public functions

        public override bool ValidateCanMoveToNextStep()
        {
            return true;
        }

        public override bool ShouldShowStep()
        {
            // The first condition holds when the last index is not newer than the full analysis
            // duration ago; for example, with 30 days an index from 40 days ago makes this return
            // true.
            return (!(GlobalSettings.IndexingOptions.LastIndexDateTime > DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays))
                    || UIUtils.CheckIfNeedCalendarAnalysis());
        }

        #endregion

        #region Protected functions

        protected override void InitStep()
        {
            // Meeting analysis over the default start and end times, in the wizard's mode.
            // GetData and Init get the same details object, with GetData called first.
            AnalysisDetails analysisDetails = new AnalysisDetails();
            analysisDetails.AnalysisType = AnalysisTypes.TimeMeetingImportance;
            analysisDetails.StartDate = UIUtils.GetDefaultStartTime();
            analysisDetails.EndDate = UIUtils.GetDefaultEndTime();
            analysisDetails.AnalysisMode = AnalysisModes.Wizard;
            gridChart.GetData(analysisDetails);
            gridChart.Init(analysisDetails);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
