/*
 * A Windows Forms control that shows email data for a date range as a column chart, titled with
 * the configured many-participants threshold. GetData loads the rows into m_Data through the
 * shared logic instance. Init then builds the chart settings and binds the chart to that data.
 * Whenever the chart reports an update, the control asks for the analysis to reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;
using TorleRen.Common;
using static TorleRen.Utils.Enums;
using TorleRen.Utils;

namespace TorleRen.Client.Analysis
{
    public class ToWhoISendEmailsWithLotsOfParticipants : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TorleRen.Client.WPFClient.ColumnAndPieChart emailChart;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        private void InitializeComponent()
        {
            emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // 
            // ToWhoISendEmailsWithLotsOfParticipants
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ToWhoISendEmailsWithLotsOfParticipants";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);

        }
        #endregion
        public ToWhoISendEmailsWithLotsOfParticipants()
        {
            InitializeComponent();            
        }

        #region Public Methods
        /// <summary>
        /// InitChart
        /// </summary>
        /// <param name="settings"></param>
        public override void Init(AnalysisDetails settings)
        {
            // Assigned before base.Init runs, so the base-class chart field already refers to this
            // control's chart during that call.
            _columnAndPieChart = emailChart;
            base.Init(settings);
            _ChartUISettings = new ChartUISettings();
            // Setup the UI type
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            // Rules apply to any participant of an email, and the chart UI hides the
            // ignore-meeting option while offering the ignore-user one.
            _ChartUISettings.RuleApplyTo = RuleApplyTo.AnyParticipant;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = true;

            // The chart is bound to the Name, Number and UserID columns, so the data must carry
            // columns with these names.
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "UserID");
            // The localized title is a format string whose placeholder receives the
            // many-participants threshold as text, so a threshold of 10 appears as "10" in the
            // title.
            emailChart.ChartTitle = String.Format(ResourceManager.GetString(ResourcesStrings.CHART_TITLE_SEND_EMAILS_ANALYSIS_LOT_OF_PARTICIPANTS), GlobalSettings.AnalysisOptions.ManyEmailParticipants.ToString());
            // Each chart update calls chart_ChartUpdated, which only triggers OnReloadAnalysis.
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.ORGANIZATION);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_EMAIL_TREND_AXIS_Y); 
        }

        /// <summary>
        /// GetData
        /// </summary>
        /// <param name="settings"></param>
        public override void GetData(object settings)
        {
            // Both dates come from the same AnalysisDetails, and if settings is another type the
            // as-cast yields null and reading StartDate throws.
            m_Data = TorleRenLogic.Instance().ToWhomISendEmailsWithMoreThanXRecipients((settings as AnalysisDetails).StartDate, (settings as AnalysisDetails).EndDate);
        }
        #endregion

        #region Private Methods
        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }
        #endregion        
    }
}
