/*
 * Lists the largest meetings in a date range, up to the grid's result limit, with a category
 * picker whose choices become subject rules for calendar analysis. It supplies BaseGrid's hooks
 * for the data, the rule key and the column layout.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TorleRen.Common;
using TorleRen.Client.Logic;
using TorleRen.Client.Controls;
using static TorleRen.Utils.Enums;
using TorleRen.Client;
using TorleRen.Utils;

namespace TorleRen.Client.Grids
{
	/// <summary>
	/// Its designer size is 175 wide, but HandleGridUI later resizes it to fit its columns.
	/// </summary>
	public class TopLargestMeetings : BaseGrid
	{
		/// <summary>
		/// User control generated code section
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Dispose method
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
            // 
            // TopLargestMeetings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TopLargestMeetings";
            this.Size = new System.Drawing.Size(175, 248);
            this.ResumeLayout(false);

		}
		#endregion

        public TopLargestMeetings()
            :base()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Sets calendar analysis keyed by Subject before SetupGrid, which chooses the category
        /// column by that key. GetData must already have filled _data, or SetupGrid binds nothing.
        /// </summary>
        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            base.Init(settings, automaticCategoryUpdate);
            _analysisType = AnalysisType.Calendar;
            _ruleApplyTo = RuleApplyTo.Subject;
            SetupGrid(_data);
        }

        public override void GetData(Object settings)
        {
            // Both dates come from the AnalysisDetails passed in, and the row limit is
            // _iNumberOfResults.
            _data = TorleRenLogic.Instance().TopXLargestMeetings((settings as AnalysisDetails).StartDate, (settings as AnalysisDetails).EndDate, _iNumberOfResults);
        }

        /// <summary>
        /// Puts Subject, Duration and the picker first, hides MeetingID, and sets localized headers
        /// over the aliases from HandleGridUI; the query result must contain these columns.
        /// </summary>
        protected override void HandleSpecificGridUI()
        {
            if ((dataGrid.Columns != null) && dataGrid.Columns.Count > 0)
            {
                dataGrid.Columns["Subject"].DisplayIndex = 0;
                dataGrid.Columns["Duration"].DisplayIndex = 1;
                if (dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }
                dataGrid.Columns["MeetingID"].Visible = false;
                dataGrid.Columns["Subject"].HeaderText = ResourceManager.GetString(ResourcesStrings.SUBJECT);
                dataGrid.Columns["Duration"].HeaderText = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_DURATION);
            }

        }

	}
}
