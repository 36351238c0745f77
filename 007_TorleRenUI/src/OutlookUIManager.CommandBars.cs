/*
 * Builds the add-in's command-bar UI in Outlook. BuildCommandBarsPartial builds one toolbar on the
 * active explorer, keeps it in _ToolBars, and passes it the default item type of each folder the
 * explorer switches to. It also subscribes to the item and folder context-menu events. Each
 * handler clears _ContextMenuBars, builds the entries for the menu being shown into the CommandBar
 * that Outlook passes in, and keeps them in the list until the next menu replaces them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.UI
{
    /// <summary>
    /// The Outlook 2007 path: the explorer's toolbar, and the item and folder context menus
    /// Outlook raises ItemContextMenuDisplay / FolderContextMenuDisplay for.
    /// </summary>
    public partial class OutlookUIManager
    {
        private readonly List<OMainToolBar> _ToolBars = new List<OMainToolBar>();
        /// <summary>
        /// The entries of the context menu shown last; kept so their buttons stay wired.
        /// </summary>
        private readonly List<OBaseToolBar> _ContextMenuBars = new List<OBaseToolBar>();

        partial void BuildCommandBarsPartial()
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookUIManager BuildCommandBars");
            Explorer explorer = _Application.ActiveExplorer();
            OMainToolBar toolBar = new OMainToolBar();
            toolBar.Build(explorer);
            _ToolBars.Add(toolBar);
            // The lambda reads CurrentFolder at each switch, so the toolbar gets the item type of
            // the folder just entered.
            explorer.FolderSwitch += () => toolBar._oExplorer_FolderSwitch(explorer.CurrentFolder.DefaultItemType);
            _Application.ItemContextMenuDisplay += Application_ItemContextMenuDisplay;
            _Application.FolderContextMenuDisplay += Application_FolderContextMenuDisplay;
            // The start checked the licence before the toolbar subscribed to its events.
            AddInManagerProp.LicenseManager.CheckLicense();
            LogWriter.GetLogger().WriteInfo("End OutlookUIManager BuildCommandBars");
        }

        private void Application_ItemContextMenuDisplay(CommandBar commandBar, Selection selection)
        {
            _ContextMenuBars.Clear();
            // Only the first selected item decides the type: an AppointmentItem first gives
            // appointment entries, and anything else, including an empty selection, gives mail
            // entries. For example, a mail selected ahead of an appointment yields olMailItem.
            OlItemType itemType = selection.Count > 0 && selection[1] is AppointmentItem ? OlItemType.olAppointmentItem : OlItemType.olMailItem;
            var entries = new List<OPriorityContexMenuBar> { new OCreateTaskContexMenuBar(itemType, false) };
            // Mail also gets create-appointment and defer entries, so a mail menu has five entries
            // and an appointment menu has three.
            if (itemType == OlItemType.olMailItem)
            {
                entries.Add(new OCreateAppointmentContexMenuBar(itemType, false));
                entries.Add(new ODefferMailItemContexMenuBar(itemType, false, "ContextMenu"));
            }
            entries.Add(new OPriorityContexMenuBar(itemType, false, OConextMenuType.PriorityUser, "ContextMenu"));
            entries.Add(new OPriorityContexMenuBar(itemType, false, OConextMenuType.PriorityDomain, "ContextMenu"));
            foreach (OPriorityContexMenuBar entry in entries)
            {
                entry.Build(commandBar.Controls);
                _ContextMenuBars.Add(entry);
            }
        }

        private void Application_FolderContextMenuDisplay(CommandBar commandBar, MAPIFolder folder)
        {
            _ContextMenuBars.Clear();
            MAPIFolder inbox = (MAPIFolder)AddInManagerProp.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
            // The folder counts as the inbox only when the account's default inbox exists and its
            // EntryID equals the clicked folder's EntryID; a null inbox gives false.
            FolderToolBarCntx entry = new FolderToolBarCntx((Folder)folder, inbox != null && inbox.EntryID == folder.EntryID);
            entry.SetCommandBar(commandBar);
            entry.Build();
            _ContextMenuBars.Add(entry);
        }
    }
}
