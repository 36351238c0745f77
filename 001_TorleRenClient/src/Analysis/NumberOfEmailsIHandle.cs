/*
 * Shows a trend chart with two series, emails sent and emails received, over the same date range.
 * Init registers the chart with the base class, runs both queries against the dates stored by
 * base.Init, and adds the sent series before the received one. Both series use the "Date" and
 * "Number" columns, and the title and axis text come from resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Logic;
using TorleRen.Client.Settings;
using TorleRen.Client.WPFClient;
using TorleRen.Common;
using TorleRen.Client.Analysis;

namespace TorleRen.Client.Analysis
{
    public class NumberOfEmailsIHandle : BaseAnalysis 
    {

        #region Member Properties

        private System.ComponentModel.IContainer components;
        private TrendChart trendChart1;
  
        #endregion

        #region Constructor and Initialization


        public NumberOfEmailsIHandle()
            : base()
        {
            InitializeComponent();
        }



        #endregion


        #region Member Functions

        #region IResourceSettings Members

        public override void Init(AnalysisDetails settings)
        {

            // Assigned before base.Init so this chart is hosted.
            _trendChart = trendChart1;

            base.Init(settings);

            // Both queries read the dates stored by base.Init just above, so they must follow it.
            DataTable dtSent = TorleRenLogic.Instance().HowManyEmailISend(_ChartSettings.StartDate,
                 _ChartSettings.EndDate);

            DataTable dtReceived = TorleRenLogic.Instance().HowManyEmailIReceived(_ChartSettings.StartDate,
                 _ChartSettings.EndDate);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Trend;
			_ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;

            // Column names are set before any series is added.
            trendChart1.Init(_ChartUISettings, "Date", "Number");
            trendChart1.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_EMAIL_TREND_AXIS_X);
            trendChart1.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_EMAIL_TREND_AXIS_Y);
            

            DataView dv = new DataView(dtSent);
            // Sent is added first and received second, which fixes the series order on the chart.
            trendChart1.AddSeries(dv, "Sent Emails");

            DataView dv2 = new DataView(dtReceived);
            trendChart1.AddSeries(dv2, "Received Emails");

            trendChart1.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_HOW_MANY_EMAILS_SEND_RECIEVE);

            // Bind runs after both series are added.
            trendChart1.Bind();

        }
 
        #endregion



        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components before base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.trendChart1 = new TorleRen.Client.WPFClient.TrendChart();
            this.SuspendLayout();
            // 
            // NumberOfEmailsIHandle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "NumberOfEmailsIHandle";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
