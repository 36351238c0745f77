/*
 * Fills a results list with one row per inbox mail: its subject, its sender and the folder name
 * that the inbox cleaner's SimulateArchiveFolder returns for it under the settings passed to Init.
 * There are no rows until Init has run, and the only other action the form offers is closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// Shows, for each email of the inbox, the archive folder that the given (not yet saved)
    /// cleaner settings would move it to.
    /// </summary>
    public class CleaningSimulatorForm : BaseForm
    {
        private ListView lwResults;
        private ColumnHeader colSubject;
        private ColumnHeader colSender;
        private ColumnHeader colFolder;
        private InlookButton btnClose;

        public CleaningSimulatorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rows are cleared first, so calling Init again with other settings replaces the
        /// results instead of adding to them. The date range passed runs from DateTime.MinValue to
        /// the moment of the call, so age alone keeps no mail up to now out of the list.
        /// </summary>
        public void Init(TorleRen.Utils.InboxCleanerSettings settings)
        {
            LogWriter.GetLogger().WriteInfo("Begin CleaningSimulatorForm Init");
            lwResults.Items.Clear();
            MAPIFolder inbox = (MAPIFolder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
            List<InternalEMailItem> mails = AddInManager.Instance.MailManagerProp.RetrieveSpecificFolderMailItems(inbox.EntryID, inbox.StoreID, DateTime.MinValue, DateTime.Now, null, false);
            foreach (InternalEMailItem mail in mails)
            {
                ListViewItem item = new ListViewItem(mail.Subject);
                item.SubItems.Add(mail.RawSenderName);
                // The third column shows the text SimulateArchiveFolder returns, under the header
                // "Archive Folder".
                item.SubItems.Add(AddInManager.Instance.InboxCleanerProp.SimulateArchiveFolder(mail, settings));
                lwResults.Items.Add(item);
            }
            LogWriter.GetLogger().WriteInfo("End CleaningSimulatorForm Init");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lwResults = new System.Windows.Forms.ListView();
            this.colSubject = new System.Windows.Forms.ColumnHeader();
            this.colSender = new System.Windows.Forms.ColumnHeader();
            this.colFolder = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new TorleRen.Client.Controls.InlookButton();
            this.SuspendLayout();
            // 
            // lwResults
            // 
            this.lwResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lwResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colSubject, this.colSender, this.colFolder });
            this.lwResults.FullRowSelect = true;
            this.lwResults.Location = new System.Drawing.Point(12, 12);
            this.lwResults.Name = "lwResults";
            this.lwResults.Size = new System.Drawing.Size(620, 330);
            this.lwResults.TabIndex = 0;
            this.lwResults.UseCompatibleStateImageBehavior = false;
            this.lwResults.View = System.Windows.Forms.View.Details;
            // 
            // colSubject
            // 
            this.colSubject.Text = "Subject";
            this.colSubject.Width = 230;
            // 
            // colSender
            // 
            this.colSender.Text = "From";
            this.colSender.Width = 140;
            // 
            // colFolder
            // 
            this.colFolder.Text = "Archive Folder";
            this.colFolder.Width = 230;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(557, 352);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CleaningSimulatorForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(644, 387);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lwResults);
            this.Name = "CleaningSimulatorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inbox Cleaning Simulation";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
