/*
 * Shows, as a column chart by sender, the rows that
 * TorleRenLogic.WhoSendsMeEmailsWithMoreThanXRecipients returns for a date range. GetData runs
 * that query for the start and end dates of an AnalysisDetails and stores the result in m_Data.
 * Init then gives the designer-made chart to the base class, configures it for sender rules on
 * e-mail with the ignore-user option and without the ignore-meeting option, binds it to m_Data and
 * sets localized titles. Any ChartUpdated event from the chart, whatever its arguments, leads to
 * OnReloadAnalysis.
 */
using System;
using System.Data;
using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Analysis
{
    /// <summary>
    /// Column and pie chart of the senders of e-mails with many recipients.
    /// </summary>
    public class WhoSendsMeEmailsWithLotsOfParticipants : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        public WhoSendsMeEmailsWithLotsOfParticipants()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            // A settings object that is not an AnalysisDetails leaves details null, and reading
            // StartDate then throws NullReferenceException.
            AnalysisDetails details = settings as AnalysisDetails;
            m_Data = TorleRenLogic.Instance().WhoSendsMeEmailsWithMoreThanXRecipients(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreUser = true;
            _ChartUISettings.ShowIgnoreMeeting = false;
            // Init binds m_Data as GetData last stored it, so GetData has to run first; the third
            // column name here is UserID, not ID.
            emailChart.Init(_ChartUISettings, m_Data, "FullName", "Number", "UserID");
            emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_WHO_SENDS_ME_EMAILS_LOT_OF_PARTICIPANTS);
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_WHO_SEND_LOT_OF_RECIPIENTS_AXIS_X);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_WHO_SEND_LOT_OF_RECIPIENTS_AXIS_Y);
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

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
            this.Name = "WhoSendsMeEmailsWithLotsOfParticipants";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
