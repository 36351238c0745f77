/*
 * Shows a column chart of the top email senders for one domain within a date range. GetData asks
 * TorleRenLogic for the table and stores it in m_Data; Init then registers the chart with the base
 * class, builds the UI settings and binds m_Data by column name. Chart updates are passed on as
 * the base ReloadAnalysis event.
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
using System.Drawing.Drawing2D;

namespace TorleRen.Client.Analysis.Domain
{
    public class DomainEmailDistribution : BaseAnalysis 
    {

        #region Member Properties

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent but not added to Controls there; base Init places it in
        /// the element host.
        /// </summary>
        private ColumnAndPieChart emailChart;
  
        #endregion

        #region Constructor and Initialization


        public DomainEmailDistribution()
            : base()
        {
            InitializeComponent();
        }



        #endregion


        #region Member Functions

        #region IResourceSettings Members

        public override void Init(AnalysisDetails settings)
        {
            // Set before base.Init so the base class hosts this chart.
            _columnAndPieChart = emailChart;

            base.Init(settings);

            // A new settings object is built on every Init; GetChartUISettings hands back this
            // one.
            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
			_ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = true;


            // Binds the table filled earlier by GetData, with "Name" as the label column, "Number"
            // as the value column and "UserID" as the third column.
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "UserID");
            emailChart.ChartTitle = "Email Sender Distribution";
            // A handler is added each time Init runs, so a second Init on the same instance would
            // raise ReloadAnalysis twice per update.
            emailChart.ChartUpdated += new ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
            emailChart.ShowLegend = _ShowLegend;
            emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_SENDERS_AXIS_X);
            emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_SENDERS_AXIS_Y);
            

        }

        public override void GetData(object settings)
        {
            // Each cast uses as, so settings of any other type become null and the property read
            // throws.
            m_Data = TorleRenLogic.Instance().TopEmailsForDomain( (settings as AnalysisDetails).StartDate,
                 (settings as AnalysisDetails).EndDate,(settings as AnalysisDetails).Domain);
        }

        #endregion

        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            // Forwards the chart's own update to listeners of the base ReloadAnalysis event.
            OnReloadAnalysis();
        }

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
            // DomainEmailDistribution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainEmailDistribution";
            this.Size = new System.Drawing.Size(590, 371);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
