// Stand-in for the Outlook host's object model: the explorer window, its current folder and the
// calendar module of its navigation pane, computed from the mailbox's calendar folders.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class Explorer
    {
        readonly Application _App;
        MAPIFolder _CurrentFolder;
        internal Explorer(Application app) { _App = app; }

        /// <summary>The folder the user looks at; the default inbox until the host selects another.</summary>
        public MAPIFolder CurrentFolder
        {
            get { return _CurrentFolder ?? _App.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox); }
            set { _CurrentFolder = value; }
        }

        public NavigationPane NavigationPane { get { return new NavigationPane(_App); } }

        /// <summary>The items the user selected (set by the host); none until the host selects some.</summary>
        public List<object> SelectedItems { get; } = new List<object>();
        public Selection Selection { get { return new Selection(this, SelectedItems); } }
        public AttachmentSelection AttachmentSelection { get; } = new AttachmentSelection();

        public event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch;

        /// <summary>The user opens another folder (stand-in only: the host's part).</summary>
        public void SelectFolder(MAPIFolder folder)
        {
            CurrentFolder = folder;
            SelectedItems.Clear();
            FolderSwitch?.Invoke();
        }

        /// <summary>The explorer's toolbars (Outlook 2007).</summary>
        public Microsoft.Office.Core.CommandBars CommandBars { get; } = new Microsoft.Office.Core.CommandBars();
    }

    public class NavigationPane
    {
        readonly Application _App;
        internal NavigationPane(Application app) { _App = app; }
        public NavigationModules Modules { get { return new NavigationModules(_App); } }
    }

    public class NavigationModules
    {
        readonly Application _App;
        internal NavigationModules(Application app) { _App = app; }

        public NavigationModule GetNavigationModule(OlNavigationModuleType ModuleType)
        {
            // Only the calendar gets its own module class here; Outlook returns a typed module,
            // such as MailModule or ContactsModule, for each kind.
            return ModuleType == OlNavigationModuleType.olModuleCalendar ? new CalendarModule(_App) : new NavigationModule(ModuleType);
        }
    }

    public class NavigationModule
    {
        internal NavigationModule(OlNavigationModuleType type) { NavigationModuleType = type; }
        public OlNavigationModuleType NavigationModuleType { get; private set; }
    }

    public class CalendarModule : NavigationModule
    {
        readonly Application _App;
        internal CalendarModule(Application app) : base(OlNavigationModuleType.olModuleCalendar) { _App = app; }

        /// <summary>"My Calendars": the calendars of the user's own stores; "People's Calendars": those of stores shared with the user.</summary>
        public NavigationGroups NavigationGroups
        {
            get
            {
                // The groups are rebuilt from the stores on each read and hold no user-made
                // groups, whereas in Outlook the user can add, rename and remove calendar groups.
                var groups = new List<NavigationGroup> { new NavigationGroup("My Calendars", OlGroupType.olMyFoldersGroup, Calendars(false)) };
                List<NavigationFolder> shared = Calendars(true);
                if (shared.Count > 0) groups.Add(new NavigationGroup("People's Calendars", OlGroupType.olPeopleFoldersGroup, shared));
                return new NavigationGroups(groups);
            }
        }

        List<NavigationFolder> Calendars(bool shared)
        {
            var folders = new List<NavigationFolder>();
            foreach (Store store in _App.StoreList.Where(s => s.IsShared == shared))
            {
                MAPIFolder deleted = store.AllFolders().FirstOrDefault(f => f.DefaultFolder == OlDefaultFolders.olFolderDeletedItems);
                foreach (MAPIFolder folder in store.GetRootFolder().Descendants())
                {
                    if (folder.DefaultItemType != OlItemType.olAppointmentItem || (deleted != null && deleted.Descendants().Contains(folder))) continue;
                    // A shared default calendar shows as its owner's (store's) name.
                    string name = shared && folder.DefaultFolder == OlDefaultFolders.olFolderCalendar ? store.DisplayName : folder.Name;
                    folders.Add(new NavigationFolder(folder, name));
                }
            }
            return folders;
        }
    }

    public class NavigationGroups : OutlookCollection<NavigationGroup>
    {
        internal NavigationGroups(List<NavigationGroup> list) : base(list) { }
    }

    public class NavigationGroup
    {
        readonly List<NavigationFolder> _Folders;
        internal NavigationGroup(string name, OlGroupType type, List<NavigationFolder> folders) { Name = name; GroupType = type; _Folders = folders; }
        public string Name { get; private set; }
        public OlGroupType GroupType { get; private set; }
        public NavigationFolders NavigationFolders { get { return new NavigationFolders(_Folders); } }
    }

    public class NavigationFolders : OutlookCollection<NavigationFolder>
    {
        internal NavigationFolders(List<NavigationFolder> list) : base(list) { }
    }

    public class NavigationFolder
    {
        internal NavigationFolder(MAPIFolder folder, string displayName) { Folder = folder; DisplayName = displayName; }
        public MAPIFolder Folder { get; private set; }
        public string DisplayName { get; private set; }
    }
}
