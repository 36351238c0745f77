/*
 * Draws a trend of e-mail reply times over the chart's date range, with one line for all mails and
 * one for important mails. Init hands this control's TrendChart to the base analysis and calls
 * base.Init. It then queries both tables for the same StartDate to EndDate range and adds a series
 * for each table that is not null. The title is set and Bind is called whether or not any table
 * came back.
 */
using System.Text;

using System.Data;


using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;

namespace TorleRen.Client.Analysis
{
    /// <summary>
    /// Implements how long it takes me to reply to e-mails, trend.
    /// </summary>
    public class ResponseTimeTrend : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TrendChart emailChart;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ResponseTimeTrend()
        {
            InitializeComponent();            
        }

        #endregion

        /// <summary>
        /// Defines the chart properties
        /// </summary>
        /// <param name="settings">The client settings</param>
        public override void Init(AnalysisDetails settings)
        {
            _trendChart = this.emailChart;
            base.Init(settings);

            DataTable dtEmailsDuration = TorleRenLogic.Instance().ImportantEmailResponseTimeTrend(_ChartSettings.StartDate, _ChartSettings.EndDate);
            DataTable dtOtherEmailsDuration = TorleRenLogic.Instance().EmailResponseTimeTrend(_ChartSettings.StartDate, _ChartSettings.EndDate);

            // When both tables are null, chart Init, the series and the axis titles are all
            // skipped, and only the title is set before Bind; if just one is null, the chart still
            // gets the other.
            if (dtOtherEmailsDuration != null || dtEmailsDuration != null)
            {
                _ChartUISettings = new ChartUISettings();
                _ChartUISettings.UIType = ChartUIType.Trend;
                _ChartUISettings.AnalysisType = AnalysisType.Email;
                _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;

                // Both series share the "Date" x column and the "Duration" y column, so both
                // tables are read through those column names.
                this.emailChart.Init(_ChartUISettings, "Date", "Duration");

                // The all-mails series is added before the important one, so with both present it
                // is the first series; with only the important table, that is the sole series.
                if (dtOtherEmailsDuration != null)
                {
                    DataView dvOtherTime = new DataView(dtOtherEmailsDuration);
                    this.emailChart.AddSeries(dvOtherTime, ResourceManager.GetString(ResourcesStrings.CHART_LEGEND_ALL_MAILS));
                }

                if (dtEmailsDuration != null)
                {
                    DataView dvImportantTime = new DataView(dtEmailsDuration);
                    this.emailChart.AddSeries(dvImportantTime, ResourceManager.GetString(ResourcesStrings.CHART_LEGEND_IMPORTANT_MAILS));
                }

                this.emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_RESPONSE_TIME_TREND_AXIS_X);
                this.emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_RESPONSE_TIME_TREND_AXIS_Y);
            }

            this.emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_RESPONSE_TIME_TREND);

            //Bind the data
            this.emailChart.Bind();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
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
            this.emailChart = new TrendChart();
            this.SuspendLayout();
            // 
            // ResponseTimeTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ResponseTimeTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
