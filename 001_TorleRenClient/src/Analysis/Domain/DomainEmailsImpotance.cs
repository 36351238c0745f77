/*
 * Shows, as a pie chart, how received e-mail is split across categories per domain for the chart's
 * date range. After construction, Init hands the chart control to the base analysis and calls
 * base.Init. It then fetches the data table for the StartDate to EndDate range and configures and
 * fills the chart. Dispose releases the component container only when disposing is true and the
 * container is non-null.
 */
using System.Text;

using System.Data;

using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.WPFClient;
using TorleRen.Client.Logic;

namespace TorleRen.Client.Analysis.Domain
{
    /// <summary>
    /// Implements the Pie chart for 'mails from which domains are important for me ' tile 
    /// </summary>
    public class DomainEmailsImpotance : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private ColumnAndPieChart emailChart;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DomainEmailsImpotance()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Defines the chart properties
        /// </summary>
        /// <param name="settings">The client settings</param>
        public override void Init(AnalysisDetails settings)
        {
            // The base field is set to this control's chart before base.Init runs, so both refer
            // to the same ColumnAndPieChart instance.
            this._columnAndPieChart = this.emailChart;
            
            base.Init(settings);
            
            //get the data
            m_Data = TorleRenLogic.Instance().CategoriesDistributionOfEmailIReceivePerDomain(_ChartSettings.StartDate, _ChartSettings.EndDate);

            // A fresh ChartUISettings is built on each Init call, with pie slices tied to domain
            // rules and the meeting and user ignore options hidden.
            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Pie;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = false;
            this.emailChart.ColoringModel = ChartColoringModel.ColorByPriority;            
            // Slice labels come from the "Name" column and values from the "Number" column of
            // m_Data, with an empty string for the third field argument; the coloring model is set
            // just before this call.
            this.emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "");
            this.emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_RECEIVE_EMAILS_ANALYSIS);
            this.emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY);
            this.emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_SENDERS_AXIS_Y);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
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
            this.emailChart = new ColumnAndPieChart();
            this.SuspendLayout();
            // 
            // DomainEmailsImpotance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainEmailsImpotance";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
