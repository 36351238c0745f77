/*
 * Draws a calendar trend with one line per category. GetData loads the date-range table into
 * m_Data. Init reads the category list from TorleRenLogic, wraps m_Data in a separate filtered
 * DataView for each category, and adds each view as a series keyed by Date and Number. Bind runs
 * only after all series and titles are set, and ChartUpdated then drives reloads through
 * OnReloadAnalysis.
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
    /// Trend chart of meetings over time, with one series per domain priority category.
    /// </summary>
    public class DomainMeetingImportanceTrend : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TrendChart trendChart;

        public DomainMeetingImportanceTrend()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // A settings object of any other type makes details null, so the StartDate read throws
            // before the query runs.
            m_Data = TorleRenLogic.Instance().MeetingTrendByDomainCategories(details.StartDate, details.EndDate);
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
            trendChart.ColoringModel = ChartColoringModel.ColorByPriority;
            trendChart.Init(_ChartUISettings, "Date", "Number");
            DataTable tbCategories = TorleRenLogic.Instance().GetCategories();
            // A null or empty category table adds no series, so the chart is bound with no lines.
            if (tbCategories != null && tbCategories.Rows.Count > 0)
            {
                foreach (DataRow row in tbCategories.Rows)
                {
                    // Every view shares the same m_Data but keeps its own filter, so the series
                    // stay separate without copying rows.
                    DataView dataSeries = new DataView(m_Data);
                    // Single quotes are doubled to fit the DataView filter syntax; for example, a
                    // category named Client's becomes the filter Name = 'Client''s'. A DBNull name
                    // fails the string cast with InvalidCastException.
                    dataSeries.RowFilter = "Name = '" + ((String)row["Name"]).Replace("'", "''") + "'";
                    trendChart.AddSeries(dataSeries, (String)row["Name"]);
                }
            }
            trendChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_TREND);
            trendChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_X);
            trendChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_Y);
            // Bind is called after every AddSeries call and all three titles, so the chart is
            // bound with its full setup.
            trendChart.Bind();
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
            this.Name = "DomainMeetingImportanceTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
