using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using ThreadState = System.Threading.ThreadState;
using ResourceManager = TorleRen.Utils.ResourceManager;
using TorleRen.WPFClient;
using static TorleRen.Utils.Enums;
namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class StepInitiatialSetup : InlookWizardStep 
    {
        #region member variables
        
        private List<OlCategoryColor> _availableCategories;
        private bool _isIndexRequired;
        int _iCurrentFeatureShown = 0;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepInitiatialSetup));
            this.textFeatureDescription = new TorleRen.Client.Controls.RichLabel();
            this.imgTrans = new System.Windows.Forms.Integration.ElementHost();
            this.imageTransition1 = new TorleRen.WPFClient.ImageTransition();
            this.btnIndexNow = new System.Windows.Forms.Button();
            this.prgIndexing = new VistaStyleProgressBar.ProgressBar();
            this.lblFoderName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlDetailsPane.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailsPane
            // 
            this.pnlDetailsPane.Controls.Add(this.lblStatus);
            this.pnlDetailsPane.Controls.Add(this.lblFoderName);
            this.pnlDetailsPane.Controls.Add(this.prgIndexing);
            this.pnlDetailsPane.Controls.Add(this.btnIndexNow);
            this.pnlDetailsPane.Controls.Add(this.textFeatureDescription);
            this.pnlDetailsPane.Size = new System.Drawing.Size(254, 374);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.imgTrans);
            this.pnlData.Location = new System.Drawing.Point(254, 34);
            this.pnlData.Size = new System.Drawing.Size(511, 374);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(148, 16);
            this.lblTitle.Text = "First Time Indexing";
            // 
            // textFeatureDescription
            // 
            this.textFeatureDescription.BackColor = System.Drawing.Color.FloralWhite;
            this.textFeatureDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textFeatureDescription.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.textFeatureDescription.Location = new System.Drawing.Point(3, 34);
            this.textFeatureDescription.Name = "textFeatureDescription";
            this.textFeatureDescription.Size = new System.Drawing.Size(236, 254);
            this.textFeatureDescription.TabIndex = 1;
            this.textFeatureDescription.Text = resources.GetString("textFeatureDescription.Text");
            // 
            // imgTrans
            // 
            this.imgTrans.Location = new System.Drawing.Point(6, 3);
            this.imgTrans.Name = "imgTrans";
            this.imgTrans.Size = new System.Drawing.Size(500, 365);
            this.imgTrans.TabIndex = 9;
            this.imgTrans.Text = "elementHost1";
            this.imgTrans.Child = this.imageTransition1;
            // 
            // btnIndexNow
            // 
            this.btnIndexNow.BackColor = System.Drawing.Color.OldLace;
            this.btnIndexNow.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnIndexNow.Location = new System.Drawing.Point(206, 308);
            this.btnIndexNow.Name = "btnIndexNow";
            this.btnIndexNow.Size = new System.Drawing.Size(42, 23);
            this.btnIndexNow.TabIndex = 7;
            this.btnIndexNow.Text = "Index";
            this.btnIndexNow.UseMnemonic = false;
            this.btnIndexNow.UseVisualStyleBackColor = false;
            this.btnIndexNow.Click += new System.EventHandler(this.btnIndexNow_Click);
            // 
            // prgIndexing
            // 
            this.prgIndexing.BackColor = System.Drawing.Color.Transparent;
            this.prgIndexing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.prgIndexing.Location = new System.Drawing.Point(3, 334);
            this.prgIndexing.Name = "prgIndexing";
            this.prgIndexing.Size = new System.Drawing.Size(245, 32);
            this.prgIndexing.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.prgIndexing.TabIndex = 6;
            // 
            // lblFoderName
            // 
            this.lblFoderName.Location = new System.Drawing.Point(3, 306);
            this.lblFoderName.Name = "lblFoderName";
            this.lblFoderName.Size = new System.Drawing.Size(197, 25);
            this.lblFoderName.TabIndex = 8;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(10, 291);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 9;
            // 
            // StepInitiatialSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepInitiatialSetup";
            this.pnlDetailsPane.ResumeLayout(false);
            this.pnlDetailsPane.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private TorleRen.Client.Controls.RichLabel textFeatureDescription;
        private System.Windows.Forms.Integration.ElementHost imgTrans;
        private ImageTransition imageTransition1;
        private VistaStyleProgressBar.ProgressBar prgIndexing;
        private Button btnIndexNow;
        private Label lblFoderName;
        private Label lblStatus;

    }
}
