/*
 * Lists the meetings with one chosen organization that took the most time. Init sets the calendar
 * analysis type with the meeting subject as rule target, runs base.Init and gives _data to
 * SetupGrid. GetData fills _data for the settings' dates and Domain, at most _iNumberOfResults
 * rows, and HandleSpecificGridUI arranges the columns.
 */
using System;
using TorleRen.Client.Logic;
using TorleRen.Common;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Grids.Domain
{
    /// <summary>
    /// The meetings with the selected organization that took most hours, with a category picker per meeting subject.
    /// </summary>
    public class TopMeetingsForDomain : BaseGrid
    {
        public TopMeetingsForDomain()
        {
            this.Name = "TopMeetingsForDomain";
        }

        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            _analysisType = AnalysisType.Calendar;
            _ruleApplyTo = RuleApplyTo.Subject;

            base.Init(settings, automaticCategoryUpdate);

            SetupGrid(this._data);
        }

        /// <summary>
        /// At most NumberOfResults rows, the largest first.
        /// </summary>
        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // The organization comes from details.Domain. A settings object that is not an
            // AnalysisDetails makes details null and throws here.
            this._data = TorleRenLogic.Instance().TopXMeetingsForDomain(details.StartDate, details.EndDate, details.Domain, this._iNumberOfResults);
        }

        protected override void HandleSpecificGridUI()
        {
            // Columns are found by name, so Subject, MeetingOrganizer, Duration and UserID must
            // all be in the data, while the picker is optional.
            if (this.dataGrid.Columns != null && this.dataGrid.Columns.Count > 0)
            {
                this.dataGrid.Columns["Subject"].DisplayIndex = 0;
                this.dataGrid.Columns["Subject"].HeaderText = UIUtils.ConvertDBColumnToAlias("Subject");
                this.dataGrid.Columns["MeetingOrganizer"].DisplayIndex = 1;
                this.dataGrid.Columns["MeetingOrganizer"].HeaderText = UIUtils.ConvertDBColumnToAlias("MeetingOrganizer");
                this.dataGrid.Columns["Duration"].DisplayIndex = 2;
                this.dataGrid.Columns["Duration"].HeaderText = UIUtils.ConvertDBColumnToAlias("Duration");
                if (this.dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    this.dataGrid.Columns["colCategoryPicker"].DisplayIndex = 3;
                }
                // UserID stays in the data but is hidden from the user.
                this.dataGrid.Columns["UserID"].Visible = false;
            }
        }
    }
}
