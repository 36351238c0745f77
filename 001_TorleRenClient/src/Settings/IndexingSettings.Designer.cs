namespace TorleRen.Client.Settings
{
    partial class IndexingSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexingSettings));
            this.gbIndexingSchedule = new System.Windows.Forms.GroupBox();
            this.cmbIndexDeltaTime = new System.Windows.Forms.ComboBox();
            this.lblLastIndex = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtIndexTime = new System.Windows.Forms.DateTimePicker();
            this.rbDontIndex = new System.Windows.Forms.RadioButton();
            this.rbSpecificTime = new System.Windows.Forms.RadioButton();
            this.rbWhenIdle = new System.Windows.Forms.RadioButton();
            this.btnReIndex = new TorleRen.Client.Controls.SplitButton();
            this.cntxMenuReindexOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prgIndexing = new VistaStyleProgressBar.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblFoderName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbIndexingSchedule.SuspendLayout();
            this.cntxMenuReindexOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbIndexingSchedule
            // 
            this.gbIndexingSchedule.Controls.Add(this.cmbIndexDeltaTime);
            this.gbIndexingSchedule.Controls.Add(this.lblLastIndex);
            this.gbIndexingSchedule.Controls.Add(this.label1);
            this.gbIndexingSchedule.Controls.Add(this.dtIndexTime);
            this.gbIndexingSchedule.Controls.Add(this.rbDontIndex);
            this.gbIndexingSchedule.Controls.Add(this.rbSpecificTime);
            this.gbIndexingSchedule.Controls.Add(this.rbWhenIdle);
            this.gbIndexingSchedule.Location = new System.Drawing.Point(14, 20);
            this.gbIndexingSchedule.Name = "gbIndexingSchedule";
            this.gbIndexingSchedule.Size = new System.Drawing.Size(406, 121);
            this.gbIndexingSchedule.TabIndex = 0;
            this.gbIndexingSchedule.TabStop = false;
            this.gbIndexingSchedule.Text = "Index Scheduling";
            // 
            // cmbIndexDeltaTime
            // 
            this.cmbIndexDeltaTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndexDeltaTime.FormattingEnabled = true;
            this.cmbIndexDeltaTime.Location = new System.Drawing.Point(302, 18);
            this.cmbIndexDeltaTime.Name = "cmbIndexDeltaTime";
            this.cmbIndexDeltaTime.Size = new System.Drawing.Size(86, 21);
            this.cmbIndexDeltaTime.TabIndex = 8;
            this.cmbIndexDeltaTime.SelectedIndexChanged += new System.EventHandler(this.cmbIndexDeltaTime_SelectedIndexChanged);
            // 
            // lblLastIndex
            // 
            this.lblLastIndex.AutoSize = true;
            this.lblLastIndex.Location = new System.Drawing.Point(120, 102);
            this.lblLastIndex.Name = "lblLastIndex";
            this.lblLastIndex.Size = new System.Drawing.Size(35, 13);
            this.lblLastIndex.TabIndex = 5;
            this.lblLastIndex.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Last Indexed Time:";
            // 
            // dtIndexTime
            // 
            this.dtIndexTime.CustomFormat = "HH:mm";
            this.dtIndexTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtIndexTime.Location = new System.Drawing.Point(123, 44);
            this.dtIndexTime.Name = "dtIndexTime";
            this.dtIndexTime.ShowUpDown = true;
            this.dtIndexTime.Size = new System.Drawing.Size(74, 20);
            this.dtIndexTime.TabIndex = 3;
            this.dtIndexTime.Value = new System.DateTime(2009, 11, 3, 1, 0, 0, 0);
            this.dtIndexTime.ValueChanged += new System.EventHandler(this.dtIndexTime_ValueChanged);
            // 
            // rbDontIndex
            // 
            this.rbDontIndex.AutoSize = true;
            this.rbDontIndex.Location = new System.Drawing.Point(20, 68);
            this.rbDontIndex.Name = "rbDontIndex";
            this.rbDontIndex.Size = new System.Drawing.Size(85, 17);
            this.rbDontIndex.TabIndex = 2;
            this.rbDontIndex.TabStop = true;
            this.rbDontIndex.Text = "Do not index";
            this.rbDontIndex.UseVisualStyleBackColor = true;
            this.rbDontIndex.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbSpecificTime
            // 
            this.rbSpecificTime.AutoSize = true;
            this.rbSpecificTime.Location = new System.Drawing.Point(20, 44);
            this.rbSpecificTime.Name = "rbSpecificTime";
            this.rbSpecificTime.Size = new System.Drawing.Size(96, 17);
            this.rbSpecificTime.TabIndex = 1;
            this.rbSpecificTime.TabStop = true;
            this.rbSpecificTime.Text = "At specific time";
            this.rbSpecificTime.UseVisualStyleBackColor = true;
            this.rbSpecificTime.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbWhenIdle
            // 
            this.rbWhenIdle.AutoSize = true;
            this.rbWhenIdle.Location = new System.Drawing.Point(20, 20);
            this.rbWhenIdle.Name = "rbWhenIdle";
            this.rbWhenIdle.Size = new System.Drawing.Size(276, 17);
            this.rbWhenIdle.TabIndex = 0;
            this.rbWhenIdle.TabStop = true;
            this.rbWhenIdle.Text = "When computer is idle and Inlook has not indexed for";
            this.rbWhenIdle.UseVisualStyleBackColor = true;
            this.rbWhenIdle.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // btnReIndex
            // 
            this.btnReIndex.AutoSize = true;
            this.btnReIndex.ContextMenuStrip = this.cntxMenuReindexOptions;
            this.btnReIndex.Location = new System.Drawing.Point(338, 169);
            this.btnReIndex.Name = "btnReIndex";
            this.btnReIndex.Size = new System.Drawing.Size(82, 23);
            this.btnReIndex.TabIndex = 1;
            this.btnReIndex.Text = "Index Now";
            this.btnReIndex.UseVisualStyleBackColor = true;
            this.btnReIndex.Click += new System.EventHandler(this.deltaToolStripMenuItem_Click_1);
            // 
            // cntxMenuReindexOptions
            // 
            this.cntxMenuReindexOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullToolStripMenuItem,
            this.deltaToolStripMenuItem});
            this.cntxMenuReindexOptions.Name = "cntxMenuReindexOptions";
            this.cntxMenuReindexOptions.Size = new System.Drawing.Size(188, 48);
            // 
            // fullToolStripMenuItem
            // 
            this.fullToolStripMenuItem.Name = "fullToolStripMenuItem";
            this.fullToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.fullToolStripMenuItem.Text = "Complete Index";
            this.fullToolStripMenuItem.Click += new System.EventHandler(this.fullToolStripMenuItem_Click);
            // 
            // deltaToolStripMenuItem
            // 
            this.deltaToolStripMenuItem.Name = "deltaToolStripMenuItem";
            this.deltaToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.deltaToolStripMenuItem.Text = "Delta From Last Index";
            this.deltaToolStripMenuItem.Click += new System.EventHandler(this.deltaToolStripMenuItem_Click_1);
            // 
            // prgIndexing
            // 
            this.prgIndexing.BackColor = System.Drawing.Color.Transparent;
            this.prgIndexing.Location = new System.Drawing.Point(14, 196);
            this.prgIndexing.Name = "prgIndexing";
            this.prgIndexing.Size = new System.Drawing.Size(406, 32);
            this.prgIndexing.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.prgIndexing.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(20, 161);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 3;
            // 
            // lblFoderName
            // 
            this.lblFoderName.Location = new System.Drawing.Point(17, 172);
            this.lblFoderName.Name = "lblFoderName";
            this.lblFoderName.Size = new System.Drawing.Size(300, 23);
            this.lblFoderName.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(551, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // IndexingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblFoderName);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.prgIndexing);
            this.Controls.Add(this.gbIndexingSchedule);
            this.Controls.Add(this.btnReIndex);
            this.Name = "IndexingSettings";
            this.Size = new System.Drawing.Size(570, 425);
            this.gbIndexingSchedule.ResumeLayout(false);
            this.gbIndexingSchedule.PerformLayout();
            this.cntxMenuReindexOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbIndexingSchedule;
        private System.Windows.Forms.RadioButton rbDontIndex;
        private System.Windows.Forms.RadioButton rbSpecificTime;
        private System.Windows.Forms.RadioButton rbWhenIdle;
        private System.Windows.Forms.DateTimePicker dtIndexTime;
        private TorleRen.Client.Controls.SplitButton btnReIndex;
        private System.Windows.Forms.ContextMenuStrip cntxMenuReindexOptions;
        private System.Windows.Forms.ToolStripMenuItem fullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deltaToolStripMenuItem;
        private VistaStyleProgressBar.ProgressBar prgIndexing;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblFoderName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblLastIndex;
        private System.Windows.Forms.ComboBox cmbIndexDeltaTime;
        private System.Windows.Forms.PictureBox pictureBox1;

    }
}
