/*
 * Shows a calendar stacked bar chart. GetData loads the date-range table into m_Data. Init binds
 * it with Subject and UserID as field names and both boolean options set to false. ShowIgnoreUser
 * and ShowIgnoreMeeting are both on, the rule scope is Sender, and chart updates reload the
 * analysis through OnReloadAnalysis.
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
    /// Stacked bar chart of the hours of each one-on-one meeting, per person I meet.
    /// </summary>
    public class OneOnOneMeetings : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        private StackedBarChart meetingsChart;

        public OneOnOneMeetings()
        {
            InitializeComponent();
        }

        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // A settings object of another type yields null from the as-cast, so the date reads
            // throw NullReferenceException.
            m_Data = TorleRenLogic.Instance().OneOnOneMeetings(details.StartDate, details.EndDate);
        }

        public override void Init(AnalysisDetails settings)
        {
            // The chart is assigned before base.Init so the base class hosts this instance.
            _stackedBarChart = meetingsChart;
            base.Init(settings);

            _ChartUISettings = new ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.StackedBar;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreUser = true;
            _ChartUISettings.ShowIgnoreMeeting = true;
            // This call differs from the RecurringMeetings call only in its first boolean, which
            // is false here. m_Data must be loaded by this point.
            meetingsChart.Init(_ChartUISettings, m_Data, false, false, "Subject", "UserID");
            meetingsChart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_WHO_AM_I_MEETING_1_ON_1);
            meetingsChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_ONE_ON_ONE_AXIS_X);
            meetingsChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_DURATION);
            meetingsChart.ChartUpdated += new StackedBarChart.ChartUpdatedHandler(chart_ChartUpdated);
        }

        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, and the base is then
        /// always called.
        /// </summary>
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
            this.meetingsChart = new TorleRen.Client.WPFClient.StackedBarChart();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OneOnOneMeetings";
            this.Size = new System.Drawing.Size(500, 375);
            this.ResumeLayout(false);
        }
    }
}
