/*
 * Shows meetings per category as a column chart. GetData loads the date-range table into m_Data.
 * Init binds it by Name and Number, with priority coloring and Sender as the rule scope. The setup
 * mirrors DomainMeetingImportance, but it draws columns instead of a pie, calls a different logic
 * method, and takes its Y-axis title from the meetings-trend resource. ChartUpdated reloads
 * through the base class.
 */
using System;
using System.Data;
using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Analysis
{
    /// <summary>
    /// Chart of the meetings per priority category over the chosen date range.
    /// </summary>
    public class MeetingsByCategoriesAnalysis : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        public MeetingsByCategoriesAnalysis()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // The as-cast returns null for any other settings type, which makes the StartDate read
            // throw.
            m_Data = TorleRenLogic.Instance().CategoriesDistributionOfMeetingsIHave(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreUser = false;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // This is set before emailChart.Init, so the priority coloring is in place when the
            // chart receives m_Data.
            emailChart.ColoringModel = ChartColoringModel.ColorByPriority;
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "");
            emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_DISTRIBUTION);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_Y);
            // Each Init call adds another handler to ChartUpdated, so repeated initialization
            // stacks reloads.
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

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
            this.Name = "MeetingsByCategoriesAnalysis";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
