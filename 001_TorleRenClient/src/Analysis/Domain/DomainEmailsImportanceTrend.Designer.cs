namespace TorleRen.Client.Analysis.Domain
{
    using System.Drawing;
    using System.Windows.Forms;

    using TorleRen.Client.WPFClient;
    using TorleRen.Utils;
    using static TorleRen.Utils.Enums;
    using TorleRen.Client.Logic;
    using System.Data;

    public class DomainEmailsImportanceTrend : BaseAnalysis
    {
        #region Fields (2)

        private System.ComponentModel.IContainer components = null;
        private TorleRen.Client.WPFClient.TrendChart emailChart;

        #endregion Fields

        #region Constructors

        public DomainEmailsImportanceTrend()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public override void Init(TorleRen.Common.AnalysisDetails settings)
        {
            _trendChart = emailChart;
            base.Init(settings);

            DataTable dt = TorleRenLogic.Instance().RecivedEmailTrendByDomainCategories(_ChartSettings.StartDate, _ChartSettings.EndDate);
            DataTable dtCat = TorleRenLogic.Instance().GetCategories();

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Trend;
            _ChartUISettings.AnalysisType = AnalysisType.Email;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Domain;
            this.emailChart.ColoringModel = ChartColoringModel.ColorByPriority;
            emailChart.Init(_ChartUISettings, "Date", "Number");

            if (dtCat != null && dtCat.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow dr in dtCat.Rows)
                {
                    DataView dv = new DataView(dt);
                    dv.RowFilter = "Name = '" + ((string)dr["Name"] ?? string.Empty).Replace("'", "''") + "'";
                    this.emailChart.AddSeries(dv, (string)dr["Name"]);
                }

                this.emailChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_RECIEVED_EMAIL_TREND_BY_CATEGORIES);
            }

            this.emailChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_RECEIVED_EMAILS_TREND_AXIS_X);
            this.emailChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_RECEIVED_EMAILS_TREND_AXIS_Y);

            this.emailChart.Bind();
        }

        //<summary>
        // Clean up any resources being used.
        //</summary>
        //<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //<summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //</summary>
        private void InitializeComponent()
        {
            this.emailChart = new TorleRen.Client.WPFClient.TrendChart();
            this.SuspendLayout();
            // 
            // DomainEmailsImportanceTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainEmailsImportanceTrend";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);

        }

        #endregion Methods
    }
}
