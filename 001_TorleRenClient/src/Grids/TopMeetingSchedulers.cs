/*
 * Lists the organizers who schedule most of the user's meetings. Init sets the calendar analysis
 * type with the sender as rule target, runs base.Init and passes _data to SetupGrid. GetData loads
 * at most _iNumberOfResults organizers for the date range, and HandleSpecificGridUI places the
 * columns before titling them.
 */
using System;
using TorleRen.Client.Logic;
using TorleRen.Common;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Grids
{
    /// <summary>
    /// The organizers who schedule most of the user's meetings, with a category picker per
    /// organizer; a category chosen makes a rule for the organizer's meetings.
    /// </summary>
    public class TopMeetingSchedulers : BaseGrid
    {
        public TopMeetingSchedulers()
        {
            this.Name = "TopMeetingSchedulers";
        }

        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            _analysisType = AnalysisType.Calendar;
            _ruleApplyTo = RuleApplyTo.Sender;

            base.Init(settings, automaticCategoryUpdate);

            SetupGrid(this._data);
        }

        /// <summary>
        /// At most NumberOfResults organizers, the busiest first.
        /// </summary>
        public override void GetData(object settings)
        {
            // settings is cast twice. If it is not an AnalysisDetails, the first cast gives null
            // and the call throws before TorleRenLogic is reached.
            this._data = TorleRenLogic.Instance().TopXMeetingsSchedulers(
                (settings as AnalysisDetails).StartDate,
                (settings as AnalysisDetails).EndDate,
                this._iNumberOfResults);
        }

        protected override void HandleSpecificGridUI()
        {
            if (this.dataGrid.Columns != null && this.dataGrid.Columns.Count > 0)
            {
                // The order is MeetingOrganizer 0, NumberOfMeetings 1, then the picker 2 when
                // present. UserID must exist even though it is hidden.
                this.dataGrid.Columns["MeetingOrganizer"].DisplayIndex = 0;
                this.dataGrid.Columns["NumberOfMeetings"].DisplayIndex = 1;
                if (this.dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    this.dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }
                this.dataGrid.Columns["UserID"].Visible = false;
                // Setting titles after placement changes nothing, since each step touches a
                // different column property.
                this.dataGrid.Columns["MeetingOrganizer"].HeaderText = UIUtils.ConvertDBColumnToAlias("MeetingOrganizer");
                this.dataGrid.Columns["NumberOfMeetings"].HeaderText = UIUtils.ConvertDBColumnToAlias("NumberOfMeetings");
            }
        }
    }
}
