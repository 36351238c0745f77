/*
 * Window listing the deferred mails that FoldersManager reports as due now, each shown as its
 * sent-on-behalf name and subject in a checked list. The return button moves the checked mails
 * into the account's default inbox and reloads the list. The query runs once from the constructor
 * and again after each successful return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// The defer window: the deferred mails that are due (FoldersManager.GetCurrentDueDateDeferedItems);
    /// the checked ones go back to the inbox.
    /// </summary>
    public class DeferItemReturn : Form
    {
        private CheckedListBox lstItems;
        private List<MailItem> _Items;

        public DeferItemReturn()
        {
            Text = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_DEFER_WINDOW);
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 300);
            // CheckOnClick lets a single click toggle a row's check box.
            lstItems = new CheckedListBox { Name = "lstItems", Location = new Point(12, 12), Size = new Size(396, 240), CheckOnClick = true };
            Button btnReturn = new Button { Name = "btnReturn", Text = ResourceManager.GetString(ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_RETURN_TO_INBOX), Location = new Point(200, 262), Width = 120 };
            Button btnClose = new Button { Name = "btnClose", Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(330, 262) };
            btnReturn.Click += btnReturn_Click;
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstItems, btnReturn, btnClose });
            CancelButton = btnClose;
            LoadItems();
        }

        /// <summary>
        /// The rows are added in the order of _Items, so a checked index is also the index of its
        /// mail in _Items.
        /// </summary>
        private void LoadItems()
        {
            _Items = AddInManager.Instance.FoldersManagerProp.GetCurrentDueDateDeferedItems();
            lstItems.Items.Clear();
            foreach (MailItem item in _Items)
                lstItems.Items.Add(string.Format("{0} - {1}", item.SentOnBehalfOfName, item.Subject));
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            try
            {
                MAPIFolder inbox = (MAPIFolder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
                // If a move throws, the mails moved before it stay moved, the error is only
                // logged, and the list is not reloaded.
                foreach (int index in lstItems.CheckedIndices)
                    _Items[index].Move(inbox);
                LoadItems();
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("DeferItemReturn btnReturn_Click Failed", ex);
            }
        }
    }
}
