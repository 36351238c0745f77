namespace TorleRen.Client.Settings.ArchiveWizard
{
	partial class StepArchiveSettings
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepArchiveSettings));
            this.pnlAutoArchive = new System.Windows.Forms.GroupBox();
            this.chkArchiveWhenSchedulingMeeting = new System.Windows.Forms.CheckBox();
            this.chkEnableAutoArchiving = new System.Windows.Forms.CheckBox();
            this.chkArchiveWhenCreateTask = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkReadEmails = new System.Windows.Forms.CheckBox();
            this.cmbUnreadEmailPeriod = new System.Windows.Forms.ComboBox();
            this.cmbReadEmailsPeriod = new System.Windows.Forms.ComboBox();
            this.chkUnreadEmails = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new TorleRen.Client.Controls.RichLabel();
            this.pnlDetailsPane.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlAutoArchive.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetailsPane
            // 
            this.pnlDetailsPane.Controls.Add(this.richTextBox1);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.groupBox1);
            this.pnlData.Controls.Add(this.pnlAutoArchive);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(324, 16);
            this.lblTitle.Text = "Please set the rules for automatic archiving";
            // 
            // pnlAutoArchive
            // 
            this.pnlAutoArchive.Controls.Add(this.chkArchiveWhenSchedulingMeeting);
            this.pnlAutoArchive.Controls.Add(this.chkEnableAutoArchiving);
            this.pnlAutoArchive.Controls.Add(this.chkArchiveWhenCreateTask);
            this.pnlAutoArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.pnlAutoArchive.Location = new System.Drawing.Point(6, 6);
            this.pnlAutoArchive.Name = "pnlAutoArchive";
            this.pnlAutoArchive.Size = new System.Drawing.Size(322, 80);
            this.pnlAutoArchive.TabIndex = 8;
            this.pnlAutoArchive.TabStop = false;
            this.pnlAutoArchive.Text = "Automatic Archiving Settings";
            // 
            // chkArchiveWhenSchedulingMeeting
            // 
            this.chkArchiveWhenSchedulingMeeting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkArchiveWhenSchedulingMeeting.Location = new System.Drawing.Point(4, 56);
            this.chkArchiveWhenSchedulingMeeting.Name = "chkArchiveWhenSchedulingMeeting";
            this.chkArchiveWhenSchedulingMeeting.Size = new System.Drawing.Size(305, 19);
            this.chkArchiveWhenSchedulingMeeting.TabIndex = 8;
            this.chkArchiveWhenSchedulingMeeting.Text = "Archive email automatically when scheduling a meeting";
            this.chkArchiveWhenSchedulingMeeting.UseVisualStyleBackColor = false;
            // 
            // chkEnableAutoArchiving
            // 
            this.chkEnableAutoArchiving.AutoSize = true;
            this.chkEnableAutoArchiving.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkEnableAutoArchiving.ForeColor = System.Drawing.Color.Green;
            this.chkEnableAutoArchiving.Location = new System.Drawing.Point(4, 18);
            this.chkEnableAutoArchiving.Name = "chkEnableAutoArchiving";
            this.chkEnableAutoArchiving.Size = new System.Drawing.Size(213, 17);
            this.chkEnableAutoArchiving.TabIndex = 0;
            this.chkEnableAutoArchiving.Text = "Enable Automatic Inbox Cleaning";
            this.chkEnableAutoArchiving.UseVisualStyleBackColor = true;
            // 
            // chkArchiveWhenCreateTask
            // 
            this.chkArchiveWhenCreateTask.AutoSize = true;
            this.chkArchiveWhenCreateTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkArchiveWhenCreateTask.Location = new System.Drawing.Point(4, 37);
            this.chkArchiveWhenCreateTask.Name = "chkArchiveWhenCreateTask";
            this.chkArchiveWhenCreateTask.Size = new System.Drawing.Size(255, 17);
            this.chkArchiveWhenCreateTask.TabIndex = 7;
            this.chkArchiveWhenCreateTask.Text = "Archive email automatically when creating a task";
            this.chkArchiveWhenCreateTask.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkReadEmails);
            this.groupBox1.Controls.Add(this.cmbUnreadEmailPeriod);
            this.groupBox1.Controls.Add(this.cmbReadEmailsPeriod);
            this.groupBox1.Controls.Add(this.chkUnreadEmails);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox1.Location = new System.Drawing.Point(6, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 74);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Automatic Inbox Cleaning Settings";
            // 
            // chkReadEmails
            // 
            this.chkReadEmails.AutoSize = true;
            this.chkReadEmails.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkReadEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkReadEmails.Location = new System.Drawing.Point(6, 22);
            this.chkReadEmails.Name = "chkReadEmails";
            this.chkReadEmails.Size = new System.Drawing.Size(171, 17);
            this.chkReadEmails.TabIndex = 27;
            this.chkReadEmails.Text = "Archive read emails from over  ";
            this.chkReadEmails.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkReadEmails.UseVisualStyleBackColor = true;
            this.chkReadEmails.CheckedChanged += new System.EventHandler(this.chkReadEmails_CheckedChanged);
            // 
            // cmbUnreadEmailPeriod
            // 
            this.cmbUnreadEmailPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnreadEmailPeriod.Enabled = false;
            this.cmbUnreadEmailPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmbUnreadEmailPeriod.FormattingEnabled = true;
            this.cmbUnreadEmailPeriod.Location = new System.Drawing.Point(194, 45);
            this.cmbUnreadEmailPeriod.Name = "cmbUnreadEmailPeriod";
            this.cmbUnreadEmailPeriod.Size = new System.Drawing.Size(75, 21);
            this.cmbUnreadEmailPeriod.TabIndex = 30;
            // 
            // cmbReadEmailsPeriod
            // 
            this.cmbReadEmailsPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadEmailsPeriod.Enabled = false;
            this.cmbReadEmailsPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmbReadEmailsPeriod.FormattingEnabled = true;
            this.cmbReadEmailsPeriod.Location = new System.Drawing.Point(194, 21);
            this.cmbReadEmailsPeriod.Name = "cmbReadEmailsPeriod";
            this.cmbReadEmailsPeriod.Size = new System.Drawing.Size(75, 21);
            this.cmbReadEmailsPeriod.TabIndex = 29;
            // 
            // chkUnreadEmails
            // 
            this.chkUnreadEmails.AutoSize = true;
            this.chkUnreadEmails.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkUnreadEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkUnreadEmails.Location = new System.Drawing.Point(6, 45);
            this.chkUnreadEmails.Name = "chkUnreadEmails";
            this.chkUnreadEmails.Size = new System.Drawing.Size(183, 17);
            this.chkUnreadEmails.TabIndex = 28;
            this.chkUnreadEmails.Text = "Archive unread emails from over  ";
            this.chkUnreadEmails.UseVisualStyleBackColor = true;
            this.chkUnreadEmails.CheckedChanged += new System.EventHandler(this.chkUnreadEmails_CheckedChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FloralWhite;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(3, 23);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(231, 351);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // StepArchiveSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StepArchiveSettings";
            this.pnlDetailsPane.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlAutoArchive.ResumeLayout(false);
            this.pnlAutoArchive.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
