/*
 * Supplies the context menu for one Outlook folder. The constructor fixes the folder and whether
 * it is the inbox, SetCommandBar hands in the command bar, and Build adds the entries to that bar,
 * so SetCommandBar has to run before Build. Each click handler then acts on the same stored folder
 * through the add-in's managers.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Utils;
using TorleRen.Client;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;

namespace TorleRen.UI
{
    public class FolderToolBarCntx : OBaseToolBar
    {
        private Folder _SelectedFolder;
        /// <summary>
        /// When true, Build leaves out the return-to-inbox entry.
        /// </summary>
        private bool _isInboxFolder;

        #region Constructor

        public FolderToolBarCntx(Folder selectedFolder, bool isInboxFolder)
            : base()
        {
            _SelectedFolder = selectedFolder;
            _isInboxFolder = isInboxFolder;
        }

        #endregion

        #region Private Members

        private string GetCaption()
        {
            string caption = string.Empty;

            return caption;
        }


        public void SetCommandBar(CommandBar oSTBar)
        {
            _OSTBar = oSTBar;
        }

        /// <summary>
        /// Adds the folder's entries to its context menu: apply rules, return to inbox (not on the
        /// inbox itself), clean.
        /// </summary>
        public void Build()
        {
            AddButton(_OSTBar.Controls, "ContextMenuFolderApplyRules", ResourceManager.GetString(Enums.ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_APPLY_RULES_FOLDER), RunFolderRulesClick);
            if (!_isInboxFolder)
                AddButton(_OSTBar.Controls, "ContextMenuFolderReturnToInbox", ResourceManager.GetString(Enums.ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_RETURN_TO_INBOX), ReturnToInboxClick);
            AddButton(_OSTBar.Controls, "ContextMenuFolderCleanFolder", ResourceManager.GetString(Enums.ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_CLEAN_FOLDER), CleanInboxClick);
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Applies the current rules only to items in a window that starts seven days before the
        /// click and ends at the click time. Any failure is logged and swallowed, so the menu click
        /// itself does not throw.
        /// </summary>
        public void RunFolderRulesClick(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                MAPIFolder folder = _SelectedFolder;

                AddInManager.Instance.FoldersManagerProp.ApplyCurrentRulesToFolder(new InternalFolder(folder as Folder, false), DateTime.Now.AddDays(-7), DateTime.Now);

            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager RunFolderRulesxClick Failed", ex);
            }
        }

        /// <summary>
        /// Passes the stored folder straight to the inbox cleaner. There is no try/catch here, so
        /// errors reach the caller.
        /// </summary>
        private void ReturnToInboxClick(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            AddInManager.Instance.InboxCleanerProp.ReturnItemsToInbox(_SelectedFolder);
        }

        /// <summary>
        /// Runs the target check first and then the read/unread check, both against the Outlook
        /// window, and either one failing ends the click before anything is cleaned. A false result
        /// from CleanFolder shows a warning box with the deferred-clean message.
        /// </summary>
        private void CleanInboxClick(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (!UIUtils.HandleInboxCleanerTargetValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
            {
                return;
            }

            if (!UIUtils.HandleInboxCleanerReadUnreadValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
            {
                return;
            }

            bool res = AddInManager.Instance.InboxCleanerProp.CleanFolder(_SelectedFolder);

            if (!res)
            {
                InlookMessageBox.ShowWarningMessageBox(Utils.Enums.ResourcesStrings.CLEAN_DEFFER_MSG_BOX, OutlookWin32Window.GetOutlookWindow());
            }
        }

        #endregion
    }
}
