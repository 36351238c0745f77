using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// "Suggest clean": the mails about to be archived, for the user to review; the checked
    /// ones are archived (InboxCleaner.ArchiveSpecificMailItem).
    /// </summary>
    public class MailArchiveSuggestion : Form
    {
        private CheckedListBox lstItems;
        private List<InternalEMailItem> _Items;

        public MailArchiveSuggestion(List<InternalEMailItem> items)
        {
            _Items = items;
            Text = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_SUGGEST);
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 300);
            lstItems = new CheckedListBox { Name = "lstItems", Location = new Point(12, 12), Size = new Size(396, 240), CheckOnClick = true };
            foreach (InternalEMailItem item in items)
                lstItems.Items.Add(item.ToString(), true);
            Button btnArchive = new Button { Name = "btnArchive", Text = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT), Location = new Point(250, 262) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(330, 262) };
            btnArchive.Click += btnArchive_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstItems, btnArchive, btnCancel });
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Opens the window (not modal) on the given mails.
        /// </summary>
        public static void ShowForm(List<InternalEMailItem> items)
        {
            new MailArchiveSuggestion(items).Show();
        }

        private void btnArchive_Click(object sender, EventArgs e)
        {
            foreach (int index in lstItems.CheckedIndices)
            {
                if (!AddInManager.Instance.InboxCleanerProp.ArchiveSpecificMailItem(_Items[index]))
                    LogWriter.GetLogger().WriteWarning("MailArchiveSuggestion archiving failed for " + _Items[index].EntryId);
            }
            Close();
        }
    }
}
