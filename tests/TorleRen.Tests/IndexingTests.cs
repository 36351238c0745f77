/*
 * Starts the add-in on a fresh copy of the sample mailbox and checks what full, delta and
 * interrupted background indexing passes write to the cache database. RunningAddIn loads the
 * mailbox, loads settings through the cache, turns timed indexing off, runs an optional
 * preparation and only then starts the add-in. Each test calls the indexing passes itself and
 * reads the results with Count. Tests share static add-in state and one database, so parallel test
 * runs are disabled and assertions select rows by their own IDs or subjects.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorleRen.Tests
{
    /// <summary>Starts the add-in as Outlook does, on a copy of the sample mailbox.</summary>
    static class RunningAddIn
    {
        /// <param name="prepare">Runs on the loaded mailbox, with the settings loaded, before Outlook starts the add-in.</param>
        public static Application Start(Action<Application> prepare = null)
        {
            // Each start copies the sample to a new temporary file, so changes a test makes to the
            // mailbox reach neither the sample nor another test.
            string mailbox = Path.GetTempFileName();
            File.Copy(Path.Combine(Paths.Root, "stubs/OutlookHost/sample-mailbox.json"), mailbox, true);
            Application application = Application.Load(mailbox);
            // Settings are loaded with the cache; the indexing timer then stays off, so each test
            // indexes when it says.
            CacheManager.GetCacheManager();
            GlobalSettings.IndexingOptions.IndexPeriod = Enums.IndexPeriod.Never;
            // The sample mailbox begins on 2026-11-02: the analysis period reaches back to it on any later day.
            GlobalSettings.AnalysisOptions.AnalyzeDurationInDays = Math.Max(45, (DateTime.Today - new DateTime(2026, 11, 1)).Days);
            // prepare runs before startup, so items it adds or changes are already there when the
            // add-in first reads the mailbox.
            if (prepare != null)
                prepare(application);
            // The add-in's background workers must not count as the test's pending operations.
            SynchronizationContext testContext = SynchronizationContext.Current;
            // The test's context is restored right after startup, so only work begun during
            // startup runs without it.
            SynchronizationContext.SetSynchronizationContext(null);
            new ThisAddIn(application).ThisAddIn_Startup(application, EventArgs.Empty);
            SynchronizationContext.SetSynchronizationContext(testContext);
            // Each start's background workers keep a pool thread for good, so the pool starts new
            // ones late; once a work item queued after them runs, they have begun their first pass.
            using (var queued = new ManualResetEvent(false))
            {
                ThreadPool.QueueUserWorkItem(_ => queued.Set());
                // Waits with no timeout for the queued item to run.
                queued.WaitOne();
            }
            return application;
        }

        /// <summary>
        /// Returns the first column of the first row as a long, so it also reads single numeric
        /// values, not only counts; a query with no rows gives 0.
        /// </summary>
        public static long Count(string sql)
        {
            return Convert.ToInt64(new SQLiteCommand(sql, CacheManager.GetCacheManager().DatabaseConnection).ExecuteScalar());
        }
    }

    public class IndexingTests
    {
        [Fact]
        public void FullIndexFillsTheCacheFromTheMailbox()
        {
            RunningAddIn.Start();
            var progress = new List<int>();
            bool? succeeded = null;

            // The progress callback records the total each time it is called, one call per folder,
            // and the completion callback records whether the pass succeeded.
            AddInManager.Instance.FullReindex((n, total) => progress.Add(total), s => { }, (ok, text) => succeeded = ok, f => { });

            Assert.True(succeeded);
            Assert.Equal(AddInManager.Instance.FoldersManagerProp.TotalNumberOfFolders, progress.Count);
            Assert.Equal(3, RunningAddIn.Count("SELECT COUNT(*) FROM MailIndex"));
            // The recurring series gives one calendar row per occurrence, nine within the analysis
            // period.
            Assert.Equal(9, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Weekly sync'"));
            Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Contract review' AND MeetingOrganizer = 'bob@partner.co.uk'"));
            // A foreground index keeps, of another sender's recipients, only the user's own address.
            Assert.Equal("dana@example.com", new SQLiteCommand("SELECT Address FROM Recipients WHERE ParentEntryId = 'M2'", CacheManager.GetCacheManager().DatabaseConnection).ExecuteScalar());
            Assert.Equal(2, RunningAddIn.Count("SELECT COUNT(*) FROM DomainItems WHERE EntryId = 'M1'"));
            // Other tests add recipients of their own to the same database.
            Assert.Equal(3, RunningAddIn.Count("SELECT COUNT(*) FROM CachedRecipients WHERE MailAddress IN ('dana@example.com', 'carol@example.com', 'bob@partner.co.uk')"));
            Assert.Equal(1, RunningAddIn.Count("SELECT NumberOfRecipients FROM tblAggregatedEmails WHERE EntryID = 'M2'"));
            Assert.Equal(44, RunningAddIn.Count("SELECT ResponseTime FROM MailIndex WHERE EntryID = 'M3'"));
        }

        [Fact]
        public void DeltaIndexAddsOnlyWhatIsNewAndKeepsTheFoldersIndexDates()
        {
            Application application = RunningAddIn.Start();
            AddInManager.Instance.FullReindex(null, null, null, null);
            // The full index's date is kept to show that the delta moves it forward.
            DateTime fullIndexDate = GlobalSettings.IndexingOptions.LastIndexDateTime;
            application.DeliverNewMail(new MailItem { EntryID = "NEW", Subject = "Invoice", SenderName = "Carol White", SenderEmailAddress = "carol@example.com",
                SentOn = DateTime.Now, RecipientList = { new Recipient { Name = "Dana Lee", Address = "dana@example.com" } } });

            AddInManager.Instance.DeltaReindex(null, null, null, null);

            Assert.Equal(4, RunningAddIn.Count("SELECT COUNT(*) FROM MailIndex"));
            Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM MailIndex WHERE EntryID = 'NEW'"));
            // Still nine: the delta adds no second copy of the calendar rows.
            Assert.Equal(9, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Weekly sync'"));
            DateTime deltaIndexDate = GlobalSettings.IndexingOptions.LastIndexDateTime;
            Assert.True(deltaIndexDate > fullIndexDate);
            // The folders are reloaded before the check, so the inbox date read is the one the
            // delta stored.
            AddInManager.Instance.FoldersManagerProp.Refresh(true, false);
            Assert.Equal(deltaIndexDate, AddInManager.Instance.FoldersManagerProp.InternalMailFolders["INBOX"].LastFolderIndexDate);
            Assert.Equal(5, RunningAddIn.Count("SELECT COUNT(*) FROM Folders"));
        }

        /// <summary>
        /// A background delta that the user interrupts must leave the calendar folder's index date
        /// behind the overall one, so the next pass still reads the meetings it skipped.
        /// </summary>
        [Fact]
        public void MeetingsComeInAfterABackgroundPassTheUserInterrupted()
        {
            RunningAddIn.Start();
            AddInManager.Instance.CacheManagerProp.Reset();
            // The user types in a terminal (a new one) while the background delta runs.
            using (new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite))
                AddInManager.Instance.DeltaReindex(null, null, null, null, true);
            // The delta above ran as a background pass, the final true, and stopped before
            // reaching the calendar.
            Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex"));
            Assert.True(AddInManager.Instance.FoldersManagerProp.PrivateCalendarFolders["CALENDAR"].LastFolderIndexDate < GlobalSettings.IndexingOptions.LastIndexDateTime);

            // The idle time can't be set past 15 minutes here; a foreground delta reads as the next background one would.
            AddInManager.Instance.DeltaReindex(null, null, null, null);

            Assert.Equal(9, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Weekly sync'"));
            Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Contract review'"));
        }

        /// <summary>
        /// Moving one occurrence before startup makes it an exception; the series must still list
        /// nine occurrences with exactly one at the new start, so the moved one is neither lost nor
        /// read at both times.
        /// </summary>
        [Fact]
        public void AMovedOccurrenceIsReadOnce()
        {
            RunningAddIn.Start(app =>
            {
                var moved = ((AppointmentItem)app.Session.GetItemFromID("A1")).GetRecurrencePattern().GetOccurrence(new DateTime(2026, 11, 9));
                moved.Start = new DateTime(2026, 11, 10, 10, 0, 0);
                moved.End = moved.Start.AddMinutes(30);
                moved.Save();
            });
            InternalFolder calendar = AddInManager.Instance.FoldersManagerProp.PrivateCalendarFolders["CALENDAR"];

            InternalAppointmentItem series = AddInManager.Instance.CalendarManagerProp.RetrieveSpecificFolderAppointmentItems(calendar.EntryID, calendar.StoreId,
                new DateTime(2026, 11, 1), new DateTime(2027, 1, 1), false, null, false).Single(a => a.EntryId == "A1");

            Assert.Equal(9, series.ChildRecurrances.Count);
            Assert.Single(series.ChildRecurrances, r => r.StartTime == new DateTime(2026, 11, 10, 10, 0, 0));
        }

        /// <summary>
        /// The same attendee is listed before the other one in the first meeting and after it in
        /// the second; with the user's own recipient at 0, its IndexInMessage is 1 then 2, so each
        /// meeting keeps its own recipient order.
        /// </summary>
        [Fact]
        public void AnAttendeeKeepsItsPlaceInEachMeeting()
        {
            var ids = new List<string>();
            RunningAddIn.Start(app =>
            {
                var carol = ("Carol White", "carol@example.com");
                var bob = ("Bob Stone", "bob@partner.co.uk");
                foreach (var attendees in new[] { new[] { carol, bob }, new[] { bob, carol } })
                {
                    var meeting = (AppointmentItem)app.CreateItem(OlItemType.olAppointmentItem);
                    meeting.Subject = "Seating";
                    meeting.Organizer = "Dana Lee";
                    // ids.Count grows as each meeting is saved, so the first starts at 9:00 and
                    // the second at 10:00.
                    meeting.Start = DateTime.Today.AddDays(-1).AddHours(9 + ids.Count);
                    meeting.End = meeting.Start.AddHours(1);
                    meeting.RecipientList.Add(new Recipient { Name = "Dana Lee", Address = "dana@example.com" });
                    foreach (var (name, address) in attendees)
                        meeting.RecipientList.Add(new Recipient { Name = name, Address = address });
                    meeting.Save();
                    ids.Add(meeting.EntryID);
                }
            });
            AddInManager.Instance.FullReindex(null, null, null, null);

            Assert.Equal(new long[] { 1, 2 }, ids.Select(id => RunningAddIn.Count("SELECT IndexInMessage FROM Recipients WHERE ParentEntryId = '" + id + "' AND Address = 'carol@example.com'")));
        }

        /// <summary>
        /// Two deltas after a full index must leave the calendar table at its row count, with a
        /// future meeting added before startup, and keep the ignore flag on series A1.
        /// </summary>
        [Fact]
        public void RepeatedDeltasKeepOneRowPerMeetingAndFreeSlot()
        {
            RunningAddIn.Start(app =>
            {
                var planning = (AppointmentItem)app.CreateItem(OlItemType.olAppointmentItem);
                planning.Subject = "Planning";
                planning.Organizer = "Dana Lee";
                planning.Start = DateTime.Today.AddDays(3).AddHours(9);
                planning.End = planning.Start.AddHours(1);
                planning.RecipientList.Add(new Recipient { Name = "Dana Lee", Address = "dana@example.com" });
                planning.Save();
            });
            AddInManager.Instance.FullReindex(null, null, null, null);
            long rows = RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex");
            // The series is marked ignored between the full index and the deltas; MIN(Ignore) of 1
            // below means every aggregated row for it still carries the flag.
            AddInManager.Instance.CacheManagerProp.UpdateAppointmentIgnoreState("A1", true);

            AddInManager.Instance.DeltaReindex(null, null, null, null);
            AddInManager.Instance.DeltaReindex(null, null, null, null);

            Assert.Equal(rows, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex"));
            Assert.Equal(9, RunningAddIn.Count("SELECT COUNT(*) FROM CalendarIndex WHERE Subject = 'Weekly sync'"));
            Assert.Equal(1, RunningAddIn.Count("SELECT MIN(Ignore) FROM tblAggregatedMeetings WHERE EntryID = 'A1'"));
        }
    }
}
