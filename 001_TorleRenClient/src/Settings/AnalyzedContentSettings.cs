/*
 * A settings tab with two checked lists: the stores the add-in found, and Outlook's account
 * addresses. LoadSettings fills both and checks what GlobalSettings.AccountAndStoresOptions
 * already holds. ValidateData requires at least one check in each list, and SaveSettings writes
 * the checked items back. list_ItemCheck marks the tab as changed only outside loading, and that
 * flag decides whether saving shows a notice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// The stores whose folders are indexed and analysed, and the accounts that are the user's own
    /// addresses in the analyses (GlobalSettings.AccountAndStoresOptions).
    /// </summary>
    public class AnalyzedContentSettings : BaseSettingTab
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblStores;
        private CheckedListBox lstStores;
        private Label lblAccounts;
        private CheckedListBox lstAccounts;

        public AnalyzedContentSettings()
        {
            InitializeComponent();
            _SettingTabType = SettingsWindowTabs.ANALYZED_CONTENT_TAB;
        }

        /// <summary>
        /// The stores are those the add-in found in Outlook; the accounts are Outlook's.
        /// </summary>
        public override void LoadSettings()
        {
            // ItemCheck events raised while the lists are filled must not count as user changes,
            // so this flag mutes list_ItemCheck until loading ends.
            _IsLoading = true;
            lstStores.Items.Clear();
            foreach (InternalStoreInfo store in AddInManager.Instance.CurrentStores.Values)
            {
                // The item wraps the store object so SaveSettings can recover it through
                // ComboValue. It starts checked when its StoreId is among DefaultStores.
                lstStores.Items.Add(new ComboItemWithValue(store.Displayname, store), GlobalSettings.AccountAndStoresOptions.DefaultStores.Contains(store.StoreId));
            }
            lstAccounts.Items.Clear();
            foreach (Account account in OutlookUtils.OutlookApplication.Session.Accounts)
            {
                // Account items are plain SMTP address strings, which SaveSettings relies on when
                // it reads CheckedItems as strings.
                lstAccounts.Items.Add(account.SmtpAddress, GlobalSettings.AccountAndStoresOptions.IsAccountExists(account.SmtpAddress));
            }
            _IsLoading = false;
        }

        public override bool ValidateData(out ResourcesStrings errorMessage)
        {
            errorMessage = ResourcesStrings.NONE;
            // Stores are checked first, so with both lists empty the error is NO_SELECTED_FOLDERS.
            if (lstStores.CheckedItems.Count == 0)
            {
                errorMessage = ResourcesStrings.NO_SELECTED_FOLDERS;
                return false;
            }
            if (lstAccounts.CheckedItems.Count == 0)
            {
                errorMessage = ResourcesStrings.NO_SELECTED_ACCOUNTS;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Outside the configuration wizard, which indexes next, a change asks for a new index.
        /// </summary>
        public override void SaveSettings()
        {
            List<string> stores = new List<string>();
            // The loop walks every item, not just the checked ones, so an unchecked store gets
            // IsSelected false as well.
            for (int i = 0; i < lstStores.Items.Count; i++)
            {
                InternalStoreInfo store = (InternalStoreInfo)((ComboItemWithValue)lstStores.Items[i]).ComboValue;
                store.IsSelected = lstStores.GetItemChecked(i);
                if (store.IsSelected)
                {
                    stores.Add(store.StoreId);
                }
            }
            List<string> accounts = new List<string>();
            foreach (string account in lstAccounts.CheckedItems)
            {
                accounts.Add(account);
            }
            // Both new lists replace the earlier ones whole.
            GlobalSettings.AccountAndStoresOptions.DefaultStores = stores;
            GlobalSettings.AccountAndStoresOptions.DefaultAccounts = accounts;

            // _IsUpdated is only set by list_ItemCheck, so the notice shows only after a user
            // click outside the wizard.
            if (_IsUpdated && !_isWizardMode)
            {
                InlookMessageBox.ShowInformationMessageBox(ResourcesStrings.ANALYSIS_SETTINGS_CHANGED, FindForm());
            }
        }

        private void list_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, but only the fact of a change is
            // recorded here.
            if (!_IsLoading)
            {
                _IsUpdated = true;
                OnSettingsChanged();
            }
        }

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
            this.lblStores = new System.Windows.Forms.Label();
            this.lstStores = new System.Windows.Forms.CheckedListBox();
            this.lblAccounts = new System.Windows.Forms.Label();
            this.lstAccounts = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lblStores
            // 
            this.lblStores.AutoSize = true;
            this.lblStores.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStores.Location = new System.Drawing.Point(4, 10);
            this.lblStores.Name = "lblStores";
            this.lblStores.Text = "Folders (stores) to analyze:";
            // 
            // lstStores
            // 
            this.lstStores.CheckOnClick = true;
            this.lstStores.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lstStores.Location = new System.Drawing.Point(7, 30);
            this.lstStores.Name = "lstStores";
            this.lstStores.Size = new System.Drawing.Size(520, 140);
            this.lstStores.TabIndex = 0;
            this.lstStores.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.list_ItemCheck);
            // 
            // lblAccounts
            // 
            this.lblAccounts.AutoSize = true;
            this.lblAccounts.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAccounts.Location = new System.Drawing.Point(4, 185);
            this.lblAccounts.Name = "lblAccounts";
            this.lblAccounts.Text = "Your e-mail accounts:";
            // 
            // lstAccounts
            // 
            this.lstAccounts.CheckOnClick = true;
            this.lstAccounts.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lstAccounts.Location = new System.Drawing.Point(7, 205);
            this.lstAccounts.Name = "lstAccounts";
            this.lstAccounts.Size = new System.Drawing.Size(520, 140);
            this.lstAccounts.TabIndex = 1;
            this.lstAccounts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.list_ItemCheck);
            // 
            // AnalyzedContentSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstAccounts);
            this.Controls.Add(this.lblAccounts);
            this.Controls.Add(this.lstStores);
            this.Controls.Add(this.lblStores);
            this.Name = "AnalyzedContentSettings";
            this.Size = new System.Drawing.Size(535, 360);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
