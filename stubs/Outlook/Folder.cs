// Stand-in for the Outlook host's object model: folders and their item collections, kept in the
// mailbox file.
using System;
using System.Collections.Generic;
using System.Linq;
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
        public List<Folder> FolderList { get; set; } = new List<Folder>();
        public List<OutlookItem> ItemList { get; set; } = new List<OutlookItem>();

        [JsonIgnore] public Store Store { get; private set; }
        [JsonIgnore] public string StoreID { get { return Store.StoreID; } }
        [JsonIgnore] public object Parent { get; private set; }
        [JsonIgnore] public Application Application { get { return Store.Application; } }
        [JsonIgnore] public Application Session { get { return Store.Application; } }
        [JsonIgnore] public string FolderPath { get { return (Parent is MAPIFolder p ? p.FolderPath : "\\\\" + Store.DisplayName) + "\\" + Name; } }
        [JsonIgnore] public string FullFolderPath { get { return FolderPath; } }
        [JsonIgnore] public Folders Folders { get { return new Folders(this); } }
        [JsonIgnore] public Items Items { get { return new Items(this); } }

        internal void Attach(Store store, MAPIFolder parent)
        {
            Store = store;
            Parent = (object)parent ?? store;
            if (EntryID == null) EntryID = Application.NewId();
            foreach (Folder f in FolderList) f.Attach(store, this);
            foreach (OutlookItem item in ItemList) item.Attach(this);
        }

        internal IEnumerable<MAPIFolder> Descendants()
        {
            return new[] { this }.Concat(FolderList.SelectMany(f => f.Descendants()));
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
    }

    public class Items : OutlookCollection<OutlookItem>
    {
        readonly MAPIFolder _Owner;
        internal Items(MAPIFolder owner) : base(owner.ItemList) { _Owner = owner; }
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
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public OlSensitivity Sensitivity { get; set; }
        public string ConversationIndex { get; set; }
        public string ConversationTopic { get; set; }

        [JsonIgnore] public MAPIFolder Folder { get; private set; }
        [JsonIgnore] public object Parent { get { return Folder; } }
        [JsonIgnore] public Application Application { get { return Folder.Application; } }
        [JsonIgnore] public NameSpace Session { get { return Folder.Application.Session; } }

        internal virtual void Attach(MAPIFolder folder)
        {
            Folder = folder;
            if (EntryID == null) EntryID = Application.NewId();
            if (ConversationTopic == null) ConversationTopic = Subject;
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
            else item = new MailItem();
            serializer.Populate(json.CreateReader(), item);
            return item;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
    }
}
