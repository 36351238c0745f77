/*
 * Grid listing the top email correspondents within one domain for a date range, limited to the
 * grid's result count. GetData stores the query result in _data, and Init passes _data to
 * SetupGrid, so GetData must run first. HandleSpecificGridUI then orders the columns as name,
 * count and the optional category picker. It also hides UserID and sets the header texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;
using TorleRen.Client.Logic;
using Microsoft.Office.Interop.Outlook;
namespace TorleRen.Client.Grids.Domain
{
    public class TopEmailsForDomain : BaseGrid
    {
        private System.ComponentModel.IContainer components;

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
            // TopEmailsForDomain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TopEmailsForDomain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ResumeLayout(false);

        }
        #endregion    		        

        public TopEmailsForDomain()
        {
            InitializeComponent();
        }


        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            base.Init(settings, automaticCategoryUpdate);
            // The analysis type and rule target are set after base.Init but before SetupGrid
            // builds the grid.
            _analysisType = AnalysisType.Email;
            _ruleApplyTo = RuleApplyTo.Sender;
            SetupGrid(_data);
            dataGrid.BackgroundColor = Color.White;
        }

        public override void GetData(object settings)
        {
            // _iNumberOfResults limits how many rows the query returns. A settings object that is
            // not an AnalysisDetails makes the cast null, and the read throws.
            _data = TorleRenLogic.Instance().TopXEmailsForDomain((settings as AnalysisDetails).StartDate,
                (settings as AnalysisDetails).EndDate, (settings as AnalysisDetails).Domain, _iNumberOfResults);
        }

        public override String Title
        {
            get { return "Emails"; }
        }

        protected override void HandleSpecificGridUI()
        {
            // Runs only once columns exist; the table must then contain Name, Number and UserID,
            // while the category picker column is optional.
            if (dataGrid.Columns != null && dataGrid.Columns.Count > 0)
            {
                dataGrid.Columns["Name"].DisplayIndex = 0;
                dataGrid.Columns["Number"].DisplayIndex = 1;

                if (dataGrid.Columns.Contains("colCategoryPicker"))
                {                    
                    dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }

                dataGrid.Columns["UserID"].Visible = false;
                dataGrid.Columns["Name"].HeaderText = "Name";
                dataGrid.Columns["Number"].HeaderText = "Number of Emails";
            }
        }
    }
}
