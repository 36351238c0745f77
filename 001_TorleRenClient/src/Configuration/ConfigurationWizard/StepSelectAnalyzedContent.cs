/*
 * Implements the wizard page where the user picks which Outlook folders and e-mail accounts to
 * analyze, by placing an AnalyzedContentSettings control in the data panel beside an explanatory
 * label. The constructor builds the UI and switches that control into wizard mode. InitStep then
 * loads its settings. Moving forward first runs the control's validation, showing a warning and
 * staying on the page on failure, and then saves the settings.
 */
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Utils;
using Microsoft.Office.Interop.Outlook;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public class StepSelectAnalyzedContent : InlookWizardStep
    {
        #region Data Members

        private System.ComponentModel.IContainer components;

        private AnalyzedContentSettings analyzedContent;
        private RichLabel richTextBox1;

        #endregion

        #region Constructors

        public StepSelectAnalyzedContent()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the designer code sets IsWizardMode to
            // false and would overwrite an earlier assignment.
            analyzedContent.IsWizardMode = true;
        }
        #endregion

        #region Overriden methods


        protected override void InitStep()
        {
            LogWriter.GetLogger().WriteInfo("Begin ConfigurationWizard StepSelectAnalyzedContent InitStep");
            analyzedContent.LoadSettings();
            LogWriter.GetLogger().WriteInfo("End ConfigurationWizard StepSelectAnalyzedContent InitStep");
        } 
        #endregion

        #region Public methods
        public override bool ValidateCanMoveToNextStep()
        {
            LogWriter.GetLogger().WriteInfo("Begin ConfigurationWizard StepSelectAnalyzedContent ValidateCanMoveToNextStep");
            ResourcesStrings errorMessage;
            // ValidateData fills errorMessage. It is only used when validation fails, and it is
            // then shown over the wizard's owner window.
            bool canMoveToNextStep = analyzedContent.ValidateData(out errorMessage);

            if (!canMoveToNextStep)
            {
                LogWriter.GetLogger().WriteWarning("Failed ConfigurationWizard StepSelectAnalyzedContent ValidateCanMoveToNextStep");
                InlookMessageBox.ShowWarningMessageBox(errorMessage,OwnerWindow);
                return false;
            }

            LogWriter.GetLogger().WriteInfo("End ConfigurationWizard StepSelectAnalyzedContent ValidateCanMoveToNextStep");
            return true;
        }

        public override bool BeforeMoveToNextStep()
        {
            // Always returns true, so this step never blocks the move once saving returns.
            analyzedContent.SaveSettings();    
    
            return true;
        }
        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.analyzedContent = new TorleRen.Client.Settings.AnalyzedContentSettings();
            this.richTextBox1 = new TorleRen.Client.Controls.RichLabel();
            this.pnlDetailsPane.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailsPane
            // 
            this.pnlDetailsPane.Controls.Add(this.richTextBox1);
            this.pnlDetailsPane.Size = new System.Drawing.Size(174, 374);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.analyzedContent);
            this.pnlData.Location = new System.Drawing.Point(174, 34);
            this.pnlData.Size = new System.Drawing.Size(591, 374);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(137, 16);
            this.lblTitle.Text = "Analyzed Content";
            // 
            // analyzedContent
            // 
            this.analyzedContent.BackColor = System.Drawing.Color.FloralWhite;
            this.analyzedContent.IsWizardMode = false;
            this.analyzedContent.Location = new System.Drawing.Point(32, 7);
            this.analyzedContent.Name = "analyzedContent";
            this.analyzedContent.Size = new System.Drawing.Size(535, 360);
            this.analyzedContent.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FloralWhite;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.richTextBox1.Location = new System.Drawing.Point(8, 68);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(160, 176);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "Please select which folders and e-mail accounts you would like to analyze. \n\nInl" +
                "ook will then proceed to index them. This should take no more than a few minutes" +
                ".\n\n\n";
            // 
            // StepSelectAnalyzedContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepSelectAnalyzedContent";
            this.pnlDetailsPane.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
