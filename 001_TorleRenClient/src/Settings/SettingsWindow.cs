/*
 * Builds the options dialog from six setting tabs, each placed on its own tab page and kept in
 * _Tabs in the order they were added. Every tab loads its settings only after all pages exist, and
 * then the page whose TabDetails matches the requested tab comes to front. Saving is all or
 * nothing: every tab validates before any tab saves, and the cache manager stores the result last.
 * A window opened on a thread of its own ends that thread's message loop when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// The pages of the settings window, as each tab names itself in TabDetails.
    /// </summary>
    public enum SettingsWindowTabs
    {
        /// <summary>
        /// The enum order differs from the order in which the constructor adds the pages; SelectTab
        /// finds a page by TabDetails, not by position.
        /// </summary>
        GENERAL_TAB,
        CATEGORIES_TAB,
        INBOX_CLEANER_TAB,
        INDEXING_TAB,
        MENU_TAB,
        ANALYZED_CONTENT_TAB
    }

    /// <summary>
    /// The options window: one page per settings tab, each loaded when the window opens. OK
    /// validates the tabs in order (the first error is shown on its page), saves every tab and
    /// stores the settings, and closes the window with DialogResult.OK.
    /// </summary>
    public class SettingsWindow : BaseForm
    {
        private bool _IsNewUIThread;
        /// <summary>
        /// Kept in the same order as the tab pages; validation, saving and SelectTab all walk this
        /// list.
        /// </summary>
        private List<BaseSettingTab> _Tabs = new List<BaseSettingTab>();

        private Panel pnlTop;
        private FormHeader formHeader1;
        private TabControl tabSettings;
        private Panel pnlBottom;
        private InlookButton btnOk;
        private InlookButton btnCancel;

        #region Constructors

        public SettingsWindow()
            : this(false)
        {
        }

        /// <summary>
        /// A window that runs on a UI thread of its own ends that thread's message loop when it
        /// closes.
        /// </summary>
        public SettingsWindow(bool isNewUIThread)
            : this(isNewUIThread, SettingsWindowTabs.GENERAL_TAB)
        {
        }

        public SettingsWindow(bool isNewUIThread, SettingsWindowTabs initialTab)
        {
            LogWriter.GetLogger().WriteInfo("Begin SettingsWindow");
            InitializeComponent();
            _IsNewUIThread = isNewUIThread;

            AddTab("General", new GeneralSettings());
            AddTab("Categories", new CategoriesSettings());
            AddTab("Analyzed Content", new AnalyzedContentSettings());
            AddTab("Inbox Cleaner", new InboxCleanerSettings());
            AddTab("Indexing", new IndexingSettings());
            AddTab("Outlook Menu", new OMenuSettings());
            // Loading waits until every tab has been added, so each tab already sits on its page
            // when it loads.
            foreach (BaseSettingTab tab in _Tabs)
            {
                tab.LoadSettings();
            }
            SelectTab(initialTab);
            LogWriter.GetLogger().WriteInfo("End SettingsWindow");
        }

        #endregion

        #region Properties

        public InlookButton BtnOk
        {
            get { return btnOk; }
        }

        public InlookButton BtnCancel
        {
            get { return btnCancel; }
        }

        #endregion

        #region Private methods

        private void AddTab(string title, BaseSettingTab tab)
        {
            TabPage page = new TabPage(title);
            page.BackColor = Color.FloralWhite;
            page.Controls.Add(tab);
            tabSettings.TabPages.Add(page);
            _Tabs.Add(tab);
        }

        /// <summary>
        /// tab.Parent is the TabPage that AddTab put the tab on, so the cast holds only for tabs
        /// added through AddTab. If no tab matches, the current page stays selected; if several
        /// match, the last one wins.
        /// </summary>
        private void SelectTab(SettingsWindowTabs tabType)
        {
            foreach (BaseSettingTab tab in _Tabs)
            {
                if (tab.TabDetails == tabType)
                {
                    tabSettings.SelectedTab = (TabPage)tab.Parent;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("Begin SettingsWindow Save");
            ResourcesStrings errorMessage;
            foreach (BaseSettingTab tab in _Tabs)
            {
                if (!tab.ValidateData(out errorMessage))
                {
                    // The failing page comes to front before the message, and returning here
                    // leaves the window open with no tab saved.
                    SelectTab(tab.TabDetails);
                    InlookMessageBox.ShowWarningMessageBox(errorMessage, this);
                    return;
                }
            }
            foreach (BaseSettingTab tab in _Tabs)
            {
                tab.SaveSettings();
            }
            // Reached only after every tab has passed validation and saved its settings.
            CacheManager.GetCacheManager().SaveSettings();
            LogWriter.GetLogger().WriteInfo("End SettingsWindow Save");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// ExitThread ends the message loop of the thread this handler runs on. For a window on the
        /// caller's own thread the flag is false, so that loop keeps running.
        /// </summary>
        private void SettingsWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_IsNewUIThread)
            {
                Application.ExitThread();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.formHeader1 = new TorleRen.Client.Controls.FormHeader();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOk = new TorleRen.Client.Controls.InlookButton();
            this.btnCancel = new TorleRen.Client.Controls.InlookButton();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.formHeader1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(680, 80);
            // 
            // formHeader1
            // 
            this.formHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formHeader1.Margin = new System.Windows.Forms.Padding(0);
            this.formHeader1.Name = "formHeader1";
            this.formHeader1.RightPanelVisible = false;
            // 
            // tabSettings
            // 
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(680, 35);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(517, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(598, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingsWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(680, 610);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dalbenex Time Management Options";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingsWindow_FormClosed);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
