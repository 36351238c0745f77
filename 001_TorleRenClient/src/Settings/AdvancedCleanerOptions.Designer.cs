namespace TorleRen.Client.Settings
{
    partial class AdvancedCleanerOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedCleanerOptions));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.formHeader1 = new TorleRen.Client.Controls.FormHeader();
            this.chkHierchy2 = new System.Windows.Forms.CheckBox();
            this.chkHierchy3 = new System.Windows.Forms.CheckBox();
            this.blLevel1 = new System.Windows.Forms.Label();
            this.btnCancel = new TorleRen.Client.Controls.InlookButton();
            this.btnOk = new TorleRen.Client.Controls.InlookButton();
            this.cleanerFolderOptionsLevel3 = new TorleRen.Client.Settings.CleanerFolderOptions();
            this.cleanerFolderOptionsLevel2 = new TorleRen.Client.Settings.CleanerFolderOptions();
            this.cleanerFolderOptionsLevel1 = new TorleRen.Client.Settings.CleanerFolderOptions();
            this.btnSimulate = new TorleRen.Client.Controls.InlookButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.formHeader1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(989, 80);
            this.pnlTop.TabIndex = 0;
            // 
            // formHeader1
            // 
            this.formHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            this.formHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formHeader1.Location = new System.Drawing.Point(0, 0);
            this.formHeader1.Margin = new System.Windows.Forms.Padding(0);
            this.formHeader1.Name = "formHeader1";
            this.formHeader1.RightPanelVisible = false;
            this.formHeader1.ShowNarrowMargins = false;
            this.formHeader1.Size = new System.Drawing.Size(989, 80);
            this.formHeader1.TabIndex = 0;
            // 
            // chkHierchy2
            // 
            this.chkHierchy2.AutoSize = true;
            this.chkHierchy2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkHierchy2.Location = new System.Drawing.Point(330, 142);
            this.chkHierchy2.Name = "chkHierchy2";
            this.chkHierchy2.Size = new System.Drawing.Size(167, 18);
            this.chkHierchy2.TabIndex = 4;
            this.chkHierchy2.Text = "Create 2nd Level Folders ";
            this.chkHierchy2.UseVisualStyleBackColor = true;
            this.chkHierchy2.CheckedChanged += new System.EventHandler(this.chkHierchy2_CheckedChanged);
            // 
            // chkHierchy3
            // 
            this.chkHierchy3.AutoSize = true;
            this.chkHierchy3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkHierchy3.Location = new System.Drawing.Point(659, 200);
            this.chkHierchy3.Name = "chkHierchy3";
            this.chkHierchy3.Size = new System.Drawing.Size(165, 18);
            this.chkHierchy3.TabIndex = 5;
            this.chkHierchy3.Text = "Create 3rd Level Folders ";
            this.chkHierchy3.UseVisualStyleBackColor = true;
            this.chkHierchy3.CheckedChanged += new System.EventHandler(this.chk3rdLevel_CheckedChanged);
            // 
            // blLevel1
            // 
            this.blLevel1.AutoSize = true;
            this.blLevel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.blLevel1.Location = new System.Drawing.Point(8, 87);
            this.blLevel1.Name = "blLevel1";
            this.blLevel1.Size = new System.Drawing.Size(142, 14);
            this.blLevel1.TabIndex = 6;
            this.blLevel1.Text = "Create 1st Level Folders";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnCancel.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(917, 429);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnOk.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(850, 429);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(61, 23);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cleanerFolderOptionsLevel3
            // 
            this.cleanerFolderOptionsLevel3.AdvancedButtonSelected = false;
            this.cleanerFolderOptionsLevel3.ArchiveMode = TorleRen.Utils.Enums.AutoArchiveMode.ByPerson;
            this.cleanerFolderOptionsLevel3.BackColor = System.Drawing.Color.FloralWhite;
            this.cleanerFolderOptionsLevel3.CustomRegex = null;
            this.cleanerFolderOptionsLevel3.EnableAllInOneFolder = true;
            this.cleanerFolderOptionsLevel3.EnableCustom = true;
            this.cleanerFolderOptionsLevel3.EnablePerConversationSubject = true;
            this.cleanerFolderOptionsLevel3.EnablePerDepartment = true;
            this.cleanerFolderOptionsLevel3.EnablePerDomain = true;
            this.cleanerFolderOptionsLevel3.EnablePerPerson = true;
            this.cleanerFolderOptionsLevel3.EnablePerPriority = true;
            this.cleanerFolderOptionsLevel3.EnablePerTimeFrame = true;
            this.cleanerFolderOptionsLevel3.IsAdvancedMode = false;
            this.cleanerFolderOptionsLevel3.Location = new System.Drawing.Point(658, 218);
            this.cleanerFolderOptionsLevel3.Name = CLEANER_FOLDER_OPTIONS3_NAME;
            this.cleanerFolderOptionsLevel3.PanelTitle = "";
            this.cleanerFolderOptionsLevel3.Size = new System.Drawing.Size(319, 179);
            this.cleanerFolderOptionsLevel3.TabIndex = 3;
            this.cleanerFolderOptionsLevel3.TimePeriodArchiving = TorleRen.Utils.Enums.TimePeriodArchiving.Monthly;
            // 
            // cleanerFolderOptionsLevel2
            // 
            this.cleanerFolderOptionsLevel2.AdvancedButtonSelected = false;
            this.cleanerFolderOptionsLevel2.ArchiveMode = TorleRen.Utils.Enums.AutoArchiveMode.ByPerson;
            this.cleanerFolderOptionsLevel2.BackColor = System.Drawing.Color.FloralWhite;
            this.cleanerFolderOptionsLevel2.CustomRegex = null;
            this.cleanerFolderOptionsLevel2.EnableAllInOneFolder = true;
            this.cleanerFolderOptionsLevel2.EnableCustom = true;
            this.cleanerFolderOptionsLevel2.EnablePerConversationSubject = true;
            this.cleanerFolderOptionsLevel2.EnablePerDepartment = true;
            this.cleanerFolderOptionsLevel2.EnablePerDomain = true;
            this.cleanerFolderOptionsLevel2.EnablePerPerson = true;
            this.cleanerFolderOptionsLevel2.EnablePerPriority = true;
            this.cleanerFolderOptionsLevel2.EnablePerTimeFrame = true;
            this.cleanerFolderOptionsLevel2.IsAdvancedMode = false;
            this.cleanerFolderOptionsLevel2.Location = new System.Drawing.Point(330, 156);
            this.cleanerFolderOptionsLevel2.Name = CLEANER_FOLDER_OPTIONS2_NAME;
            this.cleanerFolderOptionsLevel2.PanelTitle = "";
            this.cleanerFolderOptionsLevel2.Size = new System.Drawing.Size(323, 188);
            this.cleanerFolderOptionsLevel2.TabIndex = 2;
            this.cleanerFolderOptionsLevel2.TimePeriodArchiving = TorleRen.Utils.Enums.TimePeriodArchiving.Monthly;
            // 
            // cleanerFolderOptionsLevel1
            // 
            this.cleanerFolderOptionsLevel1.AdvancedButtonSelected = false;
            this.cleanerFolderOptionsLevel1.ArchiveMode = TorleRen.Utils.Enums.AutoArchiveMode.ByPerson;
            this.cleanerFolderOptionsLevel1.BackColor = System.Drawing.Color.FloralWhite;
            this.cleanerFolderOptionsLevel1.CustomRegex = null;
            this.cleanerFolderOptionsLevel1.EnableAllInOneFolder = true;
            this.cleanerFolderOptionsLevel1.EnableCustom = true;
            this.cleanerFolderOptionsLevel1.EnablePerConversationSubject = true;
            this.cleanerFolderOptionsLevel1.EnablePerDepartment = true;
            this.cleanerFolderOptionsLevel1.EnablePerDomain = true;
            this.cleanerFolderOptionsLevel1.EnablePerPerson = true;
            this.cleanerFolderOptionsLevel1.EnablePerPriority = true;
            this.cleanerFolderOptionsLevel1.EnablePerTimeFrame = true;
            this.cleanerFolderOptionsLevel1.IsAdvancedMode = true;
            this.cleanerFolderOptionsLevel1.Location = new System.Drawing.Point(5, 100);
            this.cleanerFolderOptionsLevel1.Name = CLEANER_FOLDER_OPTIONS1_NAME;
            this.cleanerFolderOptionsLevel1.PanelTitle = "";
            this.cleanerFolderOptionsLevel1.Size = new System.Drawing.Size(331, 191);
            this.cleanerFolderOptionsLevel1.TabIndex = 1;
            this.cleanerFolderOptionsLevel1.TimePeriodArchiving = TorleRen.Utils.Enums.TimePeriodArchiving.Monthly;
            // 
            // btnSimulate
            // 
            this.btnSimulate.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSimulate.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnSimulate.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnSimulate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSimulate.Location = new System.Drawing.Point(526, 86);
            this.btnSimulate.Name = "btnSimulate";
            this.btnSimulate.Size = new System.Drawing.Size(127, 23);
            this.btnSimulate.TabIndex = 27;
            this.btnSimulate.Text = "Simulate";
            this.btnSimulate.UseVisualStyleBackColor = true;
            this.btnSimulate.Click += new System.EventHandler(this.btnSimulate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(962, 87);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // AdvancedCleanerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.ClientSize = new System.Drawing.Size(989, 458);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSimulate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.blLevel1);
            this.Controls.Add(this.chkHierchy3);
            this.Controls.Add(this.chkHierchy2);
            this.Controls.Add(this.cleanerFolderOptionsLevel3);
            this.Controls.Add(this.cleanerFolderOptionsLevel2);
            this.Controls.Add(this.cleanerFolderOptionsLevel1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedCleanerOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advanced Inbox Cleaner Settings";
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private TorleRen.Client.Controls.FormHeader formHeader1;
        private CleanerFolderOptions cleanerFolderOptionsLevel1;
        private CleanerFolderOptions cleanerFolderOptionsLevel2;
        private CleanerFolderOptions cleanerFolderOptionsLevel3;
        private System.Windows.Forms.CheckBox chkHierchy2;
        private System.Windows.Forms.CheckBox chkHierchy3;
        private System.Windows.Forms.Label blLevel1;
        private TorleRen.Client.Controls.InlookButton btnCancel;
        private TorleRen.Client.Controls.InlookButton btnOk;
        private TorleRen.Client.Controls.InlookButton btnSimulate;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
