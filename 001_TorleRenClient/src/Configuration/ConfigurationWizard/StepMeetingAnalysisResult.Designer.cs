using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Client.Analysis;

namespace TorleRen.Client.Configuration.ConfigurationWizard
{
    public partial class StepMeetingAnalysisResult
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepMeetingAnalysisResult));
            this.gridChart = new TorleRen.Client.Analysis.MeetingsByCategoriesAnalysis();
            this.textBoxDetails = new TorleRen.Client.Controls.RichLabel();
            this.pnlDetailsPane.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailsPane
            // 
            this.pnlDetailsPane.Controls.Add(this.textBoxDetails);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.gridChart);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(188, 16);
            this.lblTitle.Text = "Meeting Priority Analysis";
            // 
            // gridChart
            // 
            this.gridChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridChart.Location = new System.Drawing.Point(0, 0);
            this.gridChart.Name = "gridChart";
            this.gridChart.Size = new System.Drawing.Size(531, 374);
            this.gridChart.TabIndex = 0;
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.Color.FloralWhite;
            this.textBoxDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDetails.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.textBoxDetails.Location = new System.Drawing.Point(5, 93);
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.Size = new System.Drawing.Size(225, 190);
            this.textBoxDetails.TabIndex = 2;
            this.textBoxDetails.Text = resources.GetString("textBoxDetails.Text");
            // 
            // StepMeetingAnalysisResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepMeetingAnalysisResult";
            this.pnlDetailsPane.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private TorleRen.Client.Analysis.MeetingsByCategoriesAnalysis gridChart;
        private TorleRen.Client.Controls.RichLabel textBoxDetails;
    }
}
