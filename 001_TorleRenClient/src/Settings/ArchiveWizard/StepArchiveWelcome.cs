using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;
using TorleRen.Client.Controls;

namespace TorleRen.Client.Settings.ArchiveWizard
{
    /// <summary>
    /// Implements the archive wizard welcome step
    /// </summary>
    public class StepArchiveWelcome : InlookWizardStep
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public StepArchiveWelcome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validates the data before moving to the next step
        /// </summary>
        /// <returns></returns>
        public override bool ValidateCanMoveToNextStep()
        {
            // The welcome step collects no input, so moving to the next step is always allowed.
            return true;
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

        /// <summary>
        /// lblTitle and pnlTop are not created here but come from InlookWizardStep; this only
        /// resizes and retitles them, with layout suspended so it runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(337, 16);
            this.lblTitle.Text = "Welcome to Inlook Auto Rules Archive Wizard";
            // 
            // StepArchiveWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepArchiveWelcome";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
