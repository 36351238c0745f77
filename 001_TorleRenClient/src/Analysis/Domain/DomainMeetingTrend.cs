/*
 * Draws a single trend line for one organization. GetData passes details.Domain along with the
 * date range to TorleRenLogic and stores the result in m_Data. Init wraps the whole table in one
 * unfiltered DataView keyed by Date and Duration, and the series uses the same localized text as
 * the chart title. The titles are set before Bind, and ChartUpdated reloads the analysis through
 * the base class.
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
    /// Trend chart of the meetings with the selected organization per day.
    /// </summary>
    public class DomainMeetingTrend : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TrendChart trendChart;

        public DomainMeetingTrend()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // details.Domain selects which organization is queried. As with the dates, a settings
            // object of another type leaves details null, and this line throws.
            m_Data = TorleRenLogic.Instance().MeetingTrendByDomain(details.StartDate, details.EndDate, details.Domain);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _trendChart = trendChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Trend;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            _ChartUISettings.ShowIgnoreUser = false;
            _ChartUISettings.ShowIgnoreMeeting = false;
            trendChart.Init(_ChartUISettings, "Date", "Duration");
            // Unlike the category trends, no RowFilter is applied here, so every row of m_Data
            // goes into this one series.
            trendChart.AddSeries(new DataView(m_Data), ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_TREND));
            trendChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_TREND);
            trendChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_X);
            trendChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_Y);
            trendChart.Bind();
            // The handler is added on each Init call, so repeated initialization stacks handlers.
            trendChart.ChartUpdated += new TrendChart.ChartUpdatedHandler(chart_ChartUpdated);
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
            this.trendChart = new TorleRen.Client.WPFClient.TrendChart();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainMeetingTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
