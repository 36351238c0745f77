/*
 * Shows a single-series trend of email counts for one domain within a date range. Unlike the
 * column analyses, it queries its data inside Init and does not override GetData, so m_Data is not
 * used here. The series is named "Emails Trend" and plotted from the "Date" and "Number" columns.
 */
using System.ComponentModel;
using System.Drawing;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Logic;
using TorleRen.Client.Settings;
using TorleRen.Client.WPFClient;
using TorleRen.Common;
using System.Windows;
using TorleRen.Data;
using System.Data;
using System.Windows.Controls;

namespace TorleRen.Client.Analysis.Domain
{
    public class DomainEmailsTrend : BaseAnalysis
    {

        #region Member Properties

        private System.ComponentModel.IContainer components;
        private TrendChart emailChart;
 
        #endregion

        #region Constructor and Initialization


        public DomainEmailsTrend()
            : base()
        {
            InitializeComponent();
           
        }



        #endregion


        #region Member Functions

        #region IResourceSettings Members

        public override void Init(AnalysisDetails settings)
        {

			// Assigned before base.Init so the trend chart becomes the host's child.
			_trendChart = emailChart;

			base.Init(settings);

			// Reads _ChartSettings, which base.Init has just stored, so this call must stay after
			// it.
			DataTable dt = TorleRenLogic.Instance().EmailTrendByDomain(_ChartSettings.StartDate,
				 _ChartSettings.EndDate,_ChartSettings.Domain);

			_ChartUISettings = new ChartUISettings();
			_ChartUISettings.UIType = ChartUIType.Trend;
			_ChartUISettings.AnalysisType = AnalysisType.Email;
			_ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;

			emailChart.ChartTitle = "Emails Trend";
			emailChart.AxisXTitle = "Date";
			emailChart.AxisYTitle = "Total Emails";
			// Takes the legend flag as it stands at this moment.
			emailChart.ShowLegend = _ShowLegend;

			// When the query returns null, the chart is neither initialised nor given a series,
			// yet Bind is still called.
			if (dt != null)
			{
				emailChart.Init(_ChartUISettings, "Date", "Number");
				DataView dv = new DataView(dt);
				emailChart.AddSeries(dv, "Emails Trend");

			}

			// Bind runs after the series is added.
			emailChart.Bind();

        }
        #endregion



        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.emailChart = new TorleRen.Client.WPFClient.TrendChart();
            this.SuspendLayout();
            // 
            // DomainEmailsTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainEmailsTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
