/*
 * Holds a snapshot of one calendar appointment as plain values, so analysis code can read it
 * without going back to the live Outlook object. Three constructors fill it: one builds a free
 * placeholder slot from only a start and end, one copies fields from an Outlook AppointmentItem
 * and marks it a recurring instance, and one takes every field explicitly and marks it not an
 * instance. Attendee lists are filled through CopyRecipients, which passes each entry through the
 * InternalRecipient copy constructor into the item's own lists. Recipients merges required and
 * optional attendees into one table keyed by entry id, and Domains is derived from that table on
 * every read.
 */
namespace TorleRen.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using TorleRen.Utils;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Class holding the details for a calendar / appointment item.
    /// </summary>
    public class InternalAppointmentItem : BaseMailItem, IMailItem, IComparer<DateTime>
    {
        #region Members

        /// <summary>
        /// CreationTime
        /// </summary>
        private DateTime _CreationTime = DateTime.Now;

        /// <summary>
        /// Message class
        /// </summary>
        private string _MessageClass = "IPM.Appointment";

        /// <summary>
        /// Importance
        /// </summary>
        private OlImportance _Importance = OlImportance.olImportanceNormal;

        /// <summary>
        /// RequiredAttendees
        /// </summary>
        private List<InternalRecipient> _RequiredAttendees = new List<InternalRecipient>();

        /// <summary>
        /// OptionalAttendess
        /// </summary>
        private List<InternalRecipient> _OptionalAttendess = new List<InternalRecipient>();

        /// <summary>
        /// Busy Status
        /// </summary>
        private OlBusyStatus _BusyStatus = OlBusyStatus.olBusy;

        /// <summary>
        /// Child occurrences; starts as an empty list and is replaced only by the full constructor
        /// when it is given a non-empty list, so the property never returns null.
        /// </summary>
        private List<InternalAppointmentItem> _ChildRecurrances = new List<InternalAppointmentItem>();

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
        /// Gets a value indicating whether is recurring
        /// </summary>
        public bool IsRecurring
        {
            get { return this._IsRecurring; }
        }
        private bool _IsRecurring;

        /// <summary>
        /// Gets duration
        /// </summary>
        public int Duration
        {
            get { return this._Duration; }
        }
        private int _Duration;

        /// <summary>
        /// Gets importance
        /// </summary>
        public OlImportance Importance
        {
            get { return this._Importance; }
        }

        /// <summary>
        /// Gets start time
        /// </summary>
        public DateTime StartTime
        {
            get { return this._StartTime; }
        }
        private DateTime _StartTime;

        /// <summary>
        /// Gets end time
        /// </summary>
        public DateTime EndTime
        {
            get { return this._EndTime; }
        }
        private DateTime _EndTime;

        /// <summary>
        /// Gets folder entry id
        /// </summary>
        public string ParentFolderEntryId
        {
            get { return this._ParentFolderEntryId; }
        }
        private string _ParentFolderEntryId;

        /// <summary>
        /// Gets folder store Id
        /// </summary>
        public string ParentFolderStoreId
        {
            get { return this._ParentFolderStoreId; }
        }
        private string _ParentFolderStoreId;

        /// <summary>
        /// Organizer
        /// </summary>
        private InternalRecipient _Organizer;

        /// <summary>
        /// Gets organizer
        /// </summary>         
        public InternalRecipient Organizer
        {
            get { return this._Organizer; }
        }

        /// <summary>
        /// NumOfOccurrences
        /// </summary>
        private int _NumOfOccurrences;

        /// <summary>
        /// Gets num Of Occurrences
        /// </summary>
        public int NumOfOccurrences
        {
            get { return this._NumOfOccurrences; }
        }

        /// <summary>
        /// IsRecurringInstance
        /// </summary>
        private bool _IsRecurringInstance;

        /// <summary>
        /// Gets a value indicating whether is recurring instance
        /// </summary>
        public bool IsRecurringInstance
        {
            get { return this._IsRecurringInstance; }
        }

        /// <summary>
        /// Gets Busy Status
        /// </summary>
        public OlBusyStatus BusyStatus
        {
            get { return this._BusyStatus; }
        }

        /// <summary>
        /// Gets Recipts
        /// </summary>
        public Hashtable Recipients
        {
            // Builds a new table on every read, so adding to or removing from the result does not
            // change the item. Required attendees go in first, then optional ones; an EntryId
            // already present is skipped, so someone in both lists keeps the required entry.
            // Example: required A, B and optional B, C give three entries A, B and C, with B taken
            // from the required list.
            get
            {
                Hashtable recipients = new Hashtable();
                if (_RequiredAttendees != null)
                {
                    foreach (InternalRecipient recipient in _RequiredAttendees)
                    {
                        if (recipients.Contains(recipient.EntryId) == false)
                        {
                            recipients.Add(recipient.EntryId, recipient);
                        }
                    }
                }
                if (_OptionalAttendess != null)
                {
                    foreach (InternalRecipient recipient in _OptionalAttendess)
                    {
                        if (recipients.Contains(recipient.EntryId) == false)
                        {
                            recipients.Add(recipient.EntryId, recipient);
                        }
                    }
                }

                return recipients;
            }
        }

        /// <summary>
        /// Gets domains
        /// </summary>
        public List<string> Domains
        {
            // Lists each attendee domain once, comparing with plain string equality, so domains
            // that differ only in case count as separate entries. It reads Recipients, which
            // rebuilds its table each time. The organizer is not included because Recipients holds
            // only the required and optional attendees.
            get
            {
                List<string> Domains = new List<string>();
                foreach (InternalRecipient recipient in Recipients.Values)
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
        /// Gets a value indicating whether all day event
        /// </summary>
        public bool AllDayEvent
        {
            get { return this._AllDayEvent; }
        }
        private bool _AllDayEvent;

        /// <summary>
        /// Gets Sensitivity
        /// </summary>
        public OlSensitivity Sensitivity
        {
            get { return this._Sensitivity; }
        }
        private OlSensitivity _Sensitivity;
        public List<InternalAppointmentItem> ChildRecurrances
        {
            get { return this._ChildRecurrances; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InternalAppointmentItem class
        /// </summary>
        public InternalAppointmentItem(string folderEntryId,
            string storeEntryId,
            DateTime start,
            DateTime end)
        {
            // The placeholder gets a new GUID as its id instead of an Outlook entry id, so every
            // placeholder has its own distinct id.
            this._EntryId = System.Guid.NewGuid().ToString();
            this._StartTime = start;
            this._EndTime = end;
            this._ParentFolderEntryId = folderEntryId;
            this._ParentFolderStoreId = storeEntryId;
            // Overrides the olBusy default from the field declaration. Subject, organizer and
            // attendees stay empty.
            _BusyStatus = OlBusyStatus.olFree;
            // The duration is in whole minutes, with the fractional part cut off by the int cast.
            // Example: 09:00 to 10:30 gives 90, and 09:00 to 09:00:59 gives 0. An end before the
            // start gives a negative duration.
            _Duration = (int)(end - start).TotalMinutes;
            // Replaces the DateTime.Now default with the slot start, so placeholders carry a
            // creation time tied to the slot itself rather than to when the object was built.
            _CreationTime = start;
        }

        /// <summary>
        /// Initializes a new instance of the InternalAppointmentItem class
        /// </summary>
        /// <param name="appItem"></param>
        /// <param name="folderStoreId"></param>
        /// <param name="storeEntryId"></param>
        public InternalAppointmentItem(AppointmentItem appItem,
            string folderEntryId,
            string storeEntryId,
            int numOfOccurrences,
            List<InternalRecipient> requiredAttendees,
            List<InternalRecipient> optionalAttendees,
            InternalRecipient organizer,
            List<string> catIds)
        {
            // Each value is read from the interop object here, once, so later reads of this item
            // do not touch Outlook.
            this._EntryId = appItem.EntryID;
            this._Subject = appItem.Subject;
            this._CreationTime = appItem.CreationTime;
            this._MessageClass = appItem.MessageClass;
            this._IsRecurring = appItem.IsRecurring;
            this._Importance = appItem.Importance;
            this._StartTime = appItem.Start;
            this._EndTime = appItem.End;
            this._Duration = appItem.Duration;
            this._ParentFolderEntryId = folderEntryId;
            this._ParentFolderStoreId = storeEntryId;
            this._Organizer = organizer;
            _NumOfOccurrences = numOfOccurrences;
            // This constructor always marks the item as a recurring instance, whatever
            // appItem.IsRecurring says. The full constructor below always sets false.
            _IsRecurringInstance = true;
            _BusyStatus = appItem.BusyStatus;

            // Attendees are copied into this item's own lists. A null or empty source list leaves
            // the list empty.
            CopyRecipients(requiredAttendees, this._RequiredAttendees);
            CopyRecipients(optionalAttendees, this._OptionalAttendess);
            this._Sensitivity = appItem.Sensitivity;

            // catIds must not be null, because foreach over null throws a NullReferenceException.
            // Categories are appended in the given order, and duplicates are kept.
            foreach (string c in catIds)
            {
                this._AssignedCategories.Add(c);
            }

            this._AllDayEvent = appItem.AllDayEvent;
            this._ConversationIndex = appItem.ConversationIndex;
            this._ConversationTopic = appItem.ConversationTopic;            
        }

        /// <summary>
        /// Initializes a new instance of the InternalAppointmentItem class
        /// </summary>
        /// <param name="appItem"></param>
        /// <param name="folderStoreId"></param>
        /// <param name="storeEntryId"></param>
        public InternalAppointmentItem(string entryId,
            string subject,
            DateTime creationTime,
            string messageClass,
            bool isRecurring,
            OlImportance importance,
            int duration,
            DateTime startTime,
            DateTime endTime,
            string folderEntryId,
            string storeEntryId,
            List<InternalRecipient> requiredAttendees,
            List<InternalRecipient> optionalAttendees,
            InternalRecipient organizer,
            int numOfOccurrences,
            OlBusyStatus busyStatus,
            List<InternalAppointmentItem> childRecurrances,
            OlSensitivity sensitivity,
            List<string> catIds,
            bool allDayEvent,
            string conversationIndex,
            string conversationTopic)
        {
            _EntryId = entryId;
            _Subject = subject;
            _CreationTime = creationTime;
            _MessageClass = messageClass;
            _IsRecurring = isRecurring;
            _Importance = importance;
            _StartTime = startTime;
            _EndTime = endTime;
            _Duration = duration;
            _ParentFolderEntryId = folderEntryId;
            _ParentFolderStoreId = storeEntryId;
            _Organizer = organizer;
            CopyRecipients(requiredAttendees, _RequiredAttendees);
            CopyRecipients(optionalAttendees, _OptionalAttendess);
            _NumOfOccurrences = numOfOccurrences;
            _IsRecurringInstance = false;
            _BusyStatus = busyStatus;
            _Sensitivity = sensitivity;

            // When the list is null or empty, the declared empty list is kept. ToList makes a new
            // list, so changing the caller's list later does not change this one, but the child
            // items themselves are the same objects.
            if (childRecurrances != null && childRecurrances.Count > 0)
            {
                _ChildRecurrances = childRecurrances.ToList();
            }
            // As in the constructor above, catIds must not be null.
            foreach (string c in catIds)
            {
                _AssignedCategories.Add(c);
            }

            _AllDayEvent = allDayEvent;
            _ConversationIndex = conversationIndex;
            _ConversationTopic = conversationTopic;
        }

        public override string ToString()
        {
            // Gives "start - end : subject", using the default DateTime formatting of the current
            // culture. A null Subject leaves nothing after the colon.
            return string.Format("{0} - {1} : {2}", this.StartTime.ToString(), this.EndTime.ToString(), this.Subject);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Splits on commas and keeps empty entries and surrounding spaces. Example: "A, B,," adds
        /// "A", " B", "" and "". A null or empty string adds nothing.
        /// </summary>
        private void ParseCategories(string categories)
        {
            if (!string.IsNullOrEmpty(categories))
            {
                string[] CatArray = categories.Split(new string[] { "," }, StringSplitOptions.None);
                foreach (string c in CatArray)
                {
                    this._AssignedCategories.Add(c);
                }
            }
        }

        /// <summary>
        /// Appends to target a new InternalRecipient built from each source entry, so target holds
        /// its own objects. Any exception is logged and swallowed, and the constructor carries on
        /// with whatever recipients were added before the failure.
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
                LogWriter.GetLogger().WriteError("InternalAppointmentItem CopyRecipients Failed", ex);
            }
        }
        #endregion

        #region IMailItem Members

        /// <summary>
        /// Orders DateTime values ascending: -1 when x is earlier, 0 when equal and 1 when later,
        /// so the item can be passed as the IComparer to sort or search date lists.
        /// </summary>
        public int Compare(DateTime x, DateTime y)
        {
            if (x < y)
            {
                return -1;
            }
            else if (x == y)
            {
                return 0;
            }
            else if (x > y)
            {
                return 1;
            }

            return 0;
        }

        #endregion
    }
}
