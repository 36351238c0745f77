using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TorleRen.Utils
{
    /// <summary>
    /// Helpers over the running Outlook.
    /// </summary>
    public static class OutlookUtils
    {
        /// <summary>
        /// The Outlook the add-in runs in; set at start-up.
        /// </summary>
        public static Outlook.Application OutlookApplication { get; set; }

        /// <summary>
        /// Public suffixes of more than one label; any other address ends in a one-label suffix.
        /// Exception rules come first, as they win over the others.
        /// </summary>
        private static readonly List<TLDRule> _TLDRules = new[]
        {
            "!www.ck", "*.ck", "co.uk", "org.uk", "ac.uk", "gov.uk", "me.uk", "ltd.uk", "plc.uk", "net.uk",
            "com.au", "net.au", "org.au", "edu.au", "gov.au", "co.il", "org.il", "ac.il", "gov.il", "net.il",
            "co.jp", "ne.jp", "or.jp", "ac.jp", "co.nz", "org.nz", "com.br", "net.br", "co.za", "org.za",
            "com.cn", "net.cn", "co.in", "net.in", "com.mx", "com.tr", "com.ar", "co.kr", "com.sg", "com.hk"
        }.Select(r => new TLDRule(r)).OrderBy(r => r.Type == TLDRule.RuleType.Exception ? 0 : 1).ToList();

        /// <summary>
        /// Gives the registered domain of an e-mail address: its public suffix plus the label before
        /// it ("john@mail.example.co.uk" gives "example.co.uk"). An address with no '@' has none
        /// and gives an empty string.
        /// </summary>
        public static string ParseDomain(string address)
        {
            int at = address.LastIndexOf('@');
            if (at < 0)
                return string.Empty;

            string host = address.Substring(at + 1).Trim().ToLowerInvariant();
            string[] labels = host.Split('.');
            int suffixLabels = 1;
            foreach (TLDRule rule in _TLDRules)
            {
                if (host != rule.Name && !host.EndsWith("." + rule.Name))
                    continue;
                int ruleLabels = rule.Name.Split('.').Length;
                if (rule.Type == TLDRule.RuleType.Exception)
                {
                    suffixLabels = ruleLabels - 1;
                    break;
                }
                if (rule.Type == TLDRule.RuleType.Wildcard)
                    ruleLabels++;
                if (ruleLabels < labels.Length)
                    suffixLabels = Math.Max(suffixLabels, ruleLabels);
            }

            int take = Math.Min(labels.Length, suffixLabels + 1);
            return string.Join(".", labels, labels.Length - take, take);
        }

        /// <summary>
        /// The first day of the week set in Outlook's calendar options (FirstDOW); the culture's
        /// first day when Outlook has none.
        /// </summary>
        public static CDayOfWeek GetFirstDayOfWeek(string outlookVersion)
        {
            DayOfWeek firstDay = (DayOfWeek)GetCalendarOption(outlookVersion, "FirstDOW", (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
            return new CDayOfWeek(firstDay, firstDay.ToString().Substring(0, 2).ToUpperInvariant());
        }

        /// <summary>
        /// The working days and hours set in Outlook's calendar options: WorkDay (a mask of
        /// Outlook's OlDaysOfWeek, Monday to Friday when unset), CalDefStart and CalDefEnd (minutes
        /// from midnight, nine to six when unset).
        /// </summary>
        public static COutlookWorkingHours GetConfiguredWorkingDaysAndHours(string outlookVersion)
        {
            COutlookWorkingHours workingHours = new COutlookWorkingHours();
            int workDays = GetCalendarOption(outlookVersion, "WorkDay", 62);
            workingHours.OutlookWorkingDays = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Where(d => (workDays & (1 << (int)d)) != 0).ToList();
            workingHours.TotalStartMinuteFromMidnight = GetCalendarOption(outlookVersion, "CalDefStart", workingHours.TotalStartMinuteFromMidnight);
            workingHours.TotalEndMinuteFromMidnight = GetCalendarOption(outlookVersion, "CalDefEnd", workingHours.TotalEndMinuteFromMidnight);
            workingHours.OutlookStartHour = workingHours.OutlookStartHour.Date.AddMinutes(workingHours.TotalStartMinuteFromMidnight);
            workingHours.OutlookEndHour = workingHours.OutlookEndHour.Date.AddMinutes(workingHours.TotalEndMinuteFromMidnight);
            return workingHours;
        }

        /// <summary>
        /// One value of the given Outlook version's calendar options in the registry.
        /// </summary>
        private static int GetCalendarOption(string outlookVersion, string name, int defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + outlookVersion.Split('.')[0] + @".0\Outlook\Options\Calendar"))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// The stores of the running Outlook, the default store first.
        /// </summary>
        public static IEnumerable<Outlook.Store> BuildOrderedStores()
        {
            Outlook.NameSpace session = OutlookApplication.Session;
            string defaultStoreId = session.DefaultStore.StoreID;
            List<Outlook.Store> stores = new List<Outlook.Store>();
            foreach (Outlook.Store store in session.Stores)
                stores.Add(store);
            return stores.OrderBy(s => s.StoreID == defaultStoreId ? 0 : 1).ToList();
        }

        /// <summary>
        /// The header a task or appointment made from a mail starts its body with: who sent the
        /// mail, when, to whom, its subject and categories.
        /// </summary>
        public static string GenerateItemHeader(string sentOnBehalfOfName, DateTime sentOn, string to, string subject, string categories)
        {
            return string.Format("From: {0}\r\nSent: {1}\r\nTo: {2}\r\nSubject: {3}\r\nCategories: {4}\r\n\r\n",
                                 sentOnBehalfOfName, sentOn, to, subject, categories);
        }

        /// <summary>
        /// The header a task made from an appointment starts its body with; the recurrence line
        /// only for a recurring one (recurrenceType not empty).
        /// </summary>
        public static string GenerateAppItemHeader(string organizer, DateTime start, DateTime end, string requiredAttendees, string subject, string categories, string location, string recurrenceType)
        {
            string header = string.Format("Organizer: {0}\r\nStart: {1}\r\nEnd: {2}\r\nRequired Attendees: {3}\r\nSubject: {4}\r\nCategories: {5}\r\nLocation: {6}\r\n",
                                          organizer, start, end, requiredAttendees, subject, categories, location);
            if (!string.IsNullOrEmpty(recurrenceType))
                header += "Recurrence: " + recurrenceType + "\r\n";
            return header + "\r\n";
        }

        /// <summary>
        /// Creates and saves a task from a mail or appointment: the header, then the item's body.
        /// An appointment's task starts on its date (a mail passes DateTime.MinValue: no start).
        /// An assigned task is made an assignment; the task is saved and opened for the user to go
        /// on with (to add the assignee and send an assignment). Then the callback (when given)
        /// archives the source mail if the settings archive it when a task is created.
        /// </summary>
        public static Outlook.TaskItem CreateTask(string header, string subject, string body, string categories, DateTime date, bool assign, CleanItemCallback cleanCallback, object sourceItem)
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookUtils CreateTask");
            Outlook.TaskItem task = (Outlook.TaskItem)OutlookApplication.CreateItem(Outlook.OlItemType.olTaskItem);
            task.Subject = subject;
            task.Body = header + body;
            task.Categories = categories;
            if (date != DateTime.MinValue)
                task.StartDate = date;
            if (assign)
                task.Assign();
            task.Save();
            task.Display(false);
            InvokeCleanCallback(cleanCallback, sourceItem, GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask);
            LogWriter.GetLogger().WriteInfo("End OutlookUtils CreateTask");
            return task;
        }

        /// <summary>
        /// Creates a meeting from a mail: the mail's sender and recipients are invited, the
        /// header and body fill it, it starts at the next full hour for half an hour; it is saved
        /// and opened for the user to send. Then the callback (when given) archives the source mail
        /// if the settings archive it when a meeting is scheduled.
        /// </summary>
        public static Outlook.AppointmentItem CreateAppointment(string header, string subject, string body, string categories, CleanItemCallback cleanCallback, object sourceItem)
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookUtils CreateAppointment");
            Outlook.AppointmentItem appointment = (Outlook.AppointmentItem)OutlookApplication.CreateItem(Outlook.OlItemType.olAppointmentItem);
            appointment.Subject = subject;
            appointment.Body = header + body;
            appointment.Categories = categories;
            DateTime start = DateTime.Now.Date.AddHours(DateTime.Now.Hour + 1);
            appointment.Start = start;
            appointment.End = start.AddMinutes(30);
            Outlook.MailItem mail = sourceItem as Outlook.MailItem;
            if (mail != null)
            {
                appointment.MeetingStatus = Outlook.OlMeetingStatus.olMeeting;
                if (!string.IsNullOrEmpty(mail.SenderEmailAddress))
                    appointment.Recipients.Add(mail.SenderEmailAddress);
                foreach (Outlook.Recipient recipient in mail.Recipients)
                    appointment.Recipients.Add(recipient.Address);
            }
            appointment.Save();
            appointment.Display(false);
            InvokeCleanCallback(cleanCallback, sourceItem, GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenShedulingTime);
            LogWriter.GetLogger().WriteInfo("End OutlookUtils CreateAppointment");
            return appointment;
        }

        /// <summary>Archives through the callback only when archive is set and an archive folder is chosen.</summary>
        private static void InvokeCleanCallback(CleanItemCallback cleanCallback, object sourceItem, bool archive)
        {
            InternalFolderIdentifier archiveFolder = GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID;
            if (!archive || archiveFolder == null || string.IsNullOrEmpty(archiveFolder.FolderEntryId)
                || cleanCallback == null || cleanCallback.CleanItemFuncCallback == null)
                return;
            Outlook.MailItem mail = sourceItem as Outlook.MailItem
                                    ?? OutlookApplication.Session.GetItemFromID(cleanCallback.MailItemId, cleanCallback.MailItemStoreId) as Outlook.MailItem;
            if (mail != null)
                cleanCallback.CleanItemFuncCallback(mail, false);
        }

        /// <summary>
        /// A new mail with the given files attached, shown to the user when display is set.
        /// </summary>
        public static Outlook.MailItem CreateEmailWithAttachment(string to, string subject, string body, List<string> attachments, Outlook.OlAttachmentType attachmentType, string displayName, bool display)
        {
            Outlook.MailItem mail = (Outlook.MailItem)OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
            mail.To = to;
            mail.Subject = subject;
            mail.Body = body;
            foreach (string attachment in attachments)
                mail.Attachments.Add(attachment, attachmentType, 1, string.IsNullOrEmpty(displayName) ? null : displayName);
            if (display)
                mail.Display(false);
            return mail;
        }
    }
}
