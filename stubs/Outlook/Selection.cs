// Stand-in for the Outlook host's object model: what the user has selected or opened, as the
// ribbon and context menus hand it to the add-in (Selection, Inspector, attachments), and a mail's
// conversation, computed from the items of its store that share its ConversationTopic.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }
    public enum OlRecurrenceState { olApptNotRecurring = 0, olApptMaster = 1, olApptOccurrence = 2, olApptException = 3 }

    public delegate void ExplorerEvents_10_FolderSwitchEventHandler();
    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(Microsoft.Office.Core.CommandBar CommandBar, Selection Selection);
    public delegate void ApplicationEvents_11_FolderContextMenuDisplayEventHandler(Microsoft.Office.Core.CommandBar CommandBar, MAPIFolder Folder);

    /// <summary>The items selected in an explorer.</summary>
    public class Selection : OutlookCollection<object>
    {
        public Selection(Explorer parent, IEnumerable<object> items) : base(items.ToList()) { Parent = parent; }
        public object Parent { get; private set; }
    }

    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

    public class Attachment
    {
        public string DisplayName { get; set; }
        public string FileName { get; set; }
        public OlAttachmentType Type { get; set; }
    }

    /// <summary>A mail's attachments: files named by path (their content is not kept).</summary>
    public class Attachments : OutlookCollection<Attachment>
    {
        internal Attachments(List<Attachment> list) : base(list) { }
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string file = System.IO.Path.GetFileName((string)Source);
            var attachment = new Attachment { FileName = file, DisplayName = DisplayName as string ?? file, Type = Type == null ? OlAttachmentType.olByValue : (OlAttachmentType)Type };
            List.Add(attachment);
            return attachment;
        }
    }

    public class AttachmentSelection : OutlookCollection<Attachment>
    {
        public AttachmentSelection() : base(new List<Attachment>()) { }
    }

    /// <summary>An item's window; Close with olSave saves the item.</summary>
    public class Inspector
    {
        public Inspector(object item) { CurrentItem = item; }
        public object CurrentItem { get; private set; }
        public bool IsClosed { get; private set; }
        public AttachmentSelection AttachmentSelection { get; } = new AttachmentSelection();
        public void Close(OlInspectorClose SaveMode)
        {
            if (SaveMode == OlInspectorClose.olSave && CurrentItem is OutlookItem item) item.Save();
            IsClosed = true;
        }
    }

    public class SimpleItems : OutlookCollection<object>
    {
        internal SimpleItems(IEnumerable<object> items) : base(items.ToList()) { }
    }

    /// <summary>The mails of a store with one conversation topic; ordered by time, each the parent of the next.</summary>
    public class Conversation
    {
        readonly List<MessageItem> _Items;
        internal Conversation(MessageItem item)
        {
            _Items = item.Folder.Store.AllFolders().SelectMany(f => f.ItemList).OfType<MessageItem>()
                .Where(m => m.ConversationTopic == item.ConversationTopic).OrderBy(m => m.ReceivedTime).ToList();
        }
        public SimpleItems GetRootItems() { return new SimpleItems(_Items.Take(1)); }
        public SimpleItems GetChildren(object Item)
        {
            int i = _Items.IndexOf(Item as MessageItem);
            return new SimpleItems(i >= 0 && i + 1 < _Items.Count ? new object[] { _Items[i + 1] } : new object[0]);
        }
    }

    /// <summary>Type tests only.</summary>
    public class OutlookBarShortcut { public string Name { get; set; } }
    public class View { public string Name { get; set; } }
}
