/*
 * Shows a column chart of sent emails grouped by domain within a date range. GetData loads the
 * table into m_Data using only the start and end dates, and Init binds it, with "Domain" serving
 * as both the label and the third column. Chart updates are re-raised through the base
 * ReloadAnalysis event.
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

namespace TorleRen.Client.Analysis.Domain
{
    public class DomainSentEmails : BaseAnalysis 
    {

        #region Member Properties

        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;
  
        #endregion

        #region Constructor and Initialization


        public DomainSentEmails()
            : base()
        {
            InitializeComponent();
        }



        #endregion


        #region Member Functions

        #region IResourceSettings Members

        public override void Init(AnalysisDetails settings)
        {
            // Must be set before base.Init so the base class hosts this chart.
            _columnAndPieChart = emailChart;

            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
			_ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // Also turns the ignore-user option on for this chart's UI settings.
            _ChartUISettings.ShowIgnoreUser = true;


            // m_Data must already hold the GetData result; "Domain" is passed both as the label
            // column and as the third column.
            emailChart.Init(_ChartUISettings, m_Data, "Domain", "Number", "Domain");
            emailChart.ChartTitle = "Sent Emails";
            // Added on each Init call, like the other column analyses.
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.ORGANIZATION);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_SENT_EMAILS_DISTRIBUTION_AXIS_Y);
            

        }

        public override void GetData(object settings)
        {
            // Only StartDate and EndDate are read; the Domain on the settings is not passed to
            // this query.
            m_Data = TorleRenLogic.Instance().SentEmailAnalysisByDomain((settings as AnalysisDetails).StartDate,
                  (settings as  AnalysisDetails).EndDate);
        }
        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            // Passes the chart update on as the base ReloadAnalysis event.
            OnReloadAnalysis();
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
            this.emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // 
            // DomainSentEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainSentEmails";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
