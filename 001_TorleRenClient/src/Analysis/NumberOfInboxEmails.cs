/*
 * Shows, as a trend line, how many e-mails the inbox held over the chart's date range. Init first
 * points the base analysis at this control's TrendChart and calls base.Init. It then loads one
 * data table for StartDate to EndDate and configures the chart. Finally it adds that table as a
 * single series and calls Bind.
 */
using System.Text;

using System.Data;

using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.WPFClient;
using TorleRen.Client.Logic;
using TorleRen.Client;

namespace TorleRen.Client.Analysis
{
    /// <summary>
    /// Implements the trend chart for 'How many email I have in my inbox' tile.
    /// </summary>
    public class NumberOfInboxEmails : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TrendChart emailChart;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NumberOfInboxEmails()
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
            // The dates are read from _ChartSettings only after base.Init(settings) has been
            // called.
            DataTable dt = TorleRenLogic.Instance().HowManyEmailsIHaveInMyInbox(_ChartSettings.StartDate, _ChartSettings.EndDate);
            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Trend;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            // Points on the x axis come from the "Date" column and values from the "Number"
            // column; this Init call comes before AddSeries, which supplies the rows.
            this.emailChart.Init(_ChartUISettings, "Date", "Number");
            this.emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_INBOX_TREND_AXIS_X);
            this.emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_INBOX_TREND_AXIS_Y);
            // The table is wrapped in a DataView before being added, and the legend text for this
            // one series is a fixed literal rather than a resource string.
            DataView dv = new DataView(dt);
            this.emailChart.AddSeries(dv, "Number of Emails");

            this.emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_HOW_MANY_EMAILS_I_HAVE_IN_MY_INBOX);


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
            // NumberOfInboxEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NumberOfInboxEmails";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
