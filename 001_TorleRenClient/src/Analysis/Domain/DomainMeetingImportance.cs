/*
 * Shows a calendar analysis as a pie chart. GetData fetches the table for the chosen date range
 * from the TorleRenLogic singleton and stores it in the shared m_Data field. Init then hands that
 * table to the chart, which reads labels from the Name column and values from the Number column.
 * When the chart raises ChartUpdated, the handler asks the base class to reload, which runs the
 * same data and chart setup again.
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
    /// Pie chart of meetings per domain priority category.
    /// </summary>
    public class DomainMeetingImportance : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        public DomainMeetingImportance()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // If settings is not an AnalysisDetails, the as-cast yields null and reading StartDate
            // throws NullReferenceException.
            m_Data = TorleRenLogic.Instance().CategoriesByDomainDistributionOfMeetingsIHave(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Pie;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            _ChartUISettings.ShowIgnoreUser = false;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // The coloring model is set before emailChart.Init, so it is already in place when the
            // chart receives m_Data.
            emailChart.ColoringModel = ChartColoringModel.ColorByPriority;
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "");
            emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_MEETINGS_DISTRIBUTION);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NUMBER_OF_MEETINGS);
            // This subscription comes last, after the chart is fully configured. Each Init call
            // adds one more handler, so repeating Init makes a single update trigger several
            // reloads.
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

        /// <summary>
        /// The designer container is released only on explicit disposal, and the base class is then
        /// always disposed.
        /// </summary>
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
            this.Name = "DomainMeetingImportance";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
