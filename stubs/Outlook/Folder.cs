// Stand-in for the Outlook host's object model: folders and their item collections, kept in the
// mailbox file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class MAPIFolder
    {
        public string Name { get; set; }
        public string EntryID { get; set; }
        public string Description { get; set; }
        public OlItemType DefaultItemType { get; set; }
        /// <summary>Which default folder of its store this is, if any (mailbox file only).</summary>
        public OlDefaultFolders? DefaultFolder { get; set; }
        public OlShowItemCount ShowItemCount { get; set; } = OlShowItemCount.olShowUnreadItemCount;
        /// <summary>The search a search folder shows (mailbox file only; null for other folders).</summary>
        public Search SavedSearch { get; set; }
        public List<Folder> FolderList { get; set; } = new List<Folder>();
        public List<OutlookItem> ItemList { get; set; } = new List<OutlookItem>();

        [JsonIgnore] public Store Store { get; private set; }
        [JsonIgnore] public string StoreID { get { return Store.StoreID; } }
        [JsonIgnore] public object Parent { get; private set; }
        [JsonIgnore] public Application Application { get { return Store.Application; } }
        [JsonIgnore] public NameSpace Session { get { return Store.Application.Session; } }
        [JsonIgnore] public string FolderPath { get { return (Parent is MAPIFolder p ? p.FolderPath + "\\" : "\\\\") + Name; } }
        [JsonIgnore] public string FullFolderPath { get { return FolderPath; } }
        [JsonIgnore] public Folders Folders { get { return new Folders(this); } }
        /// <summary>A search folder's items are its search run now over the mailbox.</summary>
        [JsonIgnore] public Items Items { get { return new Items(this, SavedSearch == null ? ItemList : SavedSearch.Find().ToList()); } }

        internal void Attach(Store store, MAPIFolder parent)
        {
            Store = store;
            Parent = (object)parent ?? store;
            if (EntryID == null) EntryID = Application.NewId();
            if (SavedSearch != null) SavedSearch.Attach(store.Application);
            foreach (Folder f in FolderList) f.Attach(store, this);
            foreach (OutlookItem item in ItemList) item.Attach(this);
        }

        internal IEnumerable<MAPIFolder> Descendants()
        {
            return new[] { this }.Concat(FolderList.SelectMany(f => f.Descendants()));
        }

        internal void AddItem(OutlookItem item)
        {
            ItemList.Add(item);
            item.Attach(this);
        }

        /// <summary>The store's Deleted Items folder, when this folder is not already in it.</summary>
        internal MAPIFolder DeletedItemsOutside()
        {
            MAPIFolder deleted = Store.AllFolders().FirstOrDefault(f => f.DefaultFolder == OlDefaultFolders.olFolderDeletedItems);
            return deleted == null || deleted.Descendants().Contains(this) ? null : deleted;
        }

        /// <summary>As in Outlook: a folder goes to Deleted Items, and is removed for good from there (a search folder at once).</summary>
        public void Delete()
        {
            if (!(Parent is MAPIFolder parent)) throw new COMException("A store's root folder cannot be deleted");
            MAPIFolder deleted = SavedSearch == null ? DeletedItemsOutside() : null;
            parent.FolderList.Remove((Folder)this);
            if (deleted != null)
            {
                deleted.FolderList.Add((Folder)this);
                Attach(Store, deleted);
            }
        }

        /// <summary>The folder's items as a table; filter is a Jet or DASL restriction.</summary>
        public Table GetTable(object Filter = null, object TableContents = null)
        {
            bool hidden = TableContents != null && (OlTableContents)Convert.ToInt32(TableContents) == OlTableContents.olHiddenItems;
            // The mailbox holds no hidden (associated) items.
            IEnumerable<OutlookItem> rows = hidden ? new OutlookItem[0] : Items.List;
            return new Table(DefaultItemType, rows).Restrict(Filter as string);
        }
    }

    public class Folder : MAPIFolder { }

    public class Folders : OutlookCollection<Folder>
    {
        readonly MAPIFolder _Owner;
        internal Folders(MAPIFolder owner) : base(owner.FolderList) { _Owner = owner; }
        public MAPIFolder Parent { get { return _Owner; } }

        protected override Folder Find(object index)
        {
            if (index is string name)
            {
                Folder folder = List.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (folder == null) throw new ArgumentException("No folder named " + name);
                return folder;
            }
            return base.Find(index);
        }

        /// <summary>Type is an OlDefaultFolders value giving the kind of items; the parent's kind when absent.</summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            if (List.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("Cannot create the folder: " + Name + " already exists");
            var folder = new Folder { Name = Name, DefaultItemType = Type == null ? _Owner.DefaultItemType : ItemTypeOf((OlDefaultFolders)Convert.ToInt32(Type)) };
            List.Add(folder);
            folder.Attach(_Owner.Store, _Owner);
            return folder;
        }

        static OlItemType ItemTypeOf(OlDefaultFolders type)
        {
            switch (type)
            {
                case OlDefaultFolders.olFolderCalendar: return OlItemType.olAppointmentItem;
                case OlDefaultFolders.olFolderContacts: return OlItemType.olContactItem;
                case OlDefaultFolders.olFolderTasks: return OlItemType.olTaskItem;
                case OlDefaultFolders.olFolderJournal: return OlItemType.olJournalItem;
                case OlDefaultFolders.olFolderNotes: return OlItemType.olNoteItem;
                default: return OlItemType.olMailItem;
            }
        }
    }

    public class Items : OutlookCollection<OutlookItem>
    {
        readonly MAPIFolder _Owner;
        internal Items(MAPIFolder owner, List<OutlookItem> list) : base(list) { _Owner = owner; }
        public MAPIFolder Parent { get { return _Owner; } }
    }

    /// <summary>What every Outlook item shares (stand-in only; Outlook repeats these members on each item type).</summary>
    public abstract class OutlookItem
    {
        public string EntryID { get; set; }
        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public OlSensitivity Sensitivity { get; set; }
        public string ConversationIndex { get; set; }
        public string ConversationTopic { get; set; }

        [JsonIgnore] public MAPIFolder Folder { get; internal set; }
        [JsonIgnore] public object Parent { get { return Folder; } }
        [JsonIgnore] internal Application App { get; set; }
        [JsonIgnore] public Application Application { get { return App; } }
        [JsonIgnore] public NameSpace Session { get { return App.Session; } }

        /// <summary>The default folder a new item of this kind is saved in.</summary>
        internal abstract OlDefaultFolders HomeFolder { get; }

        /// <summary>When the item came into the mailbox, for items the mailbox file gives no CreationTime.</summary>
        internal virtual DateTime ArrivalTime { get { return DateTime.Now; } }

        internal virtual void Attach(MAPIFolder folder)
        {
            Folder = folder;
            App = folder.Application;
            if (EntryID == null) EntryID = Application.NewId();
            if (ConversationTopic == null) ConversationTopic = Subject;
            if (CreationTime == default(DateTime)) CreationTime = ArrivalTime;
            if (LastModificationTime == default(DateTime)) LastModificationTime = CreationTime;
        }

        /// <summary>Saves the item; a new item goes to the default folder of its kind in the default store.</summary>
        public virtual void Save()
        {
            LastModificationTime = DateTime.Now;
            if (Folder == null) App.Session.GetDefaultFolder(HomeFolder).AddItem(this);
        }

        /// <summary>Opens the item's window (stand-in: the host lists the items displayed).</summary>
        public void Display(object Modal = null) { App.DisplayedItems.Add(this); }

        /// <summary>Moves the item and returns it in its new folder.</summary>
        public object Move(MAPIFolder DestFldr)
        {
            if (Folder != null) Folder.ItemList.Remove(this);
            DestFldr.AddItem(this);
            return this;
        }

        /// <summary>As in Outlook: the item goes to Deleted Items, and is removed for good from there.</summary>
        public void Delete()
        {
            if (Folder == null) return;
            MAPIFolder deleted = Folder.DeletedItemsOutside();
            Folder.ItemList.Remove(this);
            if (deleted != null) deleted.AddItem(this);
            else Folder = null;
        }
    }

    /// <summary>Picks the item class from MessageClass when the mailbox file is read.</summary>
    class ItemConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) { return objectType == typeof(OutlookItem); }
        public override bool CanWrite { get { return false; } }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var json = Newtonsoft.Json.Linq.JObject.Load(reader);
            string messageClass = (string)json["MessageClass"] ?? "IPM.Note";
            OutlookItem item;
            if (messageClass.StartsWith("IPM.Appointment")) item = new AppointmentItem();
            else if (messageClass.StartsWith("IPM.Schedule.Meeting")) item = new MeetingItem();
            else if (messageClass.StartsWith("IPM.Contact")) item = new ContactItem();
            else if (messageClass == "IPM.Task" || messageClass.StartsWith("IPM.Task.")) item = new TaskItem();
            else item = new MailItem();
            serializer.Populate(json.CreateReader(), item);
            return item;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
    }
}
