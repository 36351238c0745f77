/*
 * A Windows Forms grid control that lists email counts per organization domain over a date range.
 * GetData fetches at most _iNumberOfResults rows into _data. Init sets the base grid up for email
 * analysis, with rules applied to domains, and builds the grid from that data.
 * HandleSpecificGridUI then reorders and relabels the columns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Logic;
using TorleRen.Common;
using static TorleRen.Utils.Enums;
using TorleRen.Utils;

namespace TorleRen.Client.Grids.Domain
{
    public class TopEmailsSenderByDomain : BaseGrid
    {
        private System.ComponentModel.IContainer components;

        #region Constructors

        public TopEmailsSenderByDomain()
        {
            InitializeComponent();
         }
        #endregion

        #region Public Methods
        /// <summary>
        /// InitGrid
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="automaticCategoryUpdate"></param>
        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            // Base initialization runs first, then the analysis type and rule target are set
            // before SetupGrid, so the grid is built with these values in place.
            base.Init(settings, automaticCategoryUpdate);
            _analysisType = AnalysisType.Email;
            _ruleApplyTo = RuleApplyTo.Domain;
            // _data must already hold rows from GetData, because Init does not fetch them.
            SetupGrid(_data);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// GetData
        /// </summary>
        /// <param name="settings"></param>
        public override void GetData(object settings)
        {
            // _iNumberOfResults caps how many rows are requested; a settings object of another
            // type makes the as-cast null, and reading StartDate then throws.
            _data = TorleRenLogic.Instance().TopXEmailsSenderByDomain((settings as AnalysisDetails).StartDate, (settings as AnalysisDetails).EndDate, _iNumberOfResults);
        }

        /// <summary>
        /// HandleSpecificGridUI
        /// </summary>
        protected override void HandleSpecificGridUI()
        {
            // Skipped while the grid has no columns yet. Otherwise Name and Number must exist,
            // because the name indexer returns null for a missing column and setting DisplayIndex
            // on it throws.
            if (dataGrid.Columns != null && dataGrid.Columns.Count > 0)
            {
                // Move the name and number columns to the first two columns
                dataGrid.Columns["Name"].DisplayIndex = 0;
                dataGrid.Columns["Number"].DisplayIndex = 1;
                // The category picker column is optional, so it is moved to third place only when
                // present; setting a DisplayIndex shifts the other columns so the indexes stay
                // unique.
                if (dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }

                // These header texts are fixed English strings, not looked up through
                // ResourceManager as the chart titles are.
                dataGrid.Columns["Name"].HeaderText = "Organization";
                dataGrid.Columns["Number"].HeaderText = "Number of Emails";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // TopEmailsSenderByDomain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TopEmailsSenderByDomain";
            this.Size = new System.Drawing.Size(636, 248);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
