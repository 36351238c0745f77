/*
 * Exercises the data layer against one SQLite database in the user's folder. Every test reaches it
 * through the lazily built OutlookDataManager, so the first test to run pays for the copy and
 * upgrade. The database survives between runs and is shared by all tests, so each test builds its
 * own keys from fresh GUIDs and filters or counts only its own rows. Settings are global static
 * state: the test that changes them restores and saves the originals afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using TorleRen.Common;
using TorleRen.Data;
using TorleRen.Utils;
using Xunit;
using static TorleRen.Utils.Enums;

namespace TorleRen.Tests
{
    /// <summary>The data layer through OutlookDataManager, on the database of the test's user folder.</summary>
    public class DataTests
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the value once even when several threads ask
        /// together, so every test and task uses the same manager and connection.
        /// </summary>
        static OutlookDataManager Data { get { return UserFolderDatabase.Manager.Value; } }

        /// <summary>
        /// A fixed timestamp, so that dates written and read back can be compared exactly.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 2, 9, 30, 0);

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and it is unique per call, so rows
        /// from earlier runs or other tests never collide.
        /// </summary>
        static string NewId() { return Guid.NewGuid().ToString("N"); }

        static long Scalar(string sql, string id)
        {
            var command = new SQLiteCommand(sql, Data.DatabaseConnection);
            command.Parameters.AddWithValue("@id", id);
            return Convert.ToInt64(command.ExecuteScalar());
        }

        /// <summary>
        /// The seven global sections in a fixed order, so two calls can be zipped pair by pair; the
        /// concurrent-save test below expects this same count of rows in tblSettings.
        /// </summary>
        static object[] SettingsSections()
        {
            return new object[] { GlobalSettings.GeneralOptions, GlobalSettings.AccountAndStoresOptions, GlobalSettings.LicensingOptions,
                GlobalSettings.IndexingOptions, GlobalSettings.AnalysisOptions, GlobalSettings.InboxCleanerOptions, GlobalSettings.OutlookMenuOptions };
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            // The original objects are kept so the finally block can put them back, because
            // GlobalSettings outlives this test.
            AnalysisSettings analysis = GlobalSettings.AnalysisOptions;
            InternalFolderIdentifier archiveRoot = GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID;
            try
            {
                // AnalysisOptions is replaced whole, while the archive folder is set on the
                // existing InboxCleanerOptions object, so both ways of changing settings are
                // saved.
                GlobalSettings.AnalysisOptions = new AnalysisSettings { ManyEmailParticipants = 7 };
                GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID = new InternalFolderIdentifier("F1", "S1", "Archive");
                Data.SaveSettings();
                // Taken before loading, so each reloaded section can be compared with the object
                // it should replace.
                object[] saved = SettingsSections();

                Data.LoadSettings();

                // NotSame on every pair shows that LoadSettings put a new object into each of the
                // seven sections; the two value checks that follow show those objects came from
                // the saved rows.
                Assert.All(SettingsSections().Zip(saved, Tuple.Create), pair => Assert.NotSame(pair.Item2, pair.Item1));
                Assert.Equal(7, GlobalSettings.AnalysisOptions.ManyEmailParticipants);
                Assert.Equal("Archive", GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.Name);
            }
            finally
            {
                // The originals are restored and saved again, so later tests and later runs read
                // the database as it was.
                GlobalSettings.AnalysisOptions = analysis;
                GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID = archiveRoot;
                Data.SaveSettings();
            }
        }

        [Fact]
        public void SettingsAreSavedFromTwoThreadsAtOnce()
        {
            // The indexing thread and a click on the UI thread save together, on a first run too.
            new SQLiteCommand("DELETE FROM tblSettings", Data.DatabaseConnection).ExecuteNonQuery();
            // Two writers of 50 saves each, one on a pool thread and one on the test thread,
            // overlap on an empty table.
            Task indexing = Task.Run(() => { for (int i = 0; i < 50; i++) Data.SaveSettings(); });
            for (int i = 0; i < 50; i++)
                Data.SaveSettings();
            // Wait rethrows any failure of the background saves as an AggregateException, so an
            // error there fails the test.
            indexing.Wait();

            // After 100 saves there must still be exactly seven rows, so racing first inserts left
            // no duplicates. The expected value is a long because the COUNT comes back as a boxed
            // Int64 and is compared by object equality.
            Assert.Equal(7L, new SQLiteCommand("SELECT COUNT(*) FROM tblSettings", Data.DatabaseConnection).ExecuteScalar());
        }

        [Fact]
        public void AMailIsStoredOnceWithItsRecipientAndCategory()
        {
            string mail = NewId();
            // The category name carries the mail id, so it is unique in the shared database.
            var category = new InternalCategory(NewId(), "Category " + mail, 1, 0, 2);
            Assert.True(Data.InsertNewCategory(category));
            // The same call is made twice, so the second one is a true duplicate of the first.
            Func<bool> insert = () => Data.InsertMailData(mail, "Subject " + mail, Day, "IPM.Note", "ann@example.com", Day, 1, false, true, 100,
                Day, "F", "S", new List<string> { category.CategoryId }, "ci", "topic");

            // The first insert reports true and the identical second one false: the same entry id
            // is stored only once.
            Assert.True(insert());
            Assert.False(insert());
            // The same recipient is inserted twice, and the count below must still be one.
            for (int i = 0; i < 2; i++)
                Data.InsertRecipient(mail, "Bob", "bob@example.com", "BOB", false, 0, 0, 1, Day, false, true, ToEnumeration.BCC);

            // Passing ToEnumeration.BCC must set IsBCC on the stored row.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Recipients WHERE ParentEntryId = @id AND IsBCC = 1", mail));
            // The mail's single category id gives exactly one link row.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tblMailItemsCategories WHERE MailItemId = @id", mail));
        }

        /// <summary>
        /// Stores one meeting twice (the second insert must be refused), adds two recipients with
        /// one of them marked optional, then runs AggregateResults so tblAggregatedMeetings has a
        /// row for it. Returns the meeting's id for the caller's own checks.
        /// </summary>
        static string InsertMeeting()
        {
            string meeting = NewId();
            Func<bool> insert = () => Data.InsertAppointmentData(meeting, "Meeting", Day, "IPM.Appointment", false, Day, Day.AddHours(1), 60, 1,
                "F", "S", "ann@example.com", 1, 2, 0, new List<string>(), false, "ci", "topic");
            Assert.True(insert());
            Assert.False(insert());
            Data.InsertRecipient(meeting, "Ann", "ann@example.com", "ANN", false, 0, 1, 1, Day, false, false, ToEnumeration.Required);
            Data.InsertRecipient(meeting, "Bob", "bob@example.com", "BOB", true, 0, 1, 2, Day, false, false, ToEnumeration.Optional);
            Data.AggregateResults();
            return meeting;
        }

        [Fact]
        public void AnAppointmentIsStoredOnceAndAggregatedWithItsParticipants()
        {
            string meeting = InsertMeeting();

            // Both recipients are counted as participants in the aggregated row.
            Assert.Equal(2, Scalar("SELECT iNumberOfParticipants FROM tblAggregatedMeetings WHERE EntryID = @id", meeting));
            // Only one of the two recipients was inserted as optional, so one row has IsOptional
            // set.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Recipients WHERE ParentEntryId = @id AND IsOptional = 1", meeting));
        }

        [Fact]
        public void CachedRecipientsAreFoundByIdAddressAndNameAndPersisted()
        {
            string id = NewId();
            var ann = new InternalRecipient("A" + id, "Ann " + id, id + "@example.com", OlDisplayType.olUser, false, 1);
            Assert.True(Data.InsertCachedRecipient(ann));

            // An empty address forces the lookup by entry id, and the next line does the reverse
            // with an empty entry id.
            Assert.Equal(ann.Address, Data.GetRecipient(ann.EntryId, "").Address);
            Assert.Equal(ann.EntryId, Data.GetRecipient("", ann.Address).EntryId);
            Assert.Equal(ann.Address, Data.GetRecipientByName(ann.Name).Address);
            // The importance is written for the Calendar analysis and then read back through the
            // id lookup.
            Assert.True(Data.UpdateRecipientImportance(AnalysisType.Calendar, ann.Address, 2));
            Assert.Equal(2, Data.GetRecipient(ann.EntryId, "").CalendarImportance);

            // The change is made only in memory after the insert; it reaches the database only
            // through PersistCachedRecipients.
            ann.MailImportance = 1;
            var bob = new InternalRecipient("B" + id, "Bob " + id, "bob" + id + "@example.com", OlDisplayType.olUser, false, 2);
            var held = new RecipientsContainer();
            // Ann is held by entry id and Bob only by address, so both maps of the container are
            // persisted.
            held.RecipientsById[ann.EntryId] = JsonConvert.SerializeObject(ann);
            held.RecipientsByAddress[bob.Address] = JsonConvert.SerializeObject(bob);
            Data.PersistCachedRecipients(held);

            // MailImportance 1 read back shows that persisting updated Ann's existing row.
            Assert.Equal(1, Data.GetRecipient(ann.EntryId, "").MailImportance);
            // Still exactly one row for Ann's address, so that update added no second row.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM CachedRecipients WHERE MailAddress = @id", ann.Address));
            Assert.True(Data.GetCachedRecipients().RecipientsByAddress.Contains(bob.Address));
        }

        [Fact]
        public void CachedRecipientsArePersistedWhileAClickAddsToThem()
        {
            string id = NewId();
            var held = new RecipientsContainer();
            for (int i = 0; i < 20; i++)
                held.RecipientsByAddress[i + id + "@example.com"] = JsonConvert.SerializeObject(new InternalRecipient("", "R" + i, i + id + "@example.com", OlDisplayType.olUser, false, 1));
            bool persisting = true;
            // A click on the UI thread adds recipients meanwhile, as FillRpctDetails does.
            Task click = Task.Run(() => { for (int i = 20; persisting; i++, Thread.Sleep(1)) held.RecipientsByAddress[i + id + "@example.com"] = held.RecipientsByAddress["0" + id + "@example.com"]; });

            // Persisting runs while the other task keeps adding entries to the same container.
            Data.PersistCachedRecipients(held);
            persisting = false;
            click.Wait();

            // The LIKE pattern also matches the keys the click added (20, 21 and so on followed by
            // the id), so a count of exactly twenty means none of those additions produced a row
            // of its own.
            Assert.Equal(20, Scalar("SELECT COUNT(*) FROM CachedRecipients WHERE MailAddress LIKE '%' || @id || '@example.com'", id));
        }

        [Fact]
        public void RulesAreSavedAsCompressedJsonAndLoadedBack()
        {
            var rule = new InternalRule { Category = new InternalCategory(NewId(), "Travel", 1, 0, 2), AnalysisType = AnalysisType.Email, ApplyRuleTo = RuleApplyTo.Sender };
            rule.FromRecipients.Add(new InternalRecipient("ANN", "Ann", "ann@example.com", OlDisplayType.olUser, false, 1));

            // Rules are passed as a Hashtable keyed by the rule's display name, and that same key
            // is used to read it back.
            Data.UpdateRules(new Hashtable { { rule.GetDisplayName(), rule } });

            InternalRecipient from = ((InternalRule)Data.GetRules()[rule.GetDisplayName()]).FromRecipients.Single();
            // The address comes back but the entry id "ANN" does not, so the stored rule keeps a
            // recipient's address and not its entry id.
            Assert.Equal(("ann@example.com", ""), (from.Address, from.EntryId));
            // The scalar reads RuleContent from the first row that tblRule returns.
            string stored = (string)new SQLiteCommand("SELECT RuleContent FROM tblRule", Data.DatabaseConnection).ExecuteScalar();
            // The address cannot be seen in the raw column but appears after DataUtil.Decompress,
            // so the JSON is stored compressed.
            Assert.DoesNotContain("ann@example.com", stored);
            Assert.Contains("ann@example.com", DataUtil.Decompress(stored));
        }

        [Fact]
        public void IgnoreFlagsOfRecipientsMeetingsAndDomains()
        {
            var carl = new InternalRecipient(NewId(), "Carl", NewId() + "@example.com", OlDisplayType.olUser, false, 1);
            Data.InsertCachedRecipient(carl);
            Assert.True(Data.UpdateIgnoreRecipient(carl.EntryId, true));
            Assert.Contains(carl.EntryId, Data.GetIgnoredUsersList().Select(r => r.ID));
            // ResetIgnoreUsers clears the flag, so Carl drops out of the ignored list.
            Assert.True(Data.ResetIgnoreUsers());
            Assert.DoesNotContain(carl.EntryId, Data.GetIgnoredUsersList().Select(r => r.ID));

            string meeting = InsertMeeting();
            Data.UpdateAppointmentIgnoreState(meeting, true);
            Assert.Contains(meeting, Data.GetIgnoredAppointments().Select(r => r.EntryID));
            // Ignoring a meeting sets the Ignore column of its aggregated row, not only the list
            // returned by GetIgnoredAppointments.
            Assert.Equal(1, Scalar("SELECT Ignore FROM tblAggregatedMeetings WHERE EntryID = @id", meeting));
            Assert.True(Data.ResetIgnoredMeetingList());
            Assert.DoesNotContain(meeting, Data.GetIgnoredAppointments().Select(r => r.EntryID));

            string domain = NewId() + ".example";
            Assert.True(Data.UpdateDomainIgnoreState(domain, true));
            Assert.Contains(domain, Data.GetIgnoredDomains().Select(r => r.Domain));
            // A domain is un-ignored by the same call with false, rather than by a reset of all
            // domains.
            Assert.True(Data.UpdateDomainIgnoreState(domain, false));
            Assert.DoesNotContain(domain, Data.GetIgnoredDomains().Select(r => r.Domain));
        }

        [Fact]
        public void FoldersAndDeferredFolders()
        {
            string folder = NewId(), deferred = NewId();
            // The last argument is the deferred flag: false here, and true for the second folder.
            Assert.True(Data.InsertFolderData(folder, "Projects " + folder, "", "\\\\Mailbox\\Projects", 0, "S", false, "", Day, false));
            Assert.True(Data.InsertFolderData(deferred, "Later " + deferred, "", "\\\\Mailbox\\Later", 0, "S", false, "", Day, true));
            Assert.True(Data.InsertFolderData(folder, "Renamed " + folder, "", "\\\\Mailbox\\Renamed", 0, "S", false, "", Day, false));
            Assert.True(Data.UpdateFolderLastIndexDate(folder, Day.AddDays(1)));

            TorleRenDS.FoldersRow row = Data.GetCachedFolders().FindByEntryID(folder);
            Assert.Equal(("Renamed " + folder, Day.AddDays(1)), (row.Name, row.LastIndexDate));
            // Only this test's two ids are kept, because the shared table holds other folders;
            // only the one inserted with the flag set is deferred.
            Assert.Equal(new[] { deferred }, Data.GetDefferedFolders().Select(f => f.EntryID).Where(id => id == folder || id == deferred));
            // "NAMED " plus the id appears inside "Renamed " plus the id only if case is ignored,
            // so the search matches part of a name regardless of case.
            Assert.Equal(folder, Data.GetSearchedFolder("NAMED " + folder).Single().EntryID);
            Assert.True(Data.DeleteFolder(folder));
            Assert.Null(Data.GetCachedFolders().FindByEntryID(folder));
        }

        [Fact]
        public void DeferredFoldersAreCopiedFromAnOldDatabase()
        {
            string folder = NewId();
            // Reading Data here runs the one-time setup, with its own DBUpgrade, before the old
            // database file exists.
            OutlookDataManager data = Data;
            string old = PluginCustomConfiguration.ApplicationPath + PluginCustomConfiguration._DBFileName + ".sdf";
            // Opening a SQLite connection on a path that does not exist creates an empty database
            // file there.
            using (var cn = new SQLiteConnection("Data Source=" + old))
            {
                cn.Open();
                // A Folders table with the old column layout, holding one deferred row (IsDeffered
                // = 1) with the fixed date.
                new SQLiteCommand("CREATE TABLE Folders (EntryID nvarchar(4000), Name nvarchar(256), Description nvarchar(4000), FullFolderPath nvarchar(4000), " +
                    "FolderType smallint, StoreId nvarchar(4000), IsShared bit, SharedFolderName nvarchar(256), LastIndexDate datetime, IsDeffered bit)", cn).ExecuteNonQuery();
                var insert = new SQLiteCommand("INSERT INTO Folders VALUES (@id, 'Later', NULL, '\\\\Mailbox\\Later', 0, 'S', 0, '', @date, 1)", cn);
                insert.Parameters.AddWithValue("@id", folder);
                insert.Parameters.AddWithValue("@date", Day);
                insert.ExecuteNonQuery();
            }
            try
            {
                new DBUpgrade().CopyDataFromMSCompact();
            }
            finally
            {
                // The old file is removed even if the copy fails, so no later upgrade finds it
                // again.
                File.Delete(old);
            }

            // The deferred row and its LastIndexDate reached the current database.
            Assert.Equal(Day, data.GetDefferedFolders().FindByEntryID(folder).LastIndexDate);
        }

        [Fact]
        public void ArchiveFolderInfoCountsEachArchivedMail()
        {
            string folder = NewId(), sender = NewId() + "@example.com", subject = "Report " + folder;
            // Each call is made twice for the same folder, sender and subject.
            for (int i = 0; i < 2; i++)
            {
                Data.UpdateUserArchiveInfo(folder, "S", "Archive", sender);
                Data.UpdateSubjectArchiveInfo(folder, "S", "Archive", subject);
            }

            // Single shows the second call raised the count on the existing row instead of adding
            // one; NumberOfEmails is read as a decimal, hence 2m.
            TorleRenDS.UserArchivedFoldersRow byUser = Data.GetUserArchiveFolders(sender).Single();
            Assert.Equal((folder, "S", "Archive", 2m), (byUser.FolderEntryID, byUser.FolderStoreId, byUser.FolderName, byUser.NumberOfEmails));
            TorleRenDS.SubjectArchiveFoldersRow bySubject = Data.GetSubjectArchiveFolders(subject).Single();
            Assert.Equal((folder, "Archive", 2m), (bySubject.FolderEntryID, bySubject.FolderName, bySubject.NumberOfEmails));
        }

        [Fact]
        public void TheInboxCountKeepsOneRowPerDay()
        {
            DateTime day = new DateTime(2026, 3, 2);
            Assert.True(Data.UpdateInboxMail(day, 5));
            Assert.True(Data.UpdateInboxMail(day, 7));

            // The count and the largest value are joined into one string, so a single scalar
            // checks both: 1/7 means one row for the day, holding the later value rather than 5 or
            // 12.
            var command = new SQLiteCommand("SELECT COUNT(*) || '/' || MAX(iNumberOfEmails) FROM InboxMails WHERE dtDate = @day", Data.DatabaseConnection);
            command.Parameters.AddWithValue("@day", day);
            Assert.Equal("1/7", command.ExecuteScalar());
        }
    }

    /// <summary>
    /// The database prepared as CacheManager's constructor does on first use: the shipped database
    /// file copied to the user folder, the connection string set to that folder, DBUpgrade, then
    /// the data manager.
    /// </summary>
    static class UserFolderDatabase
    {
        /// <summary>
        /// Built on first access to Manager and shared by every test.
        /// </summary>
        public static readonly Lazy<OutlookDataManager> Manager = new Lazy<OutlookDataManager>(() =>
        {
            Assert.True(HelperUtils.CheckSpecialFolder());
            string specialFolder = HelperUtils.UserSpecialFolderPath;
            // The shipped database is copied only when the user folder has none, so data from
            // earlier runs is kept.
            if (!File.Exists(specialFolder + PluginCustomConfiguration._DBFileName))
                File.Copy(PluginCustomConfiguration.ApplicationPath + PluginCustomConfiguration._DBFileName, specialFolder + PluginCustomConfiguration._DBFileName, true);
            // The connection string is set to the user folder before DBUpgrade and the manager are
            // created, and both of them use it.
            PluginCustomConfiguration.ConnectionString = specialFolder;
            // The instance is discarded; only the work done by its constructor matters here.
            new DBUpgrade();
            return new OutlookDataManager();
        });
    }
}
