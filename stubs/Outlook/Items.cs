// Stand-in for the Outlook host's object model: mail and calendar items, recipients, recurrence
// patterns and time zones, as the mailbox file describes them.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Outlook
{
    public class MailItem : OutlookItem
    {
        public MailItem() { MessageClass = "IPM.Note"; }

        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedTime { get; set; }
        public bool UnRead { get; set; }
        public List<Recipient> RecipientList { get; set; } = new List<Recipient>();

        [JsonIgnore] public Recipients Recipients { get { return new Recipients(RecipientList); } }
        [JsonIgnore] public string To { get { return Recipients.Text(OlMailRecipientType.olTo); } }
        [JsonIgnore] public string CC { get { return Recipients.Text(OlMailRecipientType.olCC); } }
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

        [JsonIgnore] public int Duration { get { return (int)(End - Start).TotalMinutes; } }
        [JsonIgnore] public bool IsRecurring { get { return Recurrence != null; } }
        [JsonIgnore] public Recipients Recipients { get { return new Recipients(RecipientList); } }
        [JsonIgnore] public string RequiredAttendees { get { return Recipients.Text(OlMailRecipientType.olTo); } }
        [JsonIgnore] public string OptionalAttendees { get { return Recipients.Text(OlMailRecipientType.olCC); } }
        [JsonIgnore] public TimeZone StartTimeZone
        {
            get { return new TimeZone(TimeZoneId == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId)); }
        }

        public RecurrencePattern GetRecurrencePattern()
        {
            if (Recurrence == null)
                Recurrence = new RecurrencePattern { PatternStartDate = Start.Date, StartTime = Start, EndTime = End, NoEndDate = true };
            Recurrence.Attach(this);
            return Recurrence;
        }

        internal override void Attach(MAPIFolder folder)
        {
            base.Attach(folder);
            if (Recurrence != null) Recurrence.Attach(this);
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

        internal void Attach(AppointmentItem parent)
        {
            Parent = parent;
            if (PatternStartDate == default(DateTime)) PatternStartDate = parent.Start.Date;
            if (StartTime == default(DateTime)) StartTime = parent.Start;
            if (EndTime == default(DateTime)) EndTime = parent.End;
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
        public string EntryID { get; set; }
        public OlDisplayType DisplayType { get; set; }
        public OlMailRecipientType Type { get; set; } = OlMailRecipientType.olTo;
        public bool Resolved { get; set; } = true;
        [JsonIgnore] public int Index { get; internal set; }
    }

    public class Recipients : OutlookCollection<Recipient>
    {
        internal Recipients(List<Recipient> list) : base(list)
        {
            for (int i = 0; i < list.Count; i++) list[i].Index = i + 1;
        }

        internal string Text(OlMailRecipientType type)
        {
            return string.Join("; ", List.Where(r => r.Type == type).Select(r => r.Name ?? r.Address));
        }
    }
}
