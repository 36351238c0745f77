/*
 * Wizard step that lists the top meeting schedulers in a grid and makes the user categorize every
 * row before moving on. InitStep builds calendar analysis settings with the default date range and
 * sets the grid's result count to 14. It then loads the data and initializes the grid, in that
 * order. Validation blocks the next step with a warning until all rows are selected, and
 * BeforeMoveToNextStep lets the grid save the categories. ShouldShowStep decides whether the step
 * appears at all.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Client.Grids;
using TorleRen.Client.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public class StepMeetingAnalysis : InlookWizardStep
    {
        // Number of results to show in the grid
        private const int NUMBER_OF_GRID_RESULTS = 14;
        private System.ComponentModel.IContainer components;
        private TopMeetingSchedulers gridMeeting;
        private RichLabel richTextBox1;        

        public StepMeetingAnalysis()
        {
            InitializeComponent();                     
        }

        #region Public methods
        public override bool ValidateCanMoveToNextStep()
        {
            // Returning false keeps the wizard on this step; the warning is shown with the wizard
            // window as its owner.
            bool validationResult = gridMeeting.AreAllRowsSelected();
            if (!validationResult)
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.SELECT_ALL_CATEGORIES_IS_REQUIRED, OwnerWindow);

            return validationResult;
        }

        public override bool ShouldShowStep()
        {
            // The step is shown when the last index is not newer than the analysis window, or when
            // a calendar analysis is needed. With a 30-day window and a last index 40 days ago,
            // the comparison is false and the step shows. With a last index 2 days ago, the step
            // shows only if CheckIfNeedCalendarAnalysis returns true.
            return (!(GlobalSettings.IndexingOptions.LastIndexDateTime > DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays)) ||
                UIUtils.CheckIfNeedCalendarAnalysis());
        }

        #endregion

        #region Protected methods
        protected override void InitStep()
        {
            base.InitStep();
            
            AnalysisDetails settings = new AnalysisDetails();
            settings.AnalysisType = AnalysisTypes.CalendarWhoSchedules;
            settings.StartDate = UIUtils.GetDefaultStartTime();
            settings.EndDate = UIUtils.GetDefaultEndTime();
            // The result count and the update handler are set before GetData, and GetData runs
            // before Init, which builds the grid without automatic category updates.
            gridMeeting.NumberOfResults = NUMBER_OF_GRID_RESULTS;
            gridMeeting.GridUpdated += new BaseGrid.GridUpdatedHandler(gridMeeting_GridUpdated);
            gridMeeting.GetData(settings);
            gridMeeting.Init(settings, false);
        }
        #endregion

        #region Event Handlers

        private void gridMeeting_GridUpdated(object sender, GridUpdatedArgs cu)
        {
            gridMeeting.Reload();
        }

        
        #endregion


        /// <summary>
        /// Allow user to do the following:
        /// 1. Define category for a user\domain that are not yet defined
        ///     2. Modify existed user category\domain.
        /// </summary>
        /// <returns>True if continue to next step, false otherwise</returns>
        public override bool BeforeMoveToNextStep()
        {
            return gridMeeting.UpdateAllCategories();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepMeetingAnalysis));
            this.gridMeeting = new TorleRen.Client.Grids.TopMeetingSchedulers();
            this.richTextBox1 = new TorleRen.Client.Controls.RichLabel();
            this.pnlDetailsPane.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailsPane
            // 
            this.pnlDetailsPane.Controls.Add(this.richTextBox1);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.gridMeeting);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(131, 16);
            this.lblTitle.Text = "Meeting Analysis";
            // 
            // gridMeeting
            // 
            this.gridMeeting.Anchor = AnchorStyles.Right;
            this.gridMeeting.BackColor = System.Drawing.Color.White;
            this.gridMeeting.Location = new System.Drawing.Point(11, 21);
            this.gridMeeting.Name = "gridMeeting";
            this.gridMeeting.Size = new System.Drawing.Size(503, 334);
            this.gridMeeting.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FloralWhite;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.richTextBox1.Location = new System.Drawing.Point(6, 89);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(225, 184);
            this.richTextBox1.TabIndex = 2;            
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // StepMeetingAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepMeetingAnalysis";
            this.pnlDetailsPane.ResumeLayout(false);            
            this.pnlData.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
