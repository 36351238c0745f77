/*
 * Draws a trend chart of meeting counts over time, with one series per category. Unlike the
 * column-chart analyses, it queries its data inside Init, using the start and end dates from
 * _ChartSettings after base.Init has run, and it loads the category list alongside. Each category
 * becomes a filtered view of the same trend table. The chart is bound once, after all series,
 * titles and axis titles are set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorleRen.Client.Logic;
using TorleRen.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Analysis
{
    public class MeetingImportanceTrend : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TorleRen.Client.WPFClient.TrendChart meetingsChart;

        public MeetingImportanceTrend()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }


        public override void Init(AnalysisDetails settings)
        {
            // Assigned before base.Init so that the base initialization sees this chart.
            _trendChart = meetingsChart;
            base.Init(settings);
            DataTable m_Data = TorleRenLogic.Instance().MeetingTrendByCategories(_ChartSettings.StartDate, _ChartSettings.EndDate);
            DataTable tbCategories = TorleRenLogic.Instance().GetCategories();
            _ChartUISettings = new TorleRen.Client.WPFClient.ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Trend;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;

            // Series colours follow priority; the chart reads the x value from the Date column and
            // the y value from Number.
            meetingsChart.ColoringModel = ChartColoringModel.ColorByPriority;
            meetingsChart.Init(_ChartUISettings, "Date", "Number");
            
            // With a null or empty category table, no series are added and the chart title stays
            // unset, but the axis titles and Bind still run.
            if (tbCategories != null && tbCategories.Rows.Count > 0)
            {
                
                foreach(DataRow row in tbCategories.Rows)
                {
                    DataView dataSeries = new DataView(m_Data);
                    // Single quotes are doubled for the RowFilter expression syntax, so a category
                    // named O'Neil gives the filter Name = 'O''Neil'. A DBNull name fails the
                    // String cast with InvalidCastException.
                    dataSeries.RowFilter = "Name = '" + ((String)row["Name"]).Replace("'", "''") + "'";
                    meetingsChart.AddSeries(dataSeries, (String)row["Name"]);
                }
                
                meetingsChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_TREND);
            }
            meetingsChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_X);
            meetingsChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETINGS_TREND_AXIS_Y);
            meetingsChart.Bind();
        }
        
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.meetingsChart = new TorleRen.Client.WPFClient.TrendChart();
            this.SuspendLayout();
            // 
            // MeetingImportanceTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeetingImportanceTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
