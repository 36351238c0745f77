namespace TorleRen.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TorleRen.Utils;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Class holding the details for an emailItem.
    /// </summary>
    public class InternalEMailItem : BaseMailItem, IMailItem
    {
        #region Members

        /// <summary>
        /// CreationTime
        /// </summary>
        private DateTime _CreationTime;

        /// <summary>
        /// Message class
        /// </summary>
        private string _MessageClass;

        /// <summary>
        /// Sender
        /// </summary>
        private InternalRecipient _Sender;

        /// <summary>
        /// To recipients
        /// </summary>
        private List<InternalRecipient> _To = new List<InternalRecipient>();

        /// <summary>
        /// Received time
        /// </summary>
        private DateTime _ReceivedTime;

        /// <summary>
        /// Importance
        /// </summary>
        private OlImportance _Importance;

        /// <summary>
        /// HasAttachments
        /// </summary>
        private bool _HasAttachments;

        /// <summary>
        /// UnRead
        /// </summary>
        private bool _UnRead;

        /// <summary>
        /// Size
        /// </summary>
        private int _Size;

        /// <summary>
        /// SentOn
        /// </summary>
        private DateTime _SentOn;

        /// <summary>
        /// Parent Folder Store Id
        /// </summary>
        private string _ParentFolderStoreId;

        /// <summary>
        /// Parent Folder Entry Id
        /// </summary>
        private string _ParentFolderEntryId;

        /// <summary>
        /// CC recipients
        /// </summary>
        private List<InternalRecipient> _Cc = new List<InternalRecipient>();

        /// <summary>
        /// BCC recipients
        /// </summary>
        private List<InternalRecipient> _Bcc = new List<InternalRecipient>();

        /// <summary>
        /// Assigned Categories
        /// </summary>
        private List<string> _AssignedCategories = new List<string>();

        /// <summary>
        /// String containing the conversation Id
        /// </summary>
        private string _ConversationIndex = string.Empty;

        /// <summary>
        /// Stirng containing the conversation topic
        /// </summary>
        private string _ConversationTopic = string.Empty;

        /// <summary>
        /// Sender name as given by the light constructor, kept apart from the resolved Sender; the
        /// full constructor leaves it empty.
        /// </summary>
        private string _RawSenderName = string.Empty;

        public string RawSenderName
        {
            get { return this._RawSenderName; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets entry id
        /// </summary>
        public string EntryId
        {
            get { return this._EntryId; }
        }
        private string _EntryId;

        /// <summary>
        /// Gets subject
        /// </summary>
        public string Subject
        {
            get { return this._Subject; }
        }
        private string _Subject;

        /// <summary>
        /// Gets conversation topic
        /// </summary>
        public string ConversationTopic
        {
            get { return this._ConversationTopic; }
        }


        /// <summary>
        /// Gets conversation index
        /// </summary>
        public string ConversationIndex
        {
            get { return this._ConversationIndex; }
        }

        /// <summary>
        /// Gets creation time
        /// </summary>
        public DateTime CreationTime
        {
            get { return this._CreationTime; }
        }

        /// <summary>
        /// Gets message class
        /// </summary>
        public string MessageClass
        {
            get { return this._MessageClass; }
        }

        /// <summary>
        /// Gets assigned categories
        /// </summary>
        public List<string> AssignedCategories
        {
            get { return this._AssignedCategories; }
        }

        /// <summary>
        /// Gets or sets To
        /// </summary>
        public List<InternalRecipient> To
        {
            get { return this._To; }
            set { this._To = value; }
        }

        /// <summary>
        /// Gets or sets CC
        /// </summary>
        public List<InternalRecipient> Cc
        {
            get { return this._Cc; }
            set { this._Cc = value; }
        }

        /// <summary>
        /// Gets or sets BCC
        /// </summary>
        public List<InternalRecipient> Bcc
        {
            get { return this._Bcc; }
            set { this._Bcc = value; }
        }

        /// <summary>
        /// Gets Recipts
        /// </summary>
        public List<InternalRecipient> Recipients
        {
            get
            {
                // Built on each read: To, then Cc, then Bcc, with no removal of duplicates. The
                // list setters accept null, so each one is checked.
                List<InternalRecipient> recipients = new List<InternalRecipient>();
                if (_To != null)
                {
                    recipients.AddRange(_To);
                }
                if (_Cc != null)
                {
                    recipients.AddRange(_Cc);
                }
                if (_Bcc != null)
                {
                    recipients.AddRange(_Bcc);
                }
                
                
                return recipients;
            }
        }

        /// <summary>
        /// Gets domains
        /// </summary>
        public List<string> Domains
        {
            get
            {
                List<string> Domains = new List<string>();
                // Each domain appears once, in the order the recipients are first met.
                foreach (InternalRecipient recipient in Recipients)
                {
                    if (!Domains.Contains(recipient.Domain))
                    {
                        Domains.Add(recipient.Domain);
                    }
                }

                return Domains;
            }
        }

        /// <summary>
        /// Gets or sets Sender
        /// </summary>
        public InternalRecipient Sender
        {
            get { return this._Sender; }
            set { this._Sender = value; }
        }

        /// <summary>
        /// Gets or sets received time
        /// </summary>
        public DateTime ReceivedTime
        {
            get { return this._ReceivedTime; }
            set { this._ReceivedTime = value; }
        }

        /// <summary>
        /// Gets or sets importance
        /// </summary>
        public OlImportance Importance
        {
            get { return this._Importance; }
            set { this._Importance = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether has attachments
        /// </summary>
        public bool HasAttachments
        {
            get { return this._HasAttachments; }
            set { this._HasAttachments = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether u n read
        /// </summary>
        public bool UnRead
        {
            get { return this._UnRead; }
            set { this._UnRead = value; }
        }

        /// <summary>
        /// Gets or sets size
        /// </summary>
        public int Size
        {
            get { return this._Size; }
            set { this._Size = value; }
        }

        /// <summary>
        /// Gets or sets sent on time
        /// </summary>
        public DateTime SentOn
        {
            get { return this._SentOn; }
            set { this._SentOn = value; }
        }

        /// <summary>
        /// Gets folder entry id
        /// </summary>
        public string ParentFolderEntryId
        {
            get { return this._ParentFolderEntryId; }
            set { this._ParentFolderEntryId = value; }
        }

        /// <summary>
        /// Gets folder store id
        /// </summary>
        public string ParentFolderStoreId
        {
            get { return this._ParentFolderStoreId; }
            set { this._ParentFolderStoreId = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InternalEMailItem class
        /// </summary>
        /// <param name="entryId"></param>
        /// <param name="subject"></param>
        /// <param name="creationTime"></param>
        /// <param name="messageClass"></param>
        /// <param name="to"></param>
        /// <param name="sender"></param>
        /// <param name="recievedTime"></param>
        /// <param name="importance"></param>
        /// <param name="hasAttachments"></param>
        /// <param name="unRead"></param>
        /// <param name="size"></param>
        /// <param name="sentOn"></param>
        /// <param name="folderEntryId"></param>
        /// <param name="folderStoreId"></param>
        public InternalEMailItem(string entryId,
            string subject,
            DateTime creationTime,
            string messageClass,
            List<InternalRecipient> to,
            InternalRecipient sender,
            DateTime recievedTime,
            OlImportance importance,
            bool hasAttachments,
            bool unRead,
            int size,
            DateTime sentOn,
            string folderEntryId,
            string folderStoreId,
            List<string> catids,
            List<InternalRecipient> cc,
            List<InternalRecipient> bcc,
            string conversationIndex,
            string conversationTopic)
        {
            this._EntryId = entryId;
            this._Subject = subject;
            this._CreationTime = creationTime;
            this._MessageClass = messageClass;

            // Recipients are copied into new objects, so the caller's lists and recipient objects
            // stay separate from this item.
            CopyRecipients(to, this._To);
            
            this._Sender = sender;
            this._ReceivedTime = recievedTime;
            this._Importance = importance;
            this._HasAttachments = hasAttachments;
            this._UnRead = unRead;
            this._Size = size;
            this._SentOn = sentOn;
            this._ParentFolderEntryId = folderEntryId;
            this._ParentFolderStoreId = folderStoreId;

            CopyRecipients(cc, this._Cc);

            // catids must not be null, or the foreach throws.
            foreach (string c in catids)
            {
                this._AssignedCategories.Add(c);
            }

            CopyRecipients(bcc, this._Bcc);

            this._ConversationIndex = conversationIndex;
            this._ConversationTopic = conversationTopic;
        }

        /// <summary>
        /// Initializes a new instance of the InternalEMailItem class
        /// </summary>
        /// <param name="entryId"></param>
        /// <param name="subject"></param>
        /// <param name="recievedTime"></param>
        /// <param name="senderName"></param>
        /// <param name="catids"></param>
        /// <param name="sender"></param>
        public InternalEMailItem(string entryId,
            string subject,
            DateTime recievedTime,
            string senderName,
            List<string> catids, InternalRecipient sender)
        {
            // Light form used when only the headers are known. Creation time, sent time and size
            // keep their defaults, and MessageClass stays null.
            this._EntryId = entryId;
            this._Subject = subject;
            this._ReceivedTime = recievedTime;
            this._RawSenderName = senderName;

            this._Sender = sender;

            // The subject doubles as the conversation topic, since no topic is passed in.
            this._ConversationTopic = subject;

            foreach (string c in catids)
            {
                this._AssignedCategories.Add(c);
            }
        }


        #endregion

        #region Override Methods

        public override string ToString()
        {
            if (_Sender != null)
            {
                // The sender is written out by its own ToString.
                return string.Format("{0} {1} {2}", this._ReceivedTime.ToString(), this._Sender, this.Subject);
            }
            else
            {
                return string.Format("{0} {1}", this._ReceivedTime.ToString(), this.Subject);
            }
        }
        /// <summary>
        /// Same copy rule as the full constructor: a null or empty source is skipped, and a failure
        /// is logged while the copies made so far are kept.
        /// </summary>
        private void CopyRecipients(List<InternalRecipient> source, List<InternalRecipient> target)
        {
            try
            {
                if (source == null || source.Count == 0)
                {
                    return;
                }

                foreach (InternalRecipient recipient in source)
                {
                    // Create a new copy of the recipient and pass it in to the list
                    target.Add(new InternalRecipient(recipient));
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("InternalEMailItem CopyRecipients Failed", ex);
            }
        }
        #endregion
    }
}
