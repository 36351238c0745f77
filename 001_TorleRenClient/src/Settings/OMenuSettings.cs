/*
 * Lists the controls of the Outlook command bar named "TorleRen" as checkable tree nodes so the
 * user can show or hide each one. LoadSettings finds the bar, then adds a node for each control
 * with a non-blank caption and keeps the COM control in the node's Tag. Checking a node changes
 * that control's visibility at once. SaveSettings rebuilds the stored menu item list from the
 * nodes and releases the COM objects, so it relies on LoadSettings having filled the tree first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;

using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    public class OMenuSettings : BaseSettingTab
    {

        private System.ComponentModel.IContainer components;
        private TreeView trvOMenu;
        private Label label1;
        private CommandBar _Bar;

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.trvOMenu = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // trvOMenu
            // 
            this.trvOMenu.BackColor = System.Drawing.Color.FloralWhite;
            this.trvOMenu.CheckBoxes = true;
            this.trvOMenu.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.trvOMenu.FullRowSelect = true;
            this.trvOMenu.Location = new System.Drawing.Point(0, 48);
            this.trvOMenu.Name = "trvOMenu";
            this.trvOMenu.ShowNodeToolTips = true;
            this.trvOMenu.Size = new System.Drawing.Size(540, 302);
            this.trvOMenu.TabIndex = 1;
            this.trvOMenu.AfterCheck += trvOMenu_AfterCheck;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(4, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Adjust TorleRen Outlook Menu:";
            // 
            // OMenuSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trvOMenu);
            this.Name = "OMenuSettings";
            this.Size = new System.Drawing.Size(540, 350);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public OMenuSettings()
        {
            InitializeComponent();
            _SettingTabType = SettingsWindowTabs.MENU_TAB;
        }

        public override void SaveSettings()
        {
            // The list is cleared first so it holds only the current nodes, in tree order, with
            // nothing left from earlier saves.
            GlobalSettings.OutlookMenuOptions.MenuItems.Clear();
            foreach (TreeNode node in trvOMenu.Nodes)
            {
                CommandBarControl ctr = (CommandBarControl)node.Tag;

                GlobalSettings.OutlookMenuOptions.AddMenuItem(ctr.Tag, ctr.Visible);

                // Each control is released only after its Tag and visibility have been read.
                TorleRen.Utils.ComUtils.FinalReleaseComObject(ctr);
            }

            if (_Bar != null)
            {
                TorleRen.Utils.ComUtils.FinalReleaseComObject(_Bar);
            }
        }

        public override void LoadSettings()
        {
            GetTorleRenOToolBar();

            if (_Bar != null)
            {
                TreeNode node;
                foreach (CommandBarControl ctr in _Bar.Controls)
                {
                    // Controls with blank or whitespace-only captions get no node, so they are
                    // left out of the saved list.
                    if (ctr.Caption.Trim() != string.Empty)
                    {
                        node = new TreeNode();
                        node.Checked = ctr.Visible;
                        node.Tag = ctr;
                        node.Name = ctr.Tag;
                        node.Text = ctr.Caption;
                        trvOMenu.Nodes.Add(node);
                    }
                }
            }
            // This is cleared only after every node is built, so until then AfterCheck does not
            // set _IsUpdated.
            _IsLoading = false;
                    
        }

        public override bool ValidateData(out ResourcesStrings errorMessage)
        {
            errorMessage = new ResourcesStrings();
            // Nothing on this tab can fail validation.
            return true;
        }


        public void GetTorleRenOToolBar()
        {
            try
            {
                try
                {
                    // The indexer throws ArgumentException when no bar has this name; that case is
                    // logged as info and leaves _Bar null.
                    _Bar = (CommandBar)OutlookUtils.OutlookApplication.ActiveExplorer().CommandBars["TorleRen"];
                }
                catch (ArgumentException ex)
                {
                    _Bar = null; //no commandbar
                    LogWriter.GetLogger().WriteInfo("Could not find TorleRen CommandBar - Creating new one", ex);
                }

                if (_Bar != null)
                {
                    // Protection is removed so that control visibility can be changed from this
                    // tab.
                    _Bar.Protection = MsoBarProtection.msoBarNoProtection;
                }
            }
            catch (Exception ex)
            {
                // Any other failed Outlook call also leaves _Bar null, and LoadSettings then shows
                // an empty tree.
                _Bar = null; //no commandbar
                LogWriter.GetLogger().WriteError("Could not find TorleRen CommandBar", ex);
            }
        }

        void trvOMenu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CommandBarControl ctr = e.Node.Tag as CommandBarControl;
            if (ctr != null)
            {
                if (!_IsLoading)
                    _IsUpdated = true;

                // The live bar is changed right away, not at save time.
                ctr.Visible = e.Node.Checked;    
            }
            

        }
    }
}
