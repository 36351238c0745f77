// Stand-in for the Outlook host's object model (Microsoft.Office.Interop.Outlook). It works on a
// mailbox kept in a plain JSON file: Application.Load reads it, Application.Save writes it back.
// Every answer is computed from that mailbox.
//
// Mailbox file shape (fields left out take Outlook's defaults):
//   { "Version": "14.0.0.7015",
//     "CategoryList": [ { "Name", "Color", "ShortcutKey" } ],
//     "AccountList": [ { "DisplayName", "UserName", "SmtpAddress", "AccountType", "DeliveryStoreID" } ]
//        (when absent: one account per own store named by an SMTP address),
//     "ExchangeConnectionMode": 700 (when absent: olCachedConnectedFull with an Exchange mailbox, else olNoExchange),
//     "AddressBook": [ Exchange entries of the global address list:
//        { "Name", "SmtpAddress", "Department",                         a user (AddressEntryUserType 0)
//          "AddressEntryUserType": 1, "Members": [ names or SMTP addresses ] }  a distribution list
//        "ID" and "Address" (the X500 address) are computed when absent ],
//     "StoreList": [ { "DisplayName", "StoreID", "ExchangeStoreType", "FilePath",
//                      "IsShared": true for another person's mailbox (its calendars are "People's folders"),
//                      "FolderList": [ folders under the store's root: { "Name", "EntryID", "DefaultFolder",
//                          "DefaultItemType", "ShowItemCount", "FolderList", "ItemList": [ items; the item
//                          class follows MessageClass: IPM.Note, IPM.Schedule.Meeting.Request, IPM.Appointment,
//                          IPM.Contact, IPM.Task ] } ],
//                      "SearchFolderList": [ saved searches: { "Name", "SavedSearch": { "Scope", "Filter", "SearchSubFolders" } } ] } ] }
// Contacts of the users' own stores are the address book's Contacts list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_11_NewMailExEventHandler(string EntryIDCollection);
    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);

    public class _Application
    {
        /// <summary>The Outlook version the mailbox file names (e.g. "14.0.0.7015").</summary>
        public string Version { get; set; } = "14.0.0.7015";

        public List<Store> StoreList { get; set; } = new List<Store>();

        public List<Category> CategoryList { get; set; } = new List<Category>();

        public List<AddressEntry> AddressBook { get; set; } = new List<AddressEntry>();

        public List<Account> AccountList { get; set; } = new List<Account>();

        [JsonProperty("ExchangeConnectionMode")] internal OlExchangeConnectionMode? ConnectionMode;

        [JsonIgnore] public NameSpace Session { get; private set; }

        /// <summary>The items whose window Display opened (stand-in only: the host shows them).</summary>
        [JsonIgnore] public List<OutlookItem> DisplayedItems { get; } = new List<OutlookItem>();

        Explorer _Explorer;

        public _Application() { Session = new NameSpace((Application)this); }

        public NameSpace GetNamespace(string type) { return Session; }

        [JsonIgnore] public Application Application { get { return (Application)this; } }

        public Explorer ActiveExplorer() { return _Explorer ?? (_Explorer = new Explorer(Application)); }

        /// <summary>A new, unsaved item; its Save puts it in the default folder of its type.</summary>
        public object CreateItem(OlItemType ItemType)
        {
            OutlookItem item;
            switch (ItemType)
            {
                case OlItemType.olMailItem: item = new MailItem(); break;
                case OlItemType.olAppointmentItem: item = new AppointmentItem(); break;
                case OlItemType.olContactItem: item = new ContactItem(); break;
                case OlItemType.olTaskItem: item = new TaskItem(); break;
                default: throw new COMException("The stand-in cannot create items of type " + ItemType);
            }
            item.App = Application;
            item.CreationTime = item.LastModificationTime = DateTime.Now;
            return item;
        }

        /// <summary>Runs the DASL filter over the scope's folders at once; the results do not change afterwards.</summary>
        public Search AdvancedSearch(string Scope, object Filter = null, object SearchSubFolders = null, object Tag = null)
        {
            var search = new Search { Scope = Scope, Filter = Filter as string, SearchSubFolders = SearchSubFolders != null && Convert.ToBoolean(SearchSubFolders), Tag = Tag as string };
            search.Attach(Application);
            search.Run();
            return search;
        }

        /// <summary>The folders a search scope names: quoted folder paths, or names of the default store's folders, comma separated.</summary>
        internal IEnumerable<MAPIFolder> ScopeFolders(string scope, bool subFolders)
        {
            var folders = new List<MAPIFolder>();
            foreach (string part in scope.Split(','))
            {
                string name = part.Trim().Trim('\'', '"').Trim();
                MAPIFolder folder = StoreList.SelectMany(s => s.AllFolders()).FirstOrDefault(f => string.Equals(f.FolderPath, name, StringComparison.OrdinalIgnoreCase))
                    ?? Session.DefaultStore.AllFolders().FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (folder == null) throw new COMException("The search scope names no folder: " + name);
                folders.AddRange(subFolders ? folder.Descendants() : new[] { folder });
            }
            return folders.Distinct();
        }
    }

    public class Application : _Application
    {
        static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new WritableOnlyResolver(),
            Converters = { new ItemConverter() }
        };

        /// <summary>The mailbox file; data-file stores with no FilePath of their own live in it.</summary>
        [JsonIgnore] public string MailboxPath { get; private set; }

        public event ApplicationEvents_11_NewMailExEventHandler NewMailEx;
        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;
        public event ApplicationEvents_11_FolderContextMenuDisplayEventHandler FolderContextMenuDisplay;

        /// <summary>The user right-clicks items (Outlook 2007; stand-in only: the host's part); returns the menu shown.</summary>
        public Microsoft.Office.Core.CommandBar ShowItemContextMenu(Selection selection)
        {
            var bar = new Microsoft.Office.Core.CommandBar { Name = "Context Menu" };
            ItemContextMenuDisplay?.Invoke(bar, selection);
            return bar;
        }

        /// <summary>The user right-clicks a folder (Outlook 2007; stand-in only: the host's part); returns the menu shown.</summary>
        public Microsoft.Office.Core.CommandBar ShowFolderContextMenu(MAPIFolder folder)
        {
            var bar = new Microsoft.Office.Core.CommandBar { Name = "Folder Context Menu" };
            FolderContextMenuDisplay?.Invoke(bar, folder);
            return bar;
        }

        /// <summary>Opens a mailbox file (stand-in only: the host's part).</summary>
        public static Application Load(string path)
        {
            Application app = JsonConvert.DeserializeObject<Application>(File.ReadAllText(path), JsonSettings);
            app.MailboxPath = Path.GetFullPath(path);
            foreach (Store store in app.StoreList)
                store.Attach(app);
            foreach (AddressEntry entry in app.AddressBook)
                entry.App = app;
            foreach (Account account in app.AccountList)
                account.App = app;
            return app;
        }

        /// <summary>Writes the mailbox back to its file (stand-in only: the host's part).</summary>
        public void Save(string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(this, JsonSettings));
        }

        /// <summary>Delivers a message to a folder (the default inbox if none) and raises NewMailEx (stand-in only: the host's part).</summary>
        public void DeliverNewMail(MessageItem item, MAPIFolder folder = null)
        {
            if (item.ReceivedTime == default(DateTime)) item.ReceivedTime = DateTime.Now;
            item.UnRead = true;
            if (item.Folder != null) item.Folder.ItemList.Remove(item);
            (folder ?? Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox)).AddItem(item);
            NewMailEx?.Invoke(item.EntryID);
        }

        /// <summary>Sends a mail as the user does: raises ItemSend and, unless a handler cancels, files it in Sent Items (stand-in only).</summary>
        public bool Send(MailItem mail)
        {
            bool cancel = false;
            ItemSend?.Invoke(mail, ref cancel);
            if (cancel) return false;
            mail.SentOn = DateTime.Now;
            mail.UnRead = false;
            MAPIFolder sent = mail.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
            if (mail.Folder == null) sent.AddItem(mail);
            else mail.Move(sent);
            return true;
        }

        internal static string NewId() { return Guid.NewGuid().ToString("N").ToUpperInvariant(); }

        /// <summary>Only what can be set is written to the mailbox file; computed members are not.</summary>
        class WritableOnlyResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (!property.Writable) property.ShouldSerialize = o => false;
                return property;
            }
        }
    }

    public class _NameSpace
    {
        readonly Application _App;
        internal _NameSpace(Application app) { _App = app; }

        public Application Application { get { return _App; } }
        public Stores Stores { get { return new Stores(_App.StoreList); } }
        public Categories Categories { get { return new Categories(_App.CategoryList); } }

        public Store DefaultStore { get { return _App.StoreList.FirstOrDefault(); } }

        public Accounts Accounts
        {
            get
            {
                if (_App.AccountList.Count > 0) return new Accounts(_App.AccountList);
                return new Accounts(_App.StoreList.Where(s => !s.IsShared && s.ExchangeStoreType != OlExchangeStoreType.olExchangePublicFolder && AddressEntry.IsSmtp(s.DisplayName))
                    .Select(s => new Account
                    {
                        DisplayName = s.DisplayName, SmtpAddress = s.DisplayName, DeliveryStoreID = s.StoreID, App = _App,
                        UserName = _App.AddressBook.Where(e => e.Matches(s.DisplayName)).Select(e => e.Name).FirstOrDefault() ?? s.DisplayName,
                        AccountType = s.IsDataFileStore ? OlAccountType.olPop3 : OlAccountType.olExchange
                    }).ToList());
            }
        }

        public OlExchangeConnectionMode ExchangeConnectionMode
        {
            get
            {
                bool exchange = _App.StoreList.Any(s => s.ExchangeStoreType == OlExchangeStoreType.olPrimaryExchangeMailbox || s.ExchangeStoreType == OlExchangeStoreType.olExchangeMailbox);
                return _App.ConnectionMode ?? (exchange ? OlExchangeConnectionMode.olCachedConnectedFull : OlExchangeConnectionMode.olNoExchange);
            }
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) { return DefaultStore.GetDefaultFolder(folderType); }

        public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore = null)
        {
            MAPIFolder folder = _App.StoreList.SelectMany(s => s.AllFolders()).FirstOrDefault(f => f.EntryID == entryIDFolder);
            if (folder == null) throw new COMException("No folder with the given EntryID");
            return folder;
        }

        public object GetItemFromID(string entryIDItem, object entryIDStore = null)
        {
            foreach (MAPIFolder folder in _App.StoreList.SelectMany(s => s.AllFolders()))
                foreach (OutlookItem item in folder.ItemList)
                    if (item.EntryID == entryIDItem) return item;
            throw new COMException("No item with the given EntryID");
        }

        /// <summary>"Global Address List" (the mailbox's address book, when it has one) and "Contacts".</summary>
        public AddressLists AddressLists
        {
            get
            {
                var lists = new List<AddressList>();
                if (_App.AddressBook.Count > 0) lists.Add(new AddressList("Global Address List", _App.AddressBook));
                lists.Add(new AddressList("Contacts", ContactEntries().ToList()));
                return new AddressLists(lists);
            }
        }

        public AddressEntry GetAddressEntryFromID(string ID)
        {
            AddressEntry entry = AllEntries().FirstOrDefault(e => e.ID == ID) ?? AddressEntry.FromOneOffId(_App, ID);
            if (entry == null) throw new COMException("No address entry with the given ID");
            return entry;
        }

        public Recipient GetRecipientFromID(string EntryID)
        {
            AddressEntry entry = GetAddressEntryFromID(EntryID);
            return new Recipient { Name = entry.Name, Address = entry.Address, EntryID = entry.ID, DisplayType = entry.DisplayType, App = _App };
        }

        /// <summary>Contacts with an e-mail address in the folders of contacts of the user's own stores.</summary>
        internal IEnumerable<AddressEntry> ContactEntries()
        {
            return _App.StoreList.Where(s => !s.IsShared).SelectMany(s => s.AllFolders())
                .Where(f => f.DefaultItemType == OlItemType.olContactItem).SelectMany(f => f.ItemList.OfType<ContactItem>())
                .Where(c => !string.IsNullOrEmpty(c.Email1Address)).Select(c => AddressEntry.ForContact(_App, c));
        }

        internal IEnumerable<AddressEntry> AllEntries() { return _App.AddressBook.Concat(ContactEntries()); }
    }

    public class NameSpace : _NameSpace
    {
        internal NameSpace(Application app) : base(app) { }
    }

    /// <summary>One-based collection over a list, as Outlook's collections are.</summary>
    public class OutlookCollection<T> : IEnumerable
    {
        internal readonly List<T> List;
        internal OutlookCollection(List<T> list) { List = list; }
        public int Count { get { return List.Count; } }
        public T this[object index] { get { return Find(index); } }
        protected virtual T Find(object index) { return List[Convert.ToInt32(index) - 1]; }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public class Account
    {
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public string SmtpAddress { get; set; }
        public OlAccountType AccountType { get; set; }
        /// <summary>The store the account delivers to (mailbox file only).</summary>
        public string DeliveryStoreID { get; set; }
        [JsonIgnore] internal Application App { get; set; }
        [JsonIgnore] public Store DeliveryStore { get { return App.StoreList.FirstOrDefault(s => s.StoreID == DeliveryStoreID); } }
    }

    public class Accounts : OutlookCollection<Account>
    {
        internal Accounts(List<Account> list) : base(list) { }
    }

    public class Stores : OutlookCollection<Store>
    {
        internal Stores(List<Store> list) : base(list) { }
    }

    public class Store
    {
        public string DisplayName { get; set; }
        public string StoreID { get; set; }
        public OlExchangeStoreType ExchangeStoreType { get; set; } = OlExchangeStoreType.olNotExchange;
        public bool IsConversationEnabled { get; set; } = true;
        /// <summary>Another person's mailbox the user sees (mailbox file only).</summary>
        public bool IsShared { get; set; }
        /// <summary>The folders under the root folder.</summary>
        public List<Folder> FolderList { get; set; } = new List<Folder>();
        public List<Folder> SearchFolderList { get; set; } = new List<Folder>();

        [JsonProperty("FilePath")] string _FilePath;
        /// <summary>A data-file store with no file of its own named in the mailbox lives in the mailbox file.</summary>
        [JsonIgnore] public string FilePath { get { return _FilePath ?? (IsDataFileStore ? Application.MailboxPath : null); } set { _FilePath = value; } }

        Folder _Root, _Finder;

        [JsonIgnore] public Application Application { get; private set; }
        [JsonIgnore] public Application Parent { get { return Application; } }
        [JsonIgnore] public bool IsDataFileStore { get { return ExchangeStoreType == OlExchangeStoreType.olNotExchange; } }

        internal void Attach(Application app)
        {
            Application = app;
            if (StoreID == null) StoreID = Application.NewId();
            // The root folder carries the store's name, as Outlook's does; the search folders hang under a folder of their own.
            _Root = new Folder { Name = DisplayName, EntryID = "ROOT" + StoreID, FolderList = FolderList };
            _Finder = new Folder { Name = "Search Folders", EntryID = "FINDER" + StoreID, FolderList = SearchFolderList };
            _Root.Attach(this, null);
            _Finder.Attach(this, _Root);
        }

        internal IEnumerable<MAPIFolder> AllFolders() { return _Root.Descendants().Concat(_Finder.Descendants()); }

        public MAPIFolder GetRootFolder() { return _Root; }

        public Folders GetSearchFolders() { return _Finder.Folders; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            MAPIFolder folder = AllFolders().FirstOrDefault(f => f.DefaultFolder == folderType);
            // Outlook's own stores always have Drafts and Tasks; a mailbox file that leaves them out gets them when first asked for.
            if (folder == null && !IsShared && (folderType == OlDefaultFolders.olFolderDrafts || folderType == OlDefaultFolders.olFolderTasks))
            {
                Folder created = new Folder { Name = folderType == OlDefaultFolders.olFolderDrafts ? "Drafts" : "Tasks", DefaultFolder = folderType,
                                              DefaultItemType = folderType == OlDefaultFolders.olFolderDrafts ? OlItemType.olMailItem : OlItemType.olTaskItem };
                FolderList.Add(created);
                created.Attach(this, _Root);
                return created;
            }
            if (folder == null) throw new COMException("The store has no folder of type " + folderType);
            return folder;
        }
    }

    public class Category
    {
        public string Name { get; set; }
        public string CategoryID { get; set; } = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        public OlCategoryColor Color { get; set; }
        public OlCategoryShortcutKey ShortcutKey { get; set; }
    }

    public class Categories : OutlookCollection<Category>
    {
        internal Categories(List<Category> list) : base(list) { }
        protected override Category Find(object index)
        {
            if (index is string name) return List.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            return base.Find(index);
        }

        public Category Add(string Name, object Color = null, object ShortcutKey = null)
        {
            if (Find(Name) != null) throw new COMException("A category named " + Name + " already exists");
            var category = new Category { Name = Name, Color = (OlCategoryColor)Convert.ToInt32(Color ?? 0), ShortcutKey = (OlCategoryShortcutKey)Convert.ToInt32(ShortcutKey ?? 0) };
            List.Add(category);
            return category;
        }

        /// <summary>Index is one-based, or a category name.</summary>
        public void Remove(object Index)
        {
            Category category = Find(Index);
            if (category == null) throw new COMException("No such category");
            List.Remove(category);
        }
    }
}
