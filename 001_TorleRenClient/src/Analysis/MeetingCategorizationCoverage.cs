/*
 * Shows meeting category coverage for a date range as a column chart, in the same way as the email
 * coverage analysis. InitializeComponent creates the chart. Init registers that chart with the
 * base analysis and loads meeting coverage data for the settings' start and end dates. It then
 * applies fixed column-chart UI settings and sets a localized title. Init calls chart members
 * directly, so the constructor must have run first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using TorleRen.Client.WPFClient;
using TorleRen.Client.Logic;
using TorleRen.Utils;
using TorleRen.Common;


namespace TorleRen.Client.Analysis
{
    public class MeetingCategorizationCoverage : BaseAnalysis
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This creates the chart field that Init later uses without any null check.
        /// </summary>
        private void InitializeComponent()
        {
            this.chart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // MeetingCategorizationCoverage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeetingCategorizationCoverage";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);

        }
        ColumnAndPieChart chart;
        public MeetingCategorizationCoverage()
        {
            InitializeComponent();
        }
        public override void Init(AnalysisDetails settings)
        {
            // This is set before base.Init so the base class sees this chart during
            // initialization.
            _columnAndPieChart = chart;
           
            base.Init(settings);
            m_Data = TorleRenLogic.Instance().LoadMeetingsCategoryCoverage(settings.StartDate, settings.EndDate);            
            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = Enums.ChartUIType.Column;
            _ChartUISettings.AnalysisType = Enums.AnalysisType.Email;            
            _ChartUISettings.RuleApplyTo = Enums.RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = false;
            chart.Init(_ChartUISettings, m_Data, "Category", "Number", "");
            chart.ChartTitle = ResourceManager.GetString(Enums.ResourcesStrings.CHART_TITLE_MEETING_CATEGORY_COVERAGE);
        }


    }
}
