// Stand-in for the Outlook host's object model: mail, meeting, calendar, contact and task items,
// recipients, recurrence patterns and time zones, as the mailbox file describes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>What mail and meeting messages share (stand-in only).</summary>
    public abstract class MessageItem : OutlookItem
    {
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public DateTime SentOn { get; set; }
        [JsonProperty("ReceivedTime")] DateTime _ReceivedTime;
        /// <summary>When the message arrived; a message the user sent arrived when it was sent.</summary>
        [JsonIgnore] public DateTime ReceivedTime { get { return _ReceivedTime != default(DateTime) ? _ReceivedTime : SentOn; } set { _ReceivedTime = value; } }
        public bool UnRead { get; set; }
        public List<Recipient> RecipientList { get; set; } = new List<Recipient>();

        [JsonProperty("SentOnBehalfOfName")] string _SentOnBehalfOfName;
        /// <summary>The name the mail was sent as: the sender's own unless sent on someone's behalf.</summary>
        [JsonIgnore] public string SentOnBehalfOfName { get { return _SentOnBehalfOfName ?? SenderName; } set { _SentOnBehalfOfName = value; } }

        [JsonIgnore] public Recipients Recipients { get { return new Recipients(RecipientList, App); } }
        /// <summary>Setting it makes the names it lists ("a; b") the To recipients.</summary>
        [JsonIgnore] public string To
        {
            get { return Recipients.Text(OlMailRecipientType.olTo); }
            set
            {
                RecipientList.RemoveAll(r => r.Type == OlMailRecipientType.olTo);
                foreach (string name in (value ?? string.Empty).Split(';').Select(n => n.Trim()).Where(n => n.Length > 0))
                    RecipientList.Add(new Recipient { Name = name, Address = name, Type = OlMailRecipientType.olTo, App = App });
            }
        }
        /// <summary>
        /// CC and BCC here only read the recipient list and have no setter, unlike Outlook, where
        /// both can be set like To.
        /// </summary>
        [JsonIgnore] public string CC { get { return Recipients.Text(OlMailRecipientType.olCC); } }
        [JsonIgnore] public string BCC { get { return Recipients.Text(OlMailRecipientType.olBCC); } }
        /// <summary>Bytes of the message's text fields.</summary>
        [JsonIgnore] public int Size
        {
            // Size here counts only the UTF-8 bytes of these text fields and of the recipients'
            // names and addresses, so attachments and body format add nothing, unlike Outlook,
            // whose Size is the stored size of the whole item.
            get { return Encoding.UTF8.GetByteCount(string.Concat(Subject, Body, SenderName, SenderEmailAddress, Categories) + string.Concat(RecipientList.Select(r => r.Name + r.Address))); }
        }

        internal override OlDefaultFolders HomeFolder { get { return OlDefaultFolders.olFolderDrafts; } }
        internal override DateTime ArrivalTime
        {
            get { return ReceivedTime != default(DateTime) ? ReceivedTime : SentOn != default(DateTime) ? SentOn : base.ArrivalTime; }
        }
    }

    public class MailItem : MessageItem
    {
        public MailItem() { MessageClass = "IPM.Note"; }

        public List<UserProperty> UserPropertyList { get; set; } = new List<UserProperty>();
        [JsonIgnore] public UserProperties UserProperties { get { return new UserProperties(UserPropertyList); } }
        public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatPlain;
        public List<Attachment> AttachmentList { get; set; } = new List<Attachment>();
        [JsonIgnore] public Attachments Attachments { get { return new Attachments(AttachmentList); } }

        /// <summary>The account of the mail's store, else the first account.</summary>
        [JsonIgnore] public Account SendUsingAccount
        {
            // This stub's SendUsingAccount can only be read, unlike Outlook's, which can also be
            // set to choose the sending account.
            get
            {
                Accounts accounts = Session.Accounts;
                return accounts.List.FirstOrDefault(a => Folder != null && a.DeliveryStoreID == Folder.StoreID) ?? accounts.List.FirstOrDefault();
            }
        }

        public Conversation GetConversation() { return Folder == null ? null : new Conversation(this); }
    }

    public class MeetingItem : MessageItem
    {
        public MeetingItem() { MessageClass = "IPM.Schedule.Meeting.Request"; }
    }

    public class UserProperty
    {
        public string Name { get; set; }
        public OlUserPropertyType Type { get; set; }
        public object Value { get; set; }
    }

    public class UserProperties : OutlookCollection<UserProperty>
    {
        internal UserProperties(List<UserProperty> list) : base(list) { }

        /// <summary>By name, null when the item has no such property.</summary>
        protected override UserProperty Find(object index)
        {
            if (index is string name) return List.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            return base.Find(index);
        }

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            if (Find(Name) != null) throw new COMException("The item already has a property named " + Name);
            var property = new UserProperty { Name = Name, Type = Type, Value = string.Empty };
            List.Add(property);
            return property;
        }
    }

    public class ContactItem : OutlookItem
    {
        public ContactItem() { MessageClass = "IPM.Contact"; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email1Address { get; set; }
        public string Department { get; set; }
        public string CompanyName { get; set; }

        [JsonProperty("FullName")] string _FullName;
        [JsonIgnore] public string FullName { get { return _FullName ?? string.Join(" ", new[] { FirstName, LastName }.Where(n => !string.IsNullOrEmpty(n))); } set { _FullName = value; } }

        internal override OlDefaultFolders HomeFolder { get { return OlDefaultFolders.olFolderContacts; } }

        internal override void Attach(MAPIFolder folder)
        {
            if (Subject == null) Subject = FullName;
            base.Attach(folder);
        }
    }

    public class TaskItem : OutlookItem
    {
        public TaskItem() { MessageClass = "IPM.Task"; }

        public OlTaskStatus Status { get; set; }
        /// <summary>4501-01-01 is Outlook's "None".</summary>
        public DateTime StartDate { get; set; } = new DateTime(4501, 1, 1);
        public bool ReminderSet { get; set; }
        public DateTime ReminderTime { get; set; } = new DateTime(4501, 1, 1);
        /// <summary>Set by Assign: the task is an assignment, for the user to address to the assignee and send.</summary>
        public OlTaskDelegationState DelegationState { get; set; }

        internal override OlDefaultFolders HomeFolder { get { return OlDefaultFolders.olFolderTasks; } }

        public void Assign() { DelegationState = OlTaskDelegationState.olTaskDelegationUnknown; }
    }

    public class AppointmentItem : OutlookItem
    {
        public AppointmentItem() { MessageClass = "IPM.Appointment"; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public string Organizer { get; set; }
        public bool AllDayEvent { get; set; }
        public OlBusyStatus BusyStatus { get; set; } = OlBusyStatus.olBusy;
        /// <summary>The time zone id the meeting was made in (mailbox file only); the local zone when absent.</summary>
        public string TimeZoneId { get; set; }
        public RecurrencePattern Recurrence { get; set; }
        public List<Recipient> RecipientList { get; set; } = new List<Recipient>();

        [JsonProperty("MeetingStatus")] OlMeetingStatus? _MeetingStatus;
        /// <summary>An appointment with attendees is a meeting unless the mailbox says otherwise.</summary>
        [JsonIgnore] public OlMeetingStatus MeetingStatus
        {
            get { return _MeetingStatus ?? (RecipientList.Count > 0 ? OlMeetingStatus.olMeeting : OlMeetingStatus.olNonMeeting); }
            set { _MeetingStatus = value; }
        }

        /// <summary>The series an occurrence or exception belongs to.</summary>
        [JsonIgnore] internal AppointmentItem Master { get; set; }
        [JsonIgnore] internal DateTime OriginalDate { get; set; }

        /// <summary>
        /// Duration here is computed from Start and End and cannot be set, unlike Outlook, where
        /// setting Duration moves End.
        /// </summary>
        [JsonIgnore] public int Duration { get { return (int)(End - Start).TotalMinutes; } }
        [JsonIgnore] public bool IsRecurring { get { return Recurrence != null || Master != null; } }
        [JsonIgnore] public OlRecurrenceState RecurrenceState
        {
            // Any item with a Master gives olApptOccurrence here, even after Save has listed it as
            // an exception, and olApptException is never returned, unlike Outlook, which reports a
            // changed occurrence as an exception.
            get { return Recurrence != null ? OlRecurrenceState.olApptMaster : Master == null ? OlRecurrenceState.olApptNotRecurring : OlRecurrenceState.olApptOccurrence; }
        }
        [JsonIgnore] public Recipients Recipients { get { return new Recipients(RecipientList, App); } }
        [JsonIgnore] public string RequiredAttendees { get { return Recipients.Text(OlMailRecipientType.olTo); } }
        [JsonIgnore] public string OptionalAttendees { get { return Recipients.Text(OlMailRecipientType.olCC); } }
        [JsonIgnore] public TimeZone StartTimeZone
        {
            get { return new TimeZone(TimeZoneId == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId)); }
        }

        internal override OlDefaultFolders HomeFolder { get { return OlDefaultFolders.olFolderCalendar; } }

        public RecurrencePattern GetRecurrencePattern()
        {
            if (Master != null) return Master.GetRecurrencePattern();
            if (Recurrence == null)
                Recurrence = new RecurrencePattern { PatternStartDate = Start.Date, StartTime = Start, EndTime = End, NoEndDate = true };
            Recurrence.Attach(this);
            return Recurrence;
        }

        /// <summary>Saving an occurrence makes it an exception of its series, as in Outlook.</summary>
        public override void Save()
        {
            if (Master == null) { base.Save(); return; }
            LastModificationTime = DateTime.Now;
            RecurrencePattern pattern = Master.GetRecurrencePattern();
            if (!pattern.ExceptionList.Any(e => e.AppointmentItem == this))
                pattern.ExceptionList.Add(new Exception { OriginalDate = OriginalDate, AppointmentItem = this });
        }

        internal override void Attach(MAPIFolder folder)
        {
            base.Attach(folder);
            if (Recurrence != null) Recurrence.Attach(this);
        }

        /// <summary>This series' item on one date.</summary>
        internal AppointmentItem Occurrence(DateTime date)
        {
            var occurrence = (AppointmentItem)MemberwiseClone();
            occurrence.Start = date.Date + Recurrence.StartTime.TimeOfDay;
            occurrence.End = occurrence.Start + (Recurrence.EndTime - Recurrence.StartTime);
            occurrence.Recurrence = null;
            occurrence.RecipientList = new List<Recipient>(RecipientList);
            occurrence.Master = this;
            occurrence.OriginalDate = date.Date;
            return occurrence;
        }

        /// <summary>Gives an exception read from the mailbox file what it does not change from its series.</summary>
        internal void AttachAsException(AppointmentItem master, DateTime originalDate)
        {
            EntryID = master.EntryID;
            MessageClass = master.MessageClass;
            Subject = Subject ?? master.Subject;
            Organizer = Organizer ?? master.Organizer;
            Location = Location ?? master.Location;
            Categories = Categories ?? master.Categories;
            if (RecipientList.Count == 0) RecipientList = new List<Recipient>(master.RecipientList);
            if (Start == default(DateTime)) Start = originalDate.Date + master.Recurrence.StartTime.TimeOfDay;
            if (End == default(DateTime)) End = Start + (master.Recurrence.EndTime - master.Recurrence.StartTime);
            if (CreationTime == default(DateTime)) CreationTime = master.CreationTime;
            Folder = master.Folder;
            App = master.App;
            Master = master;
            OriginalDate = originalDate.Date;
        }
    }

    public class RecurrencePattern
    {
        public OlRecurrenceType RecurrenceType { get; set; }
        public DateTime PatternStartDate { get; set; }
        public DateTime PatternEndDate { get; set; } = new DateTime(4501, 1, 1);
        public bool NoEndDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public int Interval { get; set; } = 1;
        public int Instance { get; set; }
        public int DayOfMonth { get; set; }
        public int MonthOfYear { get; set; }
        public List<Exception> ExceptionList { get; set; } = new List<Exception>();

        [JsonIgnore] public AppointmentItem Parent { get; private set; }
        [JsonIgnore] public Application Application { get { return Parent.Application; } }
        [JsonIgnore] public Exceptions Exceptions { get { return new Exceptions(ExceptionList); } }
        /// <summary>How many dates the pattern gives from its start to its end date.</summary>
        [JsonIgnore] public int Occurrences { get { return Dates().Count(); } }

        internal void Attach(AppointmentItem parent)
        {
            Parent = parent;
            if (PatternStartDate == default(DateTime)) PatternStartDate = parent.Start.Date;
            if (StartTime == default(DateTime)) StartTime = parent.Start;
            if (EndTime == default(DateTime)) EndTime = parent.End;
            foreach (Exception exception in ExceptionList.Where(e => e.AppointmentItem != null))
                exception.AppointmentItem.AttachAsException(parent, exception.OriginalDate);
        }

        /// <summary>The series' item on that day: the changed one if it was changed; throws if the series has none that day.</summary>
        public AppointmentItem GetOccurrence(DateTime StartDate)
        {
            Exception exception = ExceptionList.FirstOrDefault(e => e.OriginalDate.Date == StartDate.Date);
            if (exception != null)
            {
                if (exception.Deleted) throw new COMException("The occurrence on " + StartDate.ToShortDateString() + " was deleted");
                return exception.AppointmentItem;
            }
            // Only the date part of StartDate is compared, here and in the exception lookup above,
            // unlike Outlook, whose GetOccurrence also needs the occurrence's start time.
            if (!Dates().TakeWhile(d => d <= StartDate.Date).Contains(StartDate.Date))
                throw new COMException("The series has no occurrence on " + StartDate.ToShortDateString());
            return Parent.Occurrence(StartDate);
        }

        /// <summary>The pattern's dates in order, from PatternStartDate to PatternEndDate. Yearly intervals count years.</summary>
        internal IEnumerable<DateTime> Dates()
        {
            DateTime start = PatternStartDate.Date, end = PatternEndDate.Date;
            int step = Math.Max(Interval, 1);
            int mask = (int)DayOfWeekMask;
            bool InMask(DateTime d) { return (mask & (1 << (int)d.DayOfWeek)) != 0; }
            int day = DayOfMonth > 0 ? DayOfMonth : start.Day;
            int month = MonthOfYear > 0 ? MonthOfYear : start.Month;
            switch (RecurrenceType)
            {
                case OlRecurrenceType.olRecursDaily:
                    // A day mask (every weekday) takes every matching day; otherwise every Interval days.
                    for (DateTime d = start; d <= end; d = d.AddDays(mask != 0 ? 1 : step))
                        if (mask == 0 || InMask(d)) yield return d;
                    break;
                case OlRecurrenceType.olRecursWeekly:
                    if (mask == 0) mask = 1 << (int)start.DayOfWeek;
                    for (DateTime week = start.AddDays(-(int)start.DayOfWeek); week <= end; week = week.AddDays(7 * step))
                        for (DateTime d = week; d < week.AddDays(7); d = d.AddDays(1))
                            if (d >= start && d <= end && InMask(d)) yield return d;
                    break;
                case OlRecurrenceType.olRecursMonthly:
                case OlRecurrenceType.olRecursMonthNth:
                case OlRecurrenceType.olRecursYearly:
                case OlRecurrenceType.olRecursYearNth:
                    bool yearly = RecurrenceType == OlRecurrenceType.olRecursYearly || RecurrenceType == OlRecurrenceType.olRecursYearNth;
                    bool nth = RecurrenceType == OlRecurrenceType.olRecursMonthNth || RecurrenceType == OlRecurrenceType.olRecursYearNth;
                    if (nth && mask == 0) mask = 1 << (int)start.DayOfWeek;
                    DateTime first = yearly ? new DateTime(start.Year, month, 1) : new DateTime(start.Year, start.Month, 1);
                    for (DateTime m = first; m <= end; m = yearly ? m.AddYears(step) : m.AddMonths(step))
                    {
                        DateTime d = nth ? NthDay(m, mask) : new DateTime(m.Year, m.Month, Math.Min(day, DateTime.DaysInMonth(m.Year, m.Month)));
                        if (d >= start && d <= end) yield return d;
                    }
                    break;
            }
        }

        /// <summary>The Instance-th day of the month in the mask; Instance 5 is the last.</summary>
        DateTime NthDay(DateTime month, int mask)
        {
            List<DateTime> days = Enumerable.Range(1, DateTime.DaysInMonth(month.Year, month.Month))
                .Select(d => new DateTime(month.Year, month.Month, d)).Where(d => (mask & (1 << (int)d.DayOfWeek)) != 0).ToList();
            return Instance >= 5 || Instance > days.Count ? days.Last() : days[Math.Max(Instance, 1) - 1];
        }
    }

    /// <summary>A changed or deleted occurrence of a recurring appointment.</summary>
    public class Exception
    {
        public DateTime OriginalDate { get; set; }
        public bool Deleted { get; set; }
        public AppointmentItem AppointmentItem { get; set; }
    }

    public class Exceptions : OutlookCollection<Exception>
    {
        internal Exceptions(List<Exception> list) : base(list) { }
    }

    /// <summary>Outlook's view of a time zone, computed from the system's zone of that id.</summary>
    public class TimeZone
    {
        readonly TimeZoneInfo _Zone;
        internal TimeZone(TimeZoneInfo zone) { _Zone = zone; }

        public string ID { get { return _Zone.Id; } }
        public string Name { get { return _Zone.DisplayName; } }
        public string StandardDesignation { get { return _Zone.StandardName; } }
        public string DaylightDesignation { get { return _Zone.DaylightName; } }
        /// <summary>Minutes to add to local standard time to get UTC.</summary>
        public int Bias { get { return -(int)_Zone.BaseUtcOffset.TotalMinutes; } }
        public int StandardBias { get { return 0; } }
        public int DaylightBias
        {
            get
            {
                var rule = _Zone.GetAdjustmentRules().LastOrDefault();
                return rule == null ? 0 : -(int)rule.DaylightDelta.TotalMinutes;
            }
        }
    }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public class Recipient
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public OlDisplayType DisplayType { get; set; }
        public OlMailRecipientType Type { get; set; } = OlMailRecipientType.olTo;
        public bool Resolved { get; set; } = true;
        [JsonIgnore] public int Index { get; internal set; }
        [JsonIgnore] internal Application App { get; set; }

        [JsonProperty("EntryID")] string _EntryID;
        [JsonIgnore] public string EntryID { get { return _EntryID ?? AddressEntry?.ID; } set { _EntryID = value; } }

        /// <summary>The address book entry behind a resolved recipient: the entry of its ID or address, else a one-off SMTP entry.</summary>
        [JsonIgnore] public AddressEntry AddressEntry
        {
            get
            {
                if (!Resolved || App == null) return null;
                return App.Session.AllEntries().FirstOrDefault(e => _EntryID != null ? e.ID == _EntryID : e.Matches(Address ?? Name))
                    ?? (_EntryID != null ? AddressEntry.FromOneOffId(App, _EntryID) : null)
                    ?? (Address != null ? AddressEntry.OneOff(App, Name ?? Address, Address) : null);
            }
        }

        /// <summary>Resolves the name or address against the address book, then the contacts; an SMTP address resolves to itself.</summary>
        public bool Resolve()
        {
            string key = Address ?? Name;
            AddressEntry entry = App.AddressBook.FirstOrDefault(e => e.Matches(key))
                ?? App.Session.ContactEntries().FirstOrDefault(e => e.Matches(key))
                ?? (AddressEntry.IsSmtp(key) ? AddressEntry.OneOff(App, key, key) : null);
            Resolved = entry != null;
            if (Resolved)
            {
                Name = entry.Name;
                Address = entry.Address;
                _EntryID = entry.ID;
                DisplayType = entry.DisplayType;
            }
            return Resolved;
        }
    }

    public class Recipients : OutlookCollection<Recipient>
    {
        readonly Application _App;
        internal Recipients(List<Recipient> list, Application app) : base(list)
        {
            _App = app;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Index = i + 1;
                list[i].App = app;
            }
        }

        /// <summary>Adds an unresolved recipient by name or address.</summary>
        public Recipient Add(string Name)
        {
            var recipient = new Recipient { Name = Name, Resolved = false, App = _App, Index = List.Count + 1 };
            List.Add(recipient);
            return recipient;
        }

        internal string Text(OlMailRecipientType type)
        {
            return string.Join("; ", List.Where(r => r.Type == type).Select(r => r.Name ?? r.Address));
        }
    }
}
