/*
 * Shows email category coverage for a date range as a column chart. The constructor creates the
 * chart control. Init then hands that chart to the base analysis and loads coverage data for the
 * settings' start and end dates. It finishes by configuring the chart with fixed UI settings and a
 * localized title. Init calls into the chart created by the constructor, so it can only run after
 * construction.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TorleRen.Client.WPFClient;
using TorleRen.Client.Logic;
using TorleRen.Utils;
using TorleRen.Common;

namespace TorleRen.Client.Analysis
{
    public class EmailsCategorizationCoverage : BaseAnalysis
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

        private void InitializeComponent()
        {
            this.chart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // EmailsCategorizationCoverage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmailsCategorizationCoverage";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);

        }
        TorleRen.Client.WPFClient.ColumnAndPieChart chart;
        public EmailsCategorizationCoverage()
        {
            InitializeComponent();
        }
        public override void Init(AnalysisDetails settings)
        {
            // This is assigned before base.Init so the base class already holds this chart when it
            // runs.
            _columnAndPieChart = chart;
            base.Init(settings);
             m_Data = TorleRenLogic.Instance().LoadEmailCategoryCoverage(settings.StartDate, settings.EndDate);            
            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = Enums.ChartUIType.Column;
            _ChartUISettings.AnalysisType = Enums.AnalysisType.Email;            
            _ChartUISettings.RuleApplyTo = Enums.RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = false;
            // The loaded rows go to the chart with Category and Number as the field names. The
            // column layout hides the ignore-meeting and ignore-user options.
            chart.Init(_ChartUISettings, m_Data, "Category", "Number", "");
            chart.ChartTitle = ResourceManager.GetString(Enums.ResourcesStrings.CHART_TITLE_EMAIL_CATEGORY_COVERAGE);
        }
 
    }
}
