/*
 * Small fixed dialog with three buttons that each open another configuration window modally, and a
 * Close button that Esc also triggers.
 */
using System;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Client.Settings.ArchiveWizard;

namespace TorleRen.Client.Configuration
{
    /// <summary>
    /// After the first run, the configuration window: it opens the configuration wizard again, the
    /// archive wizard or the settings window.
    /// </summary>
    public class QuickConfiguration : BaseForm
    {
        private Label lblTitle;
        private InlookButton btnConfigurationWizard;
        private InlookButton btnArchiveWizard;
        private InlookButton btnSettings;
        private InlookButton btnClose;

        public QuickConfiguration()
        {
            InitializeComponent();
        }

        private void btnConfigurationWizard_Click(object sender, EventArgs e)
        {
            // The wizard is shown over Outlook's window, not over this form. It is built with
            // isNewUIThread false, so closing it leaves the current thread's message loop running.
            new ConfigurationWizard.ConfigurationWizard().ShowWizard();
        }

        private void btnArchiveWizard_Click(object sender, EventArgs e)
        {
            // The archive wizard is owned by this form, so this window stays blocked until the
            // archive wizard closes.
            new AutoArchiveWizard().ShowDialog(this);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            new SettingsWindow().ShowDialog(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnConfigurationWizard = new TorleRen.Client.Controls.InlookButton();
            this.btnArchiveWizard = new TorleRen.Client.Controls.InlookButton();
            this.btnSettings = new TorleRen.Client.Controls.InlookButton();
            this.btnClose = new TorleRen.Client.Controls.InlookButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(260, 20);
            this.lblTitle.Text = "What would you like to set up?";
            // 
            // btnConfigurationWizard
            // 
            this.btnConfigurationWizard.Location = new System.Drawing.Point(12, 40);
            this.btnConfigurationWizard.Name = "btnConfigurationWizard";
            this.btnConfigurationWizard.Size = new System.Drawing.Size(260, 25);
            this.btnConfigurationWizard.TabIndex = 0;
            this.btnConfigurationWizard.Text = "Run the Configuration Wizard";
            this.btnConfigurationWizard.UseVisualStyleBackColor = true;
            this.btnConfigurationWizard.Click += new System.EventHandler(this.btnConfigurationWizard_Click);
            // 
            // btnArchiveWizard
            // 
            this.btnArchiveWizard.Location = new System.Drawing.Point(12, 71);
            this.btnArchiveWizard.Name = "btnArchiveWizard";
            this.btnArchiveWizard.Size = new System.Drawing.Size(260, 25);
            this.btnArchiveWizard.TabIndex = 1;
            this.btnArchiveWizard.Text = "Run the Auto-Archive Wizard";
            this.btnArchiveWizard.UseVisualStyleBackColor = true;
            this.btnArchiveWizard.Click += new System.EventHandler(this.btnArchiveWizard_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(12, 102);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(260, 25);
            this.btnSettings.TabIndex = 2;
            this.btnSettings.Text = "Open the Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(197, 143);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // QuickConfiguration
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(284, 178);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnArchiveWizard);
            this.Controls.Add(this.btnConfigurationWizard);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Configuration";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
