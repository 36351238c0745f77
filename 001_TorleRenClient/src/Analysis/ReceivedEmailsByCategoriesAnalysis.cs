/*
 * Shows how received emails spread over categories as a column chart colored by priority. Init
 * registers the chart with the base analysis and lets the base initialize. It then picks a data
 * source by analysis mode: in Analytics mode it asks the client logic for the category
 * distribution. Otherwise it asks the Outlook add-in's rules manager for all email items in the
 * date range. Both paths take the range from _ChartSettings, which Init reads only after base.Init
 * has run. The chart then gets fixed UI settings, a localized title and axis titles.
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
    public class ReceivedEmailsByCategoriesAnalysis : BaseAnalysis
    {
        private TorleRen.Client.WPFClient.ColumnAndPieChart emailChart;

        public ReceivedEmailsByCategoriesAnalysis()
        {
            InitializeComponent();
           
        }

        public override void  Init(AnalysisDetails settings)
        {
            _columnAndPieChart = emailChart;            
	        base.Init(settings);
            // Any mode other than Analytics falls through to the rules-manager branch.
            if (settings.AnalysisMode == Enums.AnalysisModes.Analytics)
            {
                m_Data = TorleRenLogic.Instance().CategoriesDistributionOfEmailIReceive(_ChartSettings.StartDate,
                                                                                        _ChartSettings.EndDate);
            }
            else
            {
                m_Data = TorleRen.Outlook.Logic.AddInManager.Instance.RulesManagerProp.GetAllItemsPerAnalysisType(Utils.Enums.AnalysisType.Email,
                                                                                                         _ChartSettings.StartDate,
                                                                                                         _ChartSettings.EndDate);
            }
            _ChartUISettings = new ChartUISettings(); 
            _ChartUISettings.UIType = Enums.ChartUIType.Column; 
            _ChartUISettings.AnalysisType = Enums.AnalysisType.Email; 
            _ChartUISettings.RuleApplyTo = Enums.RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = false; 

            // Coloring is set before emailChart.Init, so it is already in place when Init receives
            // the data. Here the rows are labelled by their Name field rather than by Category.
            emailChart.ColoringModel = Enums.ChartColoringModel.ColorByPriority;
            emailChart.Init(_ChartUISettings, m_Data, "Name", "Number", "");
            emailChart.ChartTitle = ResourceManager.GetString(Enums.ResourcesStrings.CHART_TITLE_RECEIVE_EMAILS_ANALYSIS);
            emailChart.AxisXTitle = ResourceManager.GetString(Enums.ResourcesStrings.COLUMN_TITLE_CATEGORY);
            emailChart.AxisYTitle = ResourceManager.GetString(Enums.ResourcesStrings.CHART_SENDERS_AXIS_Y);
           
        }
  

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and only when they exist. The
            // base class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.emailChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // ReceivedEmailsByCategoriesAnalysis
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReceivedEmailsByCategoriesAnalysis";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
