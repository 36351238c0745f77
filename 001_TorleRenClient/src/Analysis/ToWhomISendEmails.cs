/*
 * Charts the recipients the user sends email to, as a column chart with a count per recipient.
 * GetData fills m_Data from the sent-email analysis for the settings' start and end dates. Init
 * then binds that table using its Name, Number and ID columns, so GetData must come first. The
 * chart is handed to the base class before base.Init, and the chart's update event leads to a
 * reload of the analysis through the base class.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorleRen.Client.Grids;
using TorleRen.Client.Logic;
using TorleRen.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Analysis
{
    public class ToWhomISendEmails : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private TorleRen.Client.WPFClient.ColumnAndPieChart emailChart;

        public ToWhomISendEmails()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public override void Init(AnalysisDetails settings)
        {
            // Assigned before base.Init so that the base initialization sees this chart.
            _columnAndPieChart = emailChart;
            base.Init(settings);

            // Email analysis shown as columns, with rules applied to the sender; ignoring a user
            // is offered, ignoring a meeting is not.
            _ChartUISettings = new TorleRen.Client.WPFClient.ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = true;
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_RECIPIENTS_AXIS_X);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_RECIPIENTS_AXIS_Y);
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "ID");
            emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_TO_WHOM_I_SEND_EMAILS);
            emailChart.ChartUpdated += new TorleRen.Client.WPFClient.ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        public override void GetData(object settings)
        {
            // Any domain in the settings is not used here; the query covers all sent email between
            // the two dates. A settings object that is not an AnalysisDetails makes the cast null,
            // and the read throws.
            m_Data = TorleRenLogic.Instance().SentEmailAnalysis(
                                                        (settings as AnalysisDetails).StartDate,                                                         
                                                        (settings as AnalysisDetails).EndDate
                                                        );
        }      
        
        
        
        #region Event Handlers

        /// <summary>
        /// Makes the same reload request as a chart update, here for a grid update event.
        /// </summary>
        void topEmailsRecipients_GridUpdated(object sender, GridUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

        void chart_ChartUpdated(object sender, ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }
        #endregion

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
            this.emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // 
            // ToWhomISendEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ToWhomISendEmails";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
