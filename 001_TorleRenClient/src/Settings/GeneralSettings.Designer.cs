namespace TorleRen.Client.Settings
{
    partial class GeneralSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettings));
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.chkUpgradeNotification = new System.Windows.Forms.CheckBox();
            this.chkTrayNotifications = new System.Windows.Forms.CheckBox();
            this.gbDateSettings = new System.Windows.Forms.GroupBox();
            this.lblFiscalYearNumbering = new System.Windows.Forms.Label();
            this.rbStartYear = new System.Windows.Forms.RadioButton();
            this.rbEndYear = new System.Windows.Forms.RadioButton();
            this.lblFiscalYear = new System.Windows.Forms.Label();
            this.cmbFiscalYear = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMoveDefer = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbGeneral.SuspendLayout();
            this.gbDateSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.chkUpgradeNotification);
            this.gbGeneral.Controls.Add(this.chkTrayNotifications);
            this.gbGeneral.Location = new System.Drawing.Point(13, 15);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(392, 84);
            this.gbGeneral.TabIndex = 10;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "Notifications";
            // 
            // chkUpgradeNotification
            // 
            this.chkUpgradeNotification.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUpgradeNotification.Checked = true;
            this.chkUpgradeNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpgradeNotification.Location = new System.Drawing.Point(11, 44);
            this.chkUpgradeNotification.Name = "chkUpgradeNotification";
            this.chkUpgradeNotification.Size = new System.Drawing.Size(292, 19);
            this.chkUpgradeNotification.TabIndex = 13;
            this.chkUpgradeNotification.Text = "Show New Version Notifications";
            this.chkUpgradeNotification.UseVisualStyleBackColor = true;
            this.chkUpgradeNotification.CheckedChanged += new System.EventHandler(this.chkUpgradeNotification_CheckedChanged);
            // 
            // chkTrayNotifications
            // 
            this.chkTrayNotifications.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrayNotifications.Checked = true;
            this.chkTrayNotifications.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTrayNotifications.Location = new System.Drawing.Point(11, 19);
            this.chkTrayNotifications.Name = "chkTrayNotifications";
            this.chkTrayNotifications.Size = new System.Drawing.Size(292, 19);
            this.chkTrayNotifications.TabIndex = 12;
            this.chkTrayNotifications.Text = "Show Tray Notifications";
            this.chkTrayNotifications.UseVisualStyleBackColor = true;
            this.chkTrayNotifications.CheckedChanged += new System.EventHandler(this.chkTrayNotifications_CheckedChanged);
            // 
            // gbDateSettings
            // 
            this.gbDateSettings.Controls.Add(this.lblFiscalYearNumbering);
            this.gbDateSettings.Controls.Add(this.rbStartYear);
            this.gbDateSettings.Controls.Add(this.rbEndYear);
            this.gbDateSettings.Controls.Add(this.lblFiscalYear);
            this.gbDateSettings.Controls.Add(this.cmbFiscalYear);
            this.gbDateSettings.Location = new System.Drawing.Point(13, 105);
            this.gbDateSettings.Name = "gbDateSettings";
            this.gbDateSettings.Size = new System.Drawing.Size(392, 74);
            this.gbDateSettings.TabIndex = 11;
            this.gbDateSettings.TabStop = false;
            this.gbDateSettings.Text = "Date Settings";
            // 
            // lblFiscalYearNumbering
            // 
            this.lblFiscalYearNumbering.AutoSize = true;
            this.lblFiscalYearNumbering.Location = new System.Drawing.Point(43, 45);
            this.lblFiscalYearNumbering.Name = "lblFiscalYearNumbering";
            this.lblFiscalYearNumbering.Size = new System.Drawing.Size(140, 13);
            this.lblFiscalYearNumbering.TabIndex = 4;
            this.lblFiscalYearNumbering.Text = "Fiscal Year Numbering Uses";
            // 
            // rbStartYear
            // 
            this.rbStartYear.AutoSize = true;
            this.rbStartYear.Location = new System.Drawing.Point(300, 44);
            this.rbStartYear.Name = "rbStartYear";
            this.rbStartYear.Size = new System.Drawing.Size(86, 17);
            this.rbStartYear.TabIndex = 3;
            this.rbStartYear.TabStop = true;
            this.rbStartYear.Text = "Starting Year";
            this.rbStartYear.UseVisualStyleBackColor = true;
            // 
            // rbEndYear
            // 
            this.rbEndYear.AutoSize = true;
            this.rbEndYear.Checked = true;
            this.rbEndYear.Location = new System.Drawing.Point(203, 44);
            this.rbEndYear.Name = "rbEndYear";
            this.rbEndYear.Size = new System.Drawing.Size(83, 17);
            this.rbEndYear.TabIndex = 2;
            this.rbEndYear.TabStop = true;
            this.rbEndYear.Text = "Ending Year";
            this.rbEndYear.UseVisualStyleBackColor = true;
            // 
            // lblFiscalYear
            // 
            this.lblFiscalYear.AutoSize = true;
            this.lblFiscalYear.Location = new System.Drawing.Point(17, 22);
            this.lblFiscalYear.Name = "lblFiscalYear";
            this.lblFiscalYear.Size = new System.Drawing.Size(106, 13);
            this.lblFiscalYear.TabIndex = 1;
            this.lblFiscalYear.Text = "Fiscal Year Starts On";
            // 
            // cmbFiscalYear
            // 
            this.cmbFiscalYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiscalYear.FormattingEnabled = true;
            this.cmbFiscalYear.Location = new System.Drawing.Point(182, 19);
            this.cmbFiscalYear.MaxDropDownItems = 12;
            this.cmbFiscalYear.Name = "cmbFiscalYear";
            this.cmbFiscalYear.Size = new System.Drawing.Size(121, 21);
            this.cmbFiscalYear.TabIndex = 0;
            this.cmbFiscalYear.SelectedIndexChanged += new System.EventHandler(this.cmbFiscalYear_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMoveDefer);
            this.groupBox1.Location = new System.Drawing.Point(13, 185);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 54);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Defer Settings";
            // 
            // chkMoveDefer
            // 
            this.chkMoveDefer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMoveDefer.Checked = true;
            this.chkMoveDefer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveDefer.Location = new System.Drawing.Point(11, 19);
            this.chkMoveDefer.Name = "chkMoveDefer";
            this.chkMoveDefer.Size = new System.Drawing.Size(292, 19);
            this.chkMoveDefer.TabIndex = 12;
            this.chkMoveDefer.Text = "On due date , move items automatically to inbox";
            this.chkMoveDefer.UseVisualStyleBackColor = true;
            this.chkMoveDefer.CheckedChanged += new System.EventHandler(this.chkTrayNotifications_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(551, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // GeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDateSettings);
            this.Controls.Add(this.gbGeneral);
            this.Name = "GeneralSettings";
            this.Size = new System.Drawing.Size(570, 425);
            this.gbGeneral.ResumeLayout(false);
            this.gbDateSettings.ResumeLayout(false);
            this.gbDateSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox chkTrayNotifications;
        private System.Windows.Forms.GroupBox gbDateSettings;
        private System.Windows.Forms.Label lblFiscalYear;
        private System.Windows.Forms.ComboBox cmbFiscalYear;
        private System.Windows.Forms.Label lblFiscalYearNumbering;
        private System.Windows.Forms.RadioButton rbStartYear;
        private System.Windows.Forms.RadioButton rbEndYear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkMoveDefer;
        private System.Windows.Forms.CheckBox chkUpgradeNotification;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
