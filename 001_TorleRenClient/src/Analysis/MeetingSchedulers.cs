/*
 * Builds the "who schedules my meetings" view: a column chart that counts meetings per organizer
 * between two dates. GetData stores the rows from the logic singleton in m_Data. Init sets up the
 * chart with whatever m_Data holds at that moment. The chart's ChartUpdated event then asks the
 * base class to reload the analysis.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;

using TorleRen.Client.WPFClient;
using TorleRen.Client.Grids;
using TorleRen.Client.Logic;
using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Analysis
{
    public partial class MeetingSchedulers : BaseAnalysis
    {
        public MeetingSchedulers()
        {
            InitializeComponent();
            // The chart field is created inside InitializeComponent, so the hosting assignment
            // must come after that call.
            elementHost1.Child = chart;
        }

        public override void Init(AnalysisDetails settings)
        {    
            // Assigned before base.Init is called, so the shared chart field is already set during
            // that call.
            _columnAndPieChart = chart;
            base.Init(settings);

            chart.ChartTitle = ResourceManager.GetString(ResourcesStrings.CHART_TITLE_WHO_SCHEDULES);

            _ChartUISettings = new WPFClient.ChartUISettings();
            _ChartUISettings.UIType = ChartUIType.Column;
            _ChartUISettings.AnalysisType = AnalysisType.Calendar;
            _ChartUISettings.RuleApplyTo = RuleApplyTo.Sender;
            _ChartUISettings.ShowIgnoreMeeting = false;
            _ChartUISettings.ShowIgnoreUser = true;
            chart.ChartUpdated += new WPFClient.ColumnAndPieChart.ChartUpdatedHandler(chart_ChartUpdated);
            // These column names must match the table returned by WhoSchedulesMyMeetings;
            // "MeetingOrganizer" and "NumberOfMeetings" are also keys in
            // UIUtils.ConvertDBColumnToAlias.
            chart.Init(_ChartUISettings, m_Data, "MeetingOrganizer", "NumberOfMeetings", "ID");
            chart.AxisXTitle = ResourceManager.GetString(ResourcesStrings.CHART_SCHEDULES_AXIS_X);
            chart.AxisYTitle = ResourceManager.GetString(ResourcesStrings.CHART_SCHEDULES_AXIS_Y);
        }

        public override void GetData(object settings)
        {
            // A null settings object, or one that is not AnalysisDetails, makes the cast yield
            // null and throws on the property access.
            m_Data = TorleRenLogic.Instance().WhoSchedulesMyMeetings((settings as AnalysisDetails).StartDate, (settings as AnalysisDetails).EndDate);
        }

        #region Event handlers
        private void topMeetingSchedulers_GridUpdated(object sender, GridUpdatedArgs cu)
        {
            OnReloadAnalysis();
        }

        private void chart_ChartUpdated(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu)
        {
            // Any change made through the chart reloads the whole analysis.
            OnReloadAnalysis();
        }
        #endregion		

    }
}
