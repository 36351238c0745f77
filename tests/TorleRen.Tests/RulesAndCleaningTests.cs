/*
 * Drives the running Outlook add-in end to end and checks both the Outlook items and the database
 * rows it changes. The areas covered are categories, sender, domain and subject rules, inbox
 * cleaning into archive trees, deferred-mail folders, ignore lists and the trial licence. Each
 * test calls RunningAddIn.Start, sometimes with a callback that seeds the mailbox or settings
 * before start-up, and then works through the managers reached from AddInManager.Instance. Results
 * are read back from items and through RunningAddIn.Count, which runs a scalar SQL query. Tests
 * that change shared GlobalSettings, categories or rules undo them in finally blocks, so the next
 * test starts from known state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Xunit;
using static TorleRen.Utils.Enums;

namespace TorleRen.Tests
{
    /// <summary>Categories, rules, inbox cleaning, deferred mail and the licence, through the running add-in's managers.</summary>
    public class RulesAndCleaningTests
    {
        /// <summary>
        /// Each access reads AddInManager.Instance afresh, so neither property keeps a manager from
        /// before a later RunningAddIn.Start call.
        /// </summary>
        static AddInManager AddIn { get { return AddInManager.Instance; } }
        static RulesManager Rules { get { return AddInManager.Instance.RulesManagerProp; } }

        /// <summary>
        /// Builds a mail with one recipient, with sent and received times daysAgo days before now,
        /// and moves it into folder. Fractions are allowed: 0.1 puts it about 2.4 hours back. The
        /// returned object is the one later assertions read Categories and Folder from.
        /// </summary>
        static MailItem AddMail(MAPIFolder folder, string id, string subject, string senderName, string sender, double daysAgo)
        {
            var mail = new MailItem { EntryID = id, Subject = subject, SenderName = senderName, SenderEmailAddress = sender,
                SentOn = DateTime.Now.AddDays(-daysAgo), ReceivedTime = DateTime.Now.AddDays(-daysAgo),
                RecipientList = { new Recipient { Name = "Dana Lee", Address = "dana@example.com" } } };
            mail.Move(folder);
            return mail;
        }

        /// <summary>A contact in the default Contacts folder, which is made when the mailbox has none.</summary>
        static void AddContact(Application app, string fullName, string address, string department)
        {
            // Only the store's top-level folders are searched, so a Contacts folder nested deeper
            // is not found and a new one is added beside them.
            MAPIFolder root = app.Session.DefaultStore.GetRootFolder();
            MAPIFolder contacts = root.Folders.Cast<MAPIFolder>().FirstOrDefault(f => f.DefaultFolder == OlDefaultFolders.olFolderContacts);
            if (contacts == null)
            {
                contacts = root.Folders.Add("Contacts", OlDefaultFolders.olFolderContacts);
                // Marking the new folder as the default contacts folder lets the FirstOrDefault
                // lookup above find it on the next call instead of adding a second one.
                contacts.DefaultFolder = OlDefaultFolders.olFolderContacts;
            }
            // department may be null, as the timer test passes it to give a contact with no
            // department.
            new ContactItem { FullName = fullName, Email1Address = address, Department = department }.Move(contacts);
        }

        static InternalFolderIdentifier Identify(MAPIFolder folder)
        {
            // Entry ID, store ID and display name together, the form the cleaner settings use to
            // point at an archive root folder.
            return new InternalFolderIdentifier(folder.EntryID, folder.StoreID, folder.Name);
        }

        static void WaitUntil(Func<bool> done)
        {
            // Polls every 50 ms, at most 200 times, so it waits about 10 seconds before giving up.
            for (int i = 0; i < 200 && !done(); i++)
                Thread.Sleep(50);
            // done is evaluated once more here, so a condition that turns true just after the last
            // sleep still passes, and one that never does fails the test instead of hanging it.
            Assert.True(done());
        }

        static int LogCount(string text)
        {
            // FileShare.ReadWrite lets the log be read while the add-in still has it open for
            // writing. Escaping makes characters such as '.' or '(' in a resource string match
            // literally, and Matches counts non-overlapping hits.
            using (var reader = new StreamReader(new FileStream(HelperUtils.UserSpecialFolderPath + "TorleRen.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return Regex.Matches(reader.ReadToEnd(), Regex.Escape(text)).Count;
        }

        static string[] SearchFolders(Application app)
        {
            // Names are sorted, so assertions compare against an alphabetical array whatever order
            // the folders were made in.
            return app.Session.DefaultStore.GetSearchFolders().Cast<MAPIFolder>().Select(f => f.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void CategoriesAreCreatedRenamedRecolouredReprioritisedAndDeletedInOutlookAndTheDatabase()
        {
            // Any category left from an earlier run is deleted first, so the colours and search
            // folders checked below come only from this test.
            Application app = RunningAddIn.Start();
            // Importance orders the search folders; the test starts with no categories installed.
            foreach (InternalCategory installed in Rules.InstalledCategories.Values)
                Rules.DeleteCategory(installed);
            // With a dark colour taken and the light ones free, the defaults take the light ones.
            app.Session.Categories.Remove("Red Category");
            // One category is added holding dark orange, so that colour is taken before the
            // defaults are made.
            app.Session.Categories.Add("Taken", OlCategoryColor.olCategoryColorDarkOrange);
            string[] defaults = { "Very High Importance", "High Importance", "Average Importance", "Low Importance", "Very Low Importance" };
            try
            {
                // The five expected colours below are red, orange, peach, yellow and green. This
                // shows the defaults take the light colours and none of them gets the dark orange
                // already in use.
                Assert.True(Rules.CreateDefaultCategories());

                Assert.Equal(new[] { OlCategoryColor.olCategoryColorRed, OlCategoryColor.olCategoryColorOrange, OlCategoryColor.olCategoryColorPeach, OlCategoryColor.olCategoryColorYellow, OlCategoryColor.olCategoryColorGreen },
                    defaults.Select(n => app.Session.Categories[n].Color).ToArray());
                // Each default must have a stored CategoryId beginning with a brace. Count joins
                // the five names into one IN list.
                Assert.Equal(5, RunningAddIn.Count("SELECT COUNT(*) FROM Categories WHERE Name IN ('" + string.Join("','", defaults) + "') AND CategoryId LIKE '{%'"));
                // Five categories give three search folders, those of the three most important.
                // The expected array is alphabetical only because SearchFolders sorts it.
                Assert.Equal(new[] { "TorleRen Average Importance", "TorleRen High Importance", "TorleRen Very High Importance" }, SearchFolders(app));

                // The installed object is changed in place, and UpdateCategory gets the old name
                // so it can find the Outlook category and database row to rename.
                var high = (InternalCategory)Rules.InstalledCategories["High Importance"];
                high.Name = "Urgent";
                high.Color = OlCategoryColor.olCategoryColorTeal;
                Assert.True(Rules.UpdateCategory("High Importance", high));
                Assert.Null(app.Session.Categories["High Importance"]);
                Assert.Equal(OlCategoryColor.olCategoryColorTeal, app.Session.Categories["Urgent"].Color);
                // Count returns whatever scalar the query yields, here the stored colour, so the
                // enum is widened to long to compare.
                Assert.Equal((long)OlCategoryColor.olCategoryColorTeal, RunningAddIn.Count("SELECT Color FROM Categories WHERE Name = 'Urgent'"));
                Assert.Contains("TorleRen Urgent", SearchFolders(app));

                // The settings page swaps two priorities, then rebuilds the search folders.
                var first = (InternalCategory)Rules.InstalledCategories["Very High Importance"];
                var last = (InternalCategory)Rules.InstalledCategories["Very Low Importance"];
                // Very High moves to importance 5 and Very Low to 1. Each change is saved on its
                // own, and the search folders follow only after InstallSearchFolders.
                first.Importance = 5;
                Rules.UpdateCategoryPriority(first, 5);
                last.Importance = 1;
                Rules.UpdateCategoryPriority(last, 1);
                Rules.InstallSearchFolders();
                Assert.Equal(5, RunningAddIn.Count("SELECT Importance FROM Categories WHERE Name = 'Very High Importance'"));
                // After the swap, Very High drops out and Very Low gets a folder. The folder
                // renamed to Urgent stays, showing the three folders follow importance, not the
                // default names.
                Assert.Equal(new[] { "TorleRen Average Importance", "TorleRen Urgent", "TorleRen Very Low Importance" }, SearchFolders(app));

                // Deleting removes the category from Outlook's list, its table row and its search
                // folder, as the next three assertions check.
                Assert.True(Rules.DeleteCategory((InternalCategory)Rules.InstalledCategories["Average Importance"]));
                Assert.Null(app.Session.Categories["Average Importance"]);
                Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM Categories WHERE Name = 'Average Importance'"));
                Assert.DoesNotContain("TorleRen Average Importance", SearchFolders(app));
            }
            finally
            {
                // The Contains filter skips categories an earlier failure already removed or never
                // made, so the cast below never meets a missing entry.
                foreach (string name in defaults.Concat(new[] { "Urgent" }).Where(n => Rules.InstalledCategories.Contains(n)))
                    Rules.DeleteCategory((InternalCategory)Rules.InstalledCategories[name]);
            }
        }

        [Fact]
        public void SenderAndDomainRulesAreSavedRunBackwardAndCategoriseNewMailAChosenFolderAndMailOfTheNextStart()
        {
            Application app = RunningAddIn.Start();
            MAPIFolder inbox = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            MailItem fromCarol = AddMail(inbox, "R1", "Menu", "Carol White", "carol@example.com", 3);
            MailItem fromBob = AddMail(inbox, "R2", "Contract", "Bob Stone", "bob@partner.co.uk", 3);
            // A meeting request from the partner domain, used to show the Calendar domain rule
            // also reaches meeting items in the inbox.
            var invite = new MeetingItem { EntryID = "R3", Subject = "Kick-off", SenderName = "Bob Stone", SenderEmailAddress = "bob@partner.co.uk", ReceivedTime = DateTime.Now.AddDays(-2) };
            invite.Move(inbox);
            // A full reindex fills the recipient cache that GetRecipient reads below. Clearing
            // every rule means only the five rules added here act.
            AddIn.FullReindex(null, null, null, null);
            Rules.DeleteAllRules(null);
            // The last constructor argument is the importance: 2 for Friends and 1 for Partners.
            // The sender's MailImportance later reads back as 2, the value of Friends.
            var friends = new InternalCategory(null, "Friends", (int)OlCategoryColor.olCategoryColorGreen, 0, 2);
            var partners = new InternalCategory(null, "Partners", (int)OlCategoryColor.olCategoryColorOlive, 0, 1);
            Rules.InsertNewCategory(friends);
            Rules.InsertNewCategory(partners);
            try
            {
                InternalRecipient carol = AddIn.CacheManagerProp.GetRecipient(string.Empty, "carol@example.com");
                InternalRecipient bob = AddIn.CacheManagerProp.GetRecipient(string.Empty, "bob@partner.co.uk");
                // Three of the five rules run backward over existing mail, because RunRuleBackward
                // is left at its default. The Calendar sender rule and the subject rule have it
                // set to false. The final false argument is passed through unchanged.
                Rules.UpdateRules(new[]
                {
                    new RuleDefinition(AnalysisType.Email, carol, friends, RuleApplyTo.Sender, string.Empty),
                    new RuleDefinition(AnalysisType.Email, null, partners, RuleApplyTo.Domain, string.Empty, "partner.co.uk"),
                    new RuleDefinition(AnalysisType.Calendar, null, partners, RuleApplyTo.Domain, string.Empty, "partner.co.uk") { ItemSubType = typeof(MeetingItem) },
                    new RuleDefinition(AnalysisType.Calendar, bob, partners, RuleApplyTo.Sender, string.Empty) { RunRuleBackward = false },
                    new RuleDefinition(AnalysisType.Email, null, friends, RuleApplyTo.Subject, "Lunch on Friday?") { RunRuleBackward = false },
                }, null, false);

                // Every rule gets a stored row whose name begins with its category's name, so both
                // prefixes together match all five.
                Assert.Equal(5, RunningAddIn.Count("SELECT COUNT(*) FROM tblRule WHERE Name LIKE 'TorleRen Friends %' OR Name LIKE 'TorleRen Partners %'"));
                // Run backward over the inbox: by sender, by domain, and a meeting request by its sender's domain.
                Assert.Equal(("Friends", "Partners", "Partners"), (fromCarol.Categories, fromBob.Categories, invite.Categories));
                // Categorising an item also records a row linking the category ID to the item's
                // entry ID.
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM tblMailItemsCategories WHERE CatId = '" + friends.CategoryId + "' AND MailItemId = 'R1'"));
                // A domain rule's category is recorded against the domain, which is how the domain reports read it.
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM tblMailItemsCategories WHERE CatId = '" + partners.CategoryId + "' AND MailItemId = 'partner.co.uk'"));
                // A sender rule's category importance is copied to the sender's cached
                // MailImportance.
                Assert.Equal(2, RunningAddIn.Count("SELECT MailImportance FROM CachedRecipients WHERE MailAddress = 'carol@example.com'"));

                var again = new MailItem { EntryID = "R4", Subject = "Tomorrow", SenderName = "Carol White", SenderEmailAddress = "carol@example.com" };
                // New mail goes through the add-in's delivery path, where the sender rule tags it
                // and records exactly one category row.
                app.DeliverNewMail(again);
                Assert.Equal("Friends", again.Categories);
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM tblMailItemsCategories WHERE MailItemId = 'R4'"));

                MAPIFolder projects = inbox.Folders.Add("Projects");
                MailItem draft = AddMail(projects, "R5", "Draft", "Bob Stone", "bob@partner.co.uk", 1);
                // Only mail inside the seven-day window is processed. The draft is one day old, so
                // the domain rule reaches it even though it sits outside the inbox.
                AddIn.FoldersManagerProp.ApplyCurrentRulesToFolder(new InternalFolder((Folder)projects, false), DateTime.Now.AddDays(-7), DateTime.Now);
                Assert.Equal("Partners", draft.Categories);

                // Counts per category, over the senders of the sender rules: Carol's two mails of the week, Bob's one meeting.
                DataTable mails = Rules.GetAllItemsPerAnalysisType(AnalysisType.Email, DateTime.Now.AddDays(-7), DateTime.Now.AddDays(1));
                Assert.Equal(new[] { "Friends:2" }, mails.Rows.Cast<DataRow>().Select(r => r["Name"] + ":" + r["Number"]));
                DataTable meetings = Rules.GetAllItemsPerAnalysisType(AnalysisType.Calendar, DateTime.Now.AddDays(-7), DateTime.Now.AddDays(1));
                // Only the meeting counts for Calendar: the domain-based rows are not among the
                // senders of the sender rules.
                Assert.Equal(new[] { "Partners:1" }, meetings.Rows.Cast<DataRow>().Select(r => r["Name"] + ":" + r["Number"]));

                // Carol's sender rule set to no category is dropped, and so is her importance.
                Rules.UpdateRules(new[] { new RuleDefinition(AnalysisType.Email, carol, InternalCategory.NO_SELECTION_CATEGORY, RuleApplyTo.Sender, string.Empty) { RunRuleBackward = false } }, null, false);
                // Once the rule is gone, the sender's MailImportance no longer reads 2.
                Assert.Equal(999, RunningAddIn.Count("SELECT MailImportance FROM CachedRecipients WHERE MailAddress = 'carol@example.com'"));

                // Mail that came while Outlook was closed is categorised when it starts.
                MailItem meanwhile = null;
                // The callback runs before start-up finishes. A shutdown a day ago and mail 0.1
                // days old put the mail after the shutdown, so the start-up pass handles it.
                Application next = RunningAddIn.Start(a =>
                {
                    GlobalSettings.GeneralOptions.LastShutdownDate = DateTime.Now.AddDays(-1);
                    meanwhile = AddMail(a.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox), "R6", "Offer", "Bob Stone", "bob@partner.co.uk", 0.1);
                });
                // The domain rule stored earlier outlives the restart and tags the mail.
                Assert.Equal("Partners", meanwhile.Categories);

                // DeleteAllRules also clears the categories its rules set on items, so the mail's
                // Categories go back to an empty string.
                Assert.True(Rules.DeleteAllRules(null));
                Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM tblRule"));
                Assert.Equal("", meanwhile.Categories);
                Assert.Empty(Rules.InstalledRules);
            }
            finally
            {
                // Cleanup runs whether or not an assertion failed, removing rules before the
                // categories they point at.
                Rules.DeleteAllRules(null);
                Rules.DeleteCategory(friends);
                Rules.DeleteCategory(partners);
            }
        }

        [Fact]
        public void MeetingDomainRuleRunBackwardCategorisesOnlyTheMeetingsOfThatDomain()
        {
            Application app = RunningAddIn.Start();
            AddIn.FullReindex(null, null, null, null);
            Rules.DeleteAllRules(null);
            var partners = new InternalCategory(null, "Partners", (int)OlCategoryColor.olCategoryColorOlive, 0, 1);
            Rules.InsertNewCategory(partners);
            try
            {
                InternalRecipient bob = AddIn.CacheManagerProp.GetRecipient(string.Empty, "bob@partner.co.uk");
                // The extra typeof argument limits the domain rule to appointments. The domain
                // comes from the recipient object rather than from a string.
                Rules.UpdateRules(new[] { new RuleDefinition(AnalysisType.Calendar, bob, partners, RuleApplyTo.Domain, string.Empty, typeof(AppointmentItem)) }, null, false);
                Assert.Equal("Partners", ((AppointmentItem)app.Session.GetItemFromID("A2")).Categories);
                // Only one row exists for the two appointments, matching A2 being the only one
                // categorised.
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM tblMailItemsCategories WHERE CatId = '" + partners.CategoryId + "' AND MailItemId IN ('A1', 'A2')"));
            }
            finally
            {
                Rules.DeleteAllRules(null);
                Rules.DeleteCategory(partners);
            }
        }

        [Fact]
        public void CleanFolderArchivesByPersonAndYearAndReturnItemsToInboxBringsTheTreeBack()
        {
            Application app = RunningAddIn.Start();
            MAPIFolder inbox = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            MAPIFolder root = app.Session.DefaultStore.GetRootFolder();
            MailItem old = AddMail(inbox, "C1", "Old news", "Carol White", "carol@example.com", 30);
            MailItem fresh = AddMail(inbox, "C2", "Fresh news", "Carol White", "carol@example.com", 1);
            // An item the mailbox starts with, from the same sender, archived alongside the new
            // mail.
            var lunch = (MailItem)app.Session.GetItemFromID("M2");
            AddIn.FullReindex(null, null, null, null);
            InboxCleanerSettings saved = GlobalSettings.InboxCleanerOptions;
            // Level 1 files by person and level 2 by year under it, with the store's top folder as
            // the archive root.
            GlobalSettings.InboxCleanerOptions = new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.ByPerson, IsLevel2Enabled = true,
                ArchiveModeLevel2 = AutoArchiveMode.ByTime, TimePeriodArchivingIntervalLevel2 = TimePeriodArchiving.Yearly, ArchiveRootFolderEntryID = Identify(root) };
            DateTime started = DateTime.Now;
            try
            {
                // CleanFolder returns once the clean is started. The moves finish in the
                // background, and the wait uses LastArchiveDate, which is set once the run
                // completes.
                Assert.True(AddIn.InboxCleanerProp.CleanFolder((Folder)inbox));
                WaitUntil(() => GlobalSettings.InboxCleanerOptions.LastArchiveDate >= started);

                // The store's top folder is a data file's, so the tree is made under an Archive folder there.
                string carol = @"\\dana@example.com\Archive\Carol White\";
                // The thirty-day-old mail and the existing item go to person\year folders, with
                // the year taken from each item's received time. The one-day-old mail stays in the
                // inbox.
                Assert.Equal((carol + old.ReceivedTime.Year, carol + lunch.ReceivedTime.Year, inbox.FolderPath),
                    (old.Folder.FolderPath, lunch.Folder.FolderPath, fresh.Folder.FolderPath));
                // The archived-folder rows for this sender in this store sum to 2, one for each
                // mail moved.
                Assert.Equal(2, RunningAddIn.Count("SELECT SUM(NumberOfEmails) FROM UserArchivedFolders WHERE SenderEmailAddress = 'carol@example.com' AND FolderStoreId = 'STORE1'"));
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM SubjectArchiveFolders WHERE Subject = 'Old news' AND FolderEntryID = '" + old.Folder.EntryID + "'"));

                // A folder whose only subfolder holds no mail still gives its own mail back.
                old.Folder.Folders.Add("Meetings", OlDefaultFolders.olFolderCalendar);
                // Returning from the Archive root walks the whole tree. Both mails come back even
                // though the year folder now also holds a calendar subfolder with no mail.
                AddIn.InboxCleanerProp.ReturnItemsToInbox((Folder)root.Folders["Archive"]);
                Assert.Equal((inbox.FolderPath, inbox.FolderPath), (old.Folder.FolderPath, lunch.Folder.FolderPath));
            }
            finally
            {
                GlobalSettings.InboxCleanerOptions = saved;
            }
        }

        [Fact]
        public void CleanDefaultInboxArchivesByTheSendersDepartmentFromTheContacts()
        {
            Application app = RunningAddIn.Start();
            MAPIFolder inbox = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            MAPIFolder root = app.Session.DefaultStore.GetRootFolder();
            // The contact's address has capitals; the mail's sender is matched to it whatever the case.
            AddContact(app, "Erin Gray", "Erin.Gray@Example.com", "sales");
            MailItem fromErin = AddMail(inbox, "E1", "Targets", "Erin Gray", "Erin.Gray@Example.com", 10);
            var lunch = (MailItem)app.Session.GetItemFromID("M2");
            InboxCleanerSettings saved = GlobalSettings.InboxCleanerOptions;
            GlobalSettings.InboxCleanerOptions = new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.ByDepartment, ArchiveRootFolderEntryID = Identify(root) };
            DateTime started = DateTime.Now;
            try
            {
                // Unlike CleanFolder, this starts from the default inbox and takes no folder;
                // again the moves are waited on through LastArchiveDate.
                AddIn.InboxCleanerProp.CleanDefaultInbox();
                WaitUntil(() => GlobalSettings.InboxCleanerOptions.LastArchiveDate >= started);

                // The department is stored lower-case and the folder name starts with a capital,
                // so "sales" becomes "Sales".
                Assert.Equal(@"\\dana@example.com\Archive\Sales", fromErin.Folder.FolderPath);
                // A sender with no department is not archived.
                Assert.Equal(inbox.FolderPath, lunch.Folder.FolderPath);
            }
            finally
            {
                GlobalSettings.InboxCleanerOptions = saved;
            }
        }

        [Fact]
        public void SimulateArchiveFolderGivesThePathOfUnsavedSettingsAndStopsWhereARegexFindsNothing()
        {
            RunningAddIn.Start();
            // These settings are never saved. SimulateArchiveFolder only works out a path from
            // them for one item and moves nothing.
            var settings = new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.ByDomain, IsLevel2Enabled = true, ArchiveModeLevel2 = AutoArchiveMode.Custom,
                IsLevel3Enabled = true, ArchiveModeLevel3 = AutoArchiveMode.ByConversationSubject };
            // A level-2 pattern: a subject matching "report" goes to a Reports folder.
            settings.CustomRegexLst.Add(new RegexWrapper(Guid.NewGuid(), ArchiveLevel.Level2, "report", "Reports"));
            var bob = new InternalRecipient("BOB", "Bob Stone", "bob@partner.co.uk", OlDisplayType.olUser, false, 1);

            // The domain, with its first letter capitalised, forms level 1. The regex matches the
            // subject for level 2, and level 3 adds the conversation subject.
            Assert.Equal(@"Partner.co.uk\Reports\Quarterly report",
                AddIn.InboxCleanerProp.SimulateArchiveFolder(new InternalEMailItem("X1", "Quarterly report", DateTime.Now, "Bob Stone", new List<string>(), bob), settings));
            // "Lunch" fails the regex, so the path stops at level 1 and level 3 is never reached.
            Assert.Equal("Partner.co.uk",
                AddIn.InboxCleanerProp.SimulateArchiveFolder(new InternalEMailItem("X2", "Lunch", DateTime.Now, "Bob Stone", new List<string>(), bob), settings));
        }

        [Fact]
        public void AMailIsFiledUnderTheFiscalYearItCameInAndUnderOneOfTwoEquallyImportantCategories()
        {
            RunningAddIn.Start();
            var bob = new InternalRecipient("BOB", "Bob Stone", "bob@partner.co.uk", OlDisplayType.olUser, false, 1);
            // The fiscal year starts in April and is named by its starting year because end-year
            // numbering is off. A February mail therefore belongs to the year that began the
            // previous April.
            GlobalSettings.GeneralOptions.FiscalYearStartDate = new DateTime(2020, 4, 1);
            GlobalSettings.GeneralOptions.FiscalYearEndDate = new DateTime(2021, 3, 31);
            GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering = false;
            Assert.Equal("FY2020", AddIn.InboxCleanerProp.SimulateArchiveFolder(new InternalEMailItem("X3", "Budget", new DateTime(2021, 2, 10), "Bob Stone", new List<string>(), bob),
                new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.ByTime, TimePeriodArchivingInterval = TimePeriodArchiving.FiscalYear }));

            // Both categories have the same importance, 7.
            var urgent = new InternalCategory(null, "Urgent", (int)OlCategoryColor.olCategoryColorRed, 0, 7);
            var pressing = new InternalCategory(null, "Pressing", (int)OlCategoryColor.olCategoryColorOrange, 0, 7);
            Rules.InsertNewCategory(urgent);
            Rules.InsertNewCategory(pressing);
            try
            {
                // Either name is accepted, since with equal importance the test does not fix which
                // category the priority mode picks.
                Assert.Contains(AddIn.InboxCleanerProp.SimulateArchiveFolder(new InternalEMailItem("X4", "Budget", DateTime.Now, "Bob Stone", new List<string> { "Urgent", "Pressing" }, bob),
                    new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.ByPriority }), new[] { "Urgent", "Pressing" });
            }
            finally
            {
                Rules.DeleteCategory(urgent);
                Rules.DeleteCategory(pressing);
            }
        }

        [Fact]
        public void TheCleanerTimerArchivesTheInboxWhenTheUserIsIdleAndNotifies()
        {
            // The settings object is kept before start-up and changed inside the callback, so the
            // finally block can restore its archive root and switch automation off.
            InboxCleanerSettings options = GlobalSettings.InboxCleanerOptions;
            InternalFolderIdentifier root = options.ArchiveRootFolderEntryID;
            // The log is counted before start-up, so only a notice added by this run raises the
            // count.
            string notice = ResourceManager.GetString(ResourcesStrings.NOT_CLEANER_STARTED);
            int notices = LogCount(notice);
            MailItem lunch = null;
            try
            {
                Application app = RunningAddIn.Start(a =>
                {
                    AddContact(a, "Carol White", "carol@example.com", null);
                    lunch = (MailItem)a.Session.GetItemFromID("M2");
                    options.AutomaticArchivingEnabled = true;
                    options.ArchiveMode = AutoArchiveMode.OneFolder;
                    options.ArchiveRootFolderEntryID = Identify(a.Session.DefaultStore.GetRootFolder());
                    // The last archive two hours back makes an automatic run due.
                    options.LastArchiveDate = DateTime.Now.AddHours(-2);
                    GlobalSettings.GeneralOptions.ShowTrayNotifications = true;
                });
                // GetIdleTime is in milliseconds: 5 * 60 * 1000 is 300000, five minutes. The
                // expected outcome depends on the machine's real idle time.
                bool idle = GlobalSettings.GetIdleTime() > 5 * 60 * 1000;
                if (idle)
                    WaitUntil(() => lunch.Folder.Name == "Archive");
                else
                    Thread.Sleep(1000);

                // When idle, the item goes to the single Archive folder and one notice is logged.
                // Otherwise, after one second, it is still in the inbox and no notice has been
                // added.
                Assert.Equal(idle ? @"\\dana@example.com\Archive" : @"\\dana@example.com\Inbox", lunch.Folder.FolderPath);
                Assert.Equal(idle ? notices + 1 : notices, LogCount(notice));
            }
            finally
            {
                // Automation and notifications are switched off, so the timer does not keep
                // archiving in later tests.
                options.AutomaticArchivingEnabled = false;
                options.ArchiveRootFolderEntryID = root;
                GlobalSettings.GeneralOptions.ShowTrayNotifications = false;
            }
        }

        [Fact]
        public void DueDeferredMailReturnsToTheInboxAndADeferredFolderIsFoundOrCreatedAndRecorded()
        {
            string deferredName = ResourceManager.GetString(ResourcesStrings.INLOOK_DEFFERED_FOLDER_NAME);
            MailItem later = null;
            MAPIFolder due = null, empty = null;
            Application app = RunningAddIn.Start(a =>
            {
                MAPIFolder parent = a.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Folders.Add(deferredName);
                // Deferred folders are named by date from ToShortDateString with '/' replaced by
                // '-', so the name follows the current culture. One is due yesterday, the other
                // five days ahead.
                due = parent.Folders.Add(DateTime.Today.AddDays(-1).ToShortDateString().Replace("/", "-"));
                empty = parent.Folders.Add(DateTime.Today.AddDays(5).ToShortDateString().Replace("/", "-"));
                later = AddMail(due, "D1", "Later", "Carol White", "carol@example.com", 3);
                // Both folders are stored as deferred, so the add-in's deferred pass finds them at
                // start-up.
                foreach (MAPIFolder folder in new[] { due, empty })
                    CacheManager.GetCacheManager().PersistFolder(new InternalFolder((Folder)folder, -1, DateTime.Now) { IsDeffered = true });
            });
            MAPIFolder inbox = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);

            // The deferred loop's first pass, as the add-in starts.
            WaitUntil(() => later.Folder == inbox && !(due.Parent as MAPIFolder).Name.Equals(deferredName));
            // The returned mail is marked unread.
            Assert.True(later.UnRead);
            Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM Folders WHERE EntryID = '" + due.EntryID + "'"));
            // Empty deferred folders are removed while there is a connection.
            Assert.Equal(AddInManager.ConnectionExists() ? 0 : 1, RunningAddIn.Count("SELECT COUNT(*) FROM Folders WHERE EntryID = '" + empty.EntryID + "'"));

            DateTime date = DateTime.Today.AddDays(3);
            // A date three days ahead has no folder yet, so one is made under the inbox's deferred
            // folder in the store's default account.
            Folder created = AddIn.FoldersManagerProp.FindOrCreateDefferedFolder(date, AddIn.GetStoreDefaultAccount("STORE1"));
            Assert.Equal(inbox.FolderPath + "\\" + deferredName + "\\" + date.ToShortDateString().Replace("/", "-"), created.FolderPath);
            Assert.Equal(OlShowItemCount.olShowTotalItemCount, created.ShowItemCount);
            // A second call for the same date, without an account, returns the very same folder
            // object instead of making another.
            Assert.Same(created, AddIn.FoldersManagerProp.FindOrCreateDefferedFolder(date));
            Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM Folders WHERE IsDeffered = 1 AND EntryID = '" + created.EntryID + "'"));
            // The new folder is also held in the in-memory folder map and flagged as deferred.
            Assert.True(AddIn.FoldersManagerProp.InternalMailFolders[created.EntryID].IsDeffered);
        }

        [Fact]
        public void IgnoredRecipientsMeetingsAndDomainsAreMarkedAndReset()
        {
            RunningAddIn.Start();
            // A reindex fills the cache so the recipient and appointment A2 can be looked up and
            // flagged.
            AddIn.FullReindex(null, null, null, null);
            CacheManager cache = AddIn.CacheManagerProp;
            InternalRecipient bob = cache.GetRecipient(string.Empty, "bob@partner.co.uk");

            Assert.True(cache.UpdateIgnoreRecipient(bob.EntryId, true));
            cache.UpdateAppointmentIgnoreState("A2", true);
            Assert.True(cache.UpdateDomainIgnoreState("partner.co.uk", true));
            Assert.Equal(new[] { "bob@partner.co.uk" }, cache.GetIgnoredUsersList().Select(r => r.MailAddress));
            // Distinct keeps the check from depending on how many rows one appointment yields.
            Assert.Equal(new[] { "A2" }, cache.GetIgnoredAppointments().Select(r => r.EntryID).Distinct());
            // Contains is used because other domains may already be on the ignored list.
            Assert.Contains("partner.co.uk", cache.GetIgnoredDomains().Select(r => r.Domain));

            Assert.True(cache.ResetIgnoreUsers());
            Assert.True(cache.ResetIgnoredMeetingList());
            // Domains have no reset call here; the flag is set back to false directly.
            Assert.True(cache.UpdateDomainIgnoreState("partner.co.uk", false));
            Assert.Empty(cache.GetIgnoredUsersList());
            Assert.Empty(cache.GetIgnoredAppointments());
            Assert.DoesNotContain("partner.co.uk", cache.GetIgnoredDomains().Select(r => r.Domain));
        }

        [Fact]
        public void AFirstInstallStartsA30DayTrialAndAnExpiredTrialStaysExpired()
        {
            LicenseSettings saved = GlobalSettings.LicensingOptions;
            try
            {
                // Fresh LicenseSettings before start-up act as a first install.
                RunningAddIn.Start(a => GlobalSettings.LicensingOptions = new LicenseSettings());
                LicenseSettings trial = GlobalSettings.LicensingOptions;
                Assert.False(trial.IsFirstTimeInstall);
                Assert.True(trial.IsTrialVersion);
                // The trial runs 30 days from install, compared to three decimal places of a day.
                Assert.Equal(30, (trial.TrialVersionEndTime - trial.FirstInstallDate).TotalDays, 3);
                Assert.False(trial.IsLicenseExpired);
                Assert.True(AddIn.LicenseManager.CheckLicense());
                Assert.Equal(WebCommon.Enums.LicenseLevel.LimitedVersion, AddIn.LicenseManager.LicenseInfo.LicenseLevel);

                // The trial ended yesterday.
                RunningAddIn.Start(a => GlobalSettings.LicensingOptions.TrialVersionEndTime = DateTime.Now.AddDays(-1));
                int expired = 0;
                // The handler counts how often the expiry event fires, so the check below shows
                // that one CheckLicense raises it exactly once.
                AddIn.LicenseManager.LicenseExpierd += () => expired++;
                Assert.True(GlobalSettings.LicensingOptions.IsLicenseExpired);
                Assert.False(AddIn.LicenseManager.CheckLicense());
                Assert.Equal(1, expired);

                // Nothing but an activation lifts it: not a later end date, not a new start.
                GlobalSettings.LicensingOptions.TrialVersionEndTime = DateTime.Now.AddDays(30);
                // A later end time does not clear the expiry, and neither does the restart that
                // follows.
                Assert.False(AddIn.LicenseManager.CheckLicense());
                RunningAddIn.Start();
                Assert.True(GlobalSettings.LicensingOptions.IsLicenseExpired);
            }
            finally
            {
                GlobalSettings.LicensingOptions = saved;
                // SaveSettings stores the restored licence settings, so the expired state does not
                // carry into later runs.
                CacheManager.GetCacheManager().SaveSettings();
            }
        }
    }
}
