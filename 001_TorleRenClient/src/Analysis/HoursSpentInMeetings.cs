/*
 * Shows calendar hours as a column chart. GetData loads the date-range table into m_Data. Init
 * binds it with MeetingType as labels, Number as values, and an empty last argument. RuleApplyTo
 * is None and both ignore options are off, and chart updates call back into OnReloadAnalysis.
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
    /// Column and pie chart of the hours spent in one-on-one, large, standard, private and free meetings.
    /// </summary>
    public class HoursSpentInMeetings : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        public HoursSpentInMeetings()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // Only the date range is read from details. A settings object of another type makes
            // details null, and this line throws.
            m_Data = TorleRenLogic.Instance().HoursSpentInMeetings(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.None;
            _ChartUISettings.ShowIgnoreUser = false;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // m_Data is passed as it stands after base.Init, so the table loaded by GetData must
            // already be in place.
            emailChart.Init(_ChartUISettings, m_Data, "MeetingType", "Number", "");
            emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_HOURS_SPENT_IN_MEETINGS);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_HOURS_SPENT_AXIS_X);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_HOURS_SPENT_AXIS_Y);
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        /// <summary>
        /// The arguments are ignored; every ChartUpdated event reloads the full analysis.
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

        /// <summary>
        /// Sizes the control at 500 by 375, with scaling that follows the font.
        /// </summary>
        private void InitializeComponent()
        {
            this.emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HoursSpentInMeetings";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
