using System;
using System.Text;
using System.ComponentModel;


using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Logic;

namespace TorleRen.Client.Grids
{
    public class TopRecurringMeetings : BaseGrid
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public TopRecurringMeetings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Defines the grid properties
        /// </summary>
        /// <param name="settings">The client settings</param>
        /// <param name="automaticCategoryUpdate">Is the category update automatically?</param>
        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            // Both are set before base.Init so they are already in place while the base grid
            // initialises.
            _analysisType = AnalysisType.Calendar;
            _ruleApplyTo = RuleApplyTo.Sender;

            base.Init(settings, automaticCategoryUpdate);

            // SetupGrid binds whatever _data holds at this point; GetData is what fills it.
            SetupGrid(this._data);
        }

        /// <summary>
        /// Get the grid data
        /// </summary>
        /// <param name="settings">the settings to be used, mainly the date</param>
        public override void GetData(object settings)
        {
            // Both dates come from the same AnalysisDetails; any other settings type makes the
            // cast null and throws here. The number of rows is capped at _iNumberOfResults.
            this._data = TorleRenLogic.Instance().TopXRecurringMeetings(
                (settings as AnalysisDetails).StartDate,
                (settings as AnalysisDetails).EndDate,
                this._iNumberOfResults);
        }

        /// <summary>
        /// Handles the UI of the DataGridView
        /// </summary>
        protected override void HandleSpecificGridUI()
        {

            // Before any data is bound the column collection is empty and there is nothing to
            // arrange.
            if (this.dataGrid.Columns != null && this.dataGrid.Columns.Count > 0)
            {
                // Name, Number and UserID must be columns of the data; looking up a missing name
                // returns null and the property access throws.
                this.dataGrid.Columns["Name"].DisplayIndex = 0;
                this.dataGrid.Columns["Number"].DisplayIndex = 1;
                // The category picker column is not always present, so it is checked before
                // reordering.
                if (this.dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    this.dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }

                // UserID stays in the bound data but is hidden from the user.
                this.dataGrid.Columns["UserID"].Visible = false;

                this.dataGrid.Columns["Name"].HeaderText = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_MEETING_ORGANIZER);
                this.dataGrid.Columns["Number"].HeaderText = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NUMBER_OF_MEETINGS);
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
