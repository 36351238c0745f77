using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A tree of the stores of Outlook and their folders, to pick one folder (the archive root).
    /// Store nodes are not folders: only a folder node makes a SelectedFolder.
    /// </summary>
    public class OutlookFoldersTree : UserControl
    {
        public delegate void FolderSelectedHandler(object sender, string selectedFolderEntryID);

        /// <summary>
        /// Raised when the user selects a node; the entry ID is empty for a store node.
        /// </summary>
        public event FolderSelectedHandler FolderSelected;

        private TreeView trvFolders;

        public OutlookFoldersTree()
        {
            trvFolders = new TreeView();
            SuspendLayout();
            trvFolders.Dock = DockStyle.Fill;
            trvFolders.HideSelection = false;
            trvFolders.Name = "trvFolders";
            trvFolders.AfterSelect += new TreeViewEventHandler(trvFolders_AfterSelect);
            Controls.Add(trvFolders);
            ResumeLayout(false);
        }

        /// <summary>
        /// The folder of the selected node, or null when none or a store is selected.
        /// </summary>
        public InternalFolderIdentifier SelectedFolder
        {
            get { return trvFolders.SelectedNode == null ? null : trvFolders.SelectedNode.Tag as InternalFolderIdentifier; }
        }

        /// <summary>
        /// Fills the tree from Outlook's stores and selects the given folder when it is there.
        /// With mailFoldersOnly, folders that hold other items than mail are left out.
        /// </summary>
        public void Init(InternalFolderIdentifier selected, bool mailFoldersOnly)
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookFoldersTree Init");
            trvFolders.BeginUpdate();
            trvFolders.Nodes.Clear();
            foreach (Store store in OutlookUtils.OutlookApplication.Session.Stores)
            {
                TreeNode storeNode = trvFolders.Nodes.Add(store.DisplayName);
                AddFolders(storeNode, store.GetRootFolder(), selected, mailFoldersOnly);
                storeNode.Expand();
            }
            trvFolders.EndUpdate();
            LogWriter.GetLogger().WriteInfo("End OutlookFoldersTree Init");
        }

        private void AddFolders(TreeNode parentNode, MAPIFolder parentFolder, InternalFolderIdentifier selected, bool mailFoldersOnly)
        {
            foreach (MAPIFolder folder in parentFolder.Folders)
            {
                if (mailFoldersOnly && folder.DefaultItemType != OlItemType.olMailItem)
                {
                    continue;
                }
                TreeNode node = parentNode.Nodes.Add(folder.Name);
                node.Tag = new InternalFolderIdentifier(folder.EntryID, folder.StoreID, folder.Name);
                if (selected != null && selected.FolderEntryId == folder.EntryID && selected.FolderStoreId == folder.StoreID)
                {
                    trvFolders.SelectedNode = node;
                }
                AddFolders(node, folder, selected, mailFoldersOnly);
            }
        }

        private void trvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (FolderSelected != null)
            {
                InternalFolderIdentifier folder = e.Node.Tag as InternalFolderIdentifier;
                FolderSelected(this, folder == null ? String.Empty : folder.FolderEntryId);
            }
        }
    }
}
