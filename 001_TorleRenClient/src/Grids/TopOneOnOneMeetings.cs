/*
 * Lists the people the user meets one-on-one most, with the time spent. Init sets the calendar
 * analysis type and the sender rule target, runs base.Init and gives _data to SetupGrid. GetData
 * fills _data with at most _iNumberOfResults rows for the date range, and HandleSpecificGridUI
 * arranges the columns.
 */
using System;
using TorleRen.Client.Logic;
using TorleRen.Common;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Grids
{
    /// <summary>
    /// The people the user meets one-on-one most, with the hours spent, and a category picker per person.
    /// </summary>
    public class TopOneOnOneMeetings : BaseGrid
    {
        public TopOneOnOneMeetings()
        {
            this.Name = "TopOneOnOneMeetings";
        }

        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            _analysisType = AnalysisType.Calendar;
            _ruleApplyTo = RuleApplyTo.Sender;

            base.Init(settings, automaticCategoryUpdate);

            SetupGrid(this._data);
        }

        /// <summary>
        /// At most NumberOfResults rows, the largest first.
        /// </summary>
        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            // details is null, and this line throws, when settings is not an AnalysisDetails.
            this._data = TorleRenLogic.Instance().TopXOneOnOneMeetings(details.StartDate, details.EndDate, this._iNumberOfResults);
        }

        protected override void HandleSpecificGridUI()
        {
            if (this.dataGrid.Columns != null && this.dataGrid.Columns.Count > 0)
            {
                this.dataGrid.Columns["Name"].DisplayIndex = 0;
                this.dataGrid.Columns["Name"].HeaderText = UIUtils.ConvertDBColumnToAlias("Name");
                // Unlike the e-mail lists, Duration comes before Number here: Name 0, Duration 1,
                // Number 2, picker 3.
                this.dataGrid.Columns["Duration"].DisplayIndex = 1;
                this.dataGrid.Columns["Duration"].HeaderText = UIUtils.ConvertDBColumnToAlias("Duration");
                this.dataGrid.Columns["Number"].DisplayIndex = 2;
                this.dataGrid.Columns["Number"].HeaderText = UIUtils.ConvertDBColumnToAlias("Number");
                // The picker is the only column that may be missing; a missing Name, Duration,
                // Number or UserID throws.
                if (this.dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    this.dataGrid.Columns["colCategoryPicker"].DisplayIndex = 3;
                }
                this.dataGrid.Columns["UserID"].Visible = false;
            }
        }
    }
}
