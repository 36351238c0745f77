/*
 * Shows a calendar column chart per domain. GetData loads the date-range table into m_Data. Init
 * binds it with Domain as the label column and Duration as the value column, and passes Domain
 * again as the last argument. This view turns on ShowIgnoreUser, unlike the domain pie and trend
 * views, and ChartUpdated triggers OnReloadAnalysis in the base class.
 */
using System;
using System.Data;
using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Analysis.Domain
{
    /// <summary>
    /// Bar chart of meetings per domain.
    /// </summary>
    public class DomainMeetingsAnalysis : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        public DomainMeetingsAnalysis()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            m_Data = TorleRenLogic.Instance().MeetingAnalysisByDomain(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            _ChartUISettings.ShowIgnoreUser = true;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // m_Data must already hold the GetData result at this point. This class sets no
            // ColoringModel on the chart.
            emailChart.Init(_ChartUISettings, m_Data, "Domain", "Duration", "Domain");
            emailChart.ChartTitle = "Meetings";
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.ORGANIZATION);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NUMBER_OF_MEETINGS);
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        /// <summary>
        /// The event arguments are not read; any chart update reloads the whole analysis.
        /// </summary>
        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainMeetingsAnalysis";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
