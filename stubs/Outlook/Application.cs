// Stand-in for the Outlook host's object model (Microsoft.Office.Interop.Outlook). It works on a
// mailbox kept in a plain JSON file: Application.Load reads it, Application.Save writes it back.
// Every answer is computed from that mailbox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class _Application
    {
        /// <summary>The Outlook version the mailbox file names (e.g. "14.0.0.7015").</summary>
        public string Version { get; set; } = "14.0.0.7015";

        public List<Store> StoreList { get; set; } = new List<Store>();

        public List<Category> CategoryList { get; set; } = new List<Category>();

        [JsonIgnore] public NameSpace Session { get; private set; }

        public _Application() { Session = new NameSpace((Application)this); }

        public NameSpace GetNamespace(string type) { return Session; }

        [JsonIgnore] public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application
    {
        static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new ItemConverter() }
        };

        /// <summary>Opens a mailbox file (stand-in only: the host's part).</summary>
        public static Application Load(string path)
        {
            Application app = JsonConvert.DeserializeObject<Application>(File.ReadAllText(path), JsonSettings);
            foreach (Store store in app.StoreList)
                store.Attach(app);
            return app;
        }

        /// <summary>Writes the mailbox back to its file (stand-in only: the host's part).</summary>
        public void Save(string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(this, JsonSettings));
        }

        internal static string NewId() { return Guid.NewGuid().ToString("N").ToUpperInvariant(); }
    }

    public class _NameSpace
    {
        readonly Application _App;
        internal _NameSpace(Application app) { _App = app; }

        public Application Application { get { return _App; } }
        public Stores Stores { get { return new Stores(_App.StoreList); } }
        public Categories Categories { get { return new Categories(_App.CategoryList); } }

        public Store DefaultStore { get { return _App.StoreList.FirstOrDefault(); } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) { return DefaultStore.GetDefaultFolder(folderType); }

        public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore = null)
        {
            MAPIFolder folder = _App.StoreList.SelectMany(s => s.AllFolders()).FirstOrDefault(f => f.EntryID == entryIDFolder);
            if (folder == null) throw new ArgumentException("No folder with the given EntryID");
            return folder;
        }

        public object GetItemFromID(string entryIDItem, object entryIDStore = null)
        {
            foreach (MAPIFolder folder in _App.StoreList.SelectMany(s => s.AllFolders()))
                foreach (OutlookItem item in folder.ItemList)
                    if (item.EntryID == entryIDItem) return item;
            throw new ArgumentException("No item with the given EntryID");
        }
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

    public class Stores : OutlookCollection<Store>
    {
        internal Stores(List<Store> list) : base(list) { }
    }

    public class Store
    {
        public string DisplayName { get; set; }
        public string StoreID { get; set; }
        public string FilePath { get; set; }
        public OlExchangeStoreType ExchangeStoreType { get; set; } = OlExchangeStoreType.olNotExchange;
        public List<Folder> FolderList { get; set; } = new List<Folder>();

        [JsonIgnore] public Application Application { get; private set; }
        [JsonIgnore] public Application Parent { get { return Application; } }
        [JsonIgnore] public bool IsDataFileStore { get { return ExchangeStoreType == OlExchangeStoreType.olNotExchange; } }

        internal void Attach(Application app)
        {
            Application = app;
            if (StoreID == null) StoreID = Application.NewId();
            foreach (Folder f in FolderList) f.Attach(this, null);
        }

        internal IEnumerable<MAPIFolder> AllFolders() { return FolderList.SelectMany(f => f.Descendants()); }

        public MAPIFolder GetRootFolder() { return FolderList.First(); }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            MAPIFolder folder = AllFolders().FirstOrDefault(f => f.DefaultFolder == folderType);
            if (folder == null) throw new ArgumentException("The store has no folder of type " + folderType);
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
    }
}
