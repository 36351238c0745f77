/*
 * Shows, as a column chart, how many meetings each organizer held within one domain over a date
 * range. GetData queries the counts for the settings' start date, end date and domain into m_Data,
 * and Init then binds that table to the chart, so GetData has to run before Init. Init also hands
 * the chart to the base class through _columnAndPieChart before it calls base.Init. Whenever the
 * chart reports a change, the handler asks the base class to reload the analysis.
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
using TorleRen.Client.WPFClient;

namespace TorleRen.Client.Analysis.Domain
{
    public class DomainMeetingDistribution : BaseAnalysis
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent; Init configures it and binds it to m_Data.
        /// </summary>
        private TorleRen.Client.WPFClient.ColumnAndPieChart meetingChart;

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
            this.meetingChart = new TorleRen.Client.WPFClient.ColumnAndPieChart();
            this.SuspendLayout();
            // 
            // DomainMeetingDistribution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DomainMeetingDistribution";
            this.Size = new System.Drawing.Size(326, 262);
            this.ResumeLayout(false);
        }
        #endregion               
        public DomainMeetingDistribution()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public override void Init(AnalysisDetails settings)
        {
            // Assigned before base.Init so that the base initialization already works with this
            // chart instance.
            _columnAndPieChart = meetingChart;
            base.Init(settings);
            // Column chart over calendar data, with rules applied to the sender; the chart offers
            // ignoring a user but not ignoring a meeting.
            _ChartUISettings = new TorleRen.Client.WPFClient.ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = true;
            // m_Data must already be filled by GetData. The result must contain the columns
            // MeetingOrganizer, NumberOfMeetings and ID.
            meetingChart.Init(_ChartUISettings, m_Data, "MeetingOrganizer", "NumberOfMeetings", "ID");
            meetingChart.ChartTitle = "Meeting Organizer Distribution";
            meetingChart.ChartUpdated += new TorleRen.Client.WPFClient.ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
            meetingChart.ShowLegend = _ShowLegend;
            meetingChart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETING_DISTRIBUTION_AXIS_X);
            meetingChart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_MEETING_DISTRIBUTION_AXIS_Y);
        }

        public override void GetData(object settings)
        {
            // Each property read repeats the as cast; a settings object that is not an
            // AnalysisDetails yields null, and the read throws NullReferenceException.
            m_Data = TorleRenLogic.Instance().TopMeetingsForDomain(
                                                        (settings as AnalysisDetails).StartDate,                                                         
                                                        (settings as AnalysisDetails).EndDate,
                                                        (settings as AnalysisDetails).Domain
                                                        );
        }      
 
        #region Event Handlers

        /// <summary>
        /// Any change reported by the chart is forwarded to the base class as a reload request.
        /// </summary>
        void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }
        #endregion
    }
}
