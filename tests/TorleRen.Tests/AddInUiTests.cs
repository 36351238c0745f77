/*
 * Drives the add-in's ribbon and Outlook 2007 command bars the way Outlook calls them, then checks
 * the mails, tasks, folders, rules and settings that result. Call finds a control by its tag
 * attribute in the ribbon XML of four ribbon ids, optionally steps into a dynamic menu's generated
 * content, and invokes the RibbonManager method named by the wanted callback through reflection,
 * passing a Control that carries the tag and the context. Start must run first in each test,
 * because Select, Item, Folder and Tasks all read the application it stores in _App. Forms are
 * answered by handlers registered through Close before the Call that opens them, and global
 * settings changed by a test are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client;
using TorleRen.Client.Configuration;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.UI;
using TorleRen.Utils;
using Xunit;
using static TorleRen.Utils.Enums;
using Application = Microsoft.Office.Interop.Outlook.Application;
using InboxCleanerSettings = TorleRen.Utils.InboxCleanerSettings;
using OMenuSettings = TorleRen.Utils.OMenuSettings;

namespace TorleRen.Tests
{
    /// <summary>The add-in's ribbon driven as Outlook (the host) drives it: callbacks found by tag in the ribbon XML.</summary>
    public class AddInUiTests
    {
        /// <summary>
        /// The IRibbonControl handed to each callback: Tag picks the control and Context carries
        /// the selection, inspector, explorer or folder the callback acts on.
        /// </summary>
        class Control : IRibbonControl
        {
            public string Id { get; set; }
            public object Context { get; set; }
            public string Tag { get; set; }
        }

        /// <summary>
        /// Searched in this order; Call takes the first element with a matching tag, so a tag
        /// present under two ribbons resolves to the earlier id's XML.
        /// </summary>
        static readonly string[] RibbonIds = { "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Read", "Microsoft.Outlook.Appointment", "Microsoft.Outlook.Mail.Compose" };
        /// <summary>
        /// Set by Start; every helper below dereferences it.
        /// </summary>
        Application _App;

        /// <summary>
        /// Asked of the running add-in on every access, with the IRibbonExtensibility GUID as
        /// Outlook asks, so after a restart the new instance's manager is used.
        /// </summary>
        static RibbonManager Ribbon { get { return (RibbonManager)Globals.ThisAddIn.RequestService(typeof(IRibbonExtensibility).GUID); } }

        Application Start(Action<Application> prepare = null)
        {
            // prepare runs against the application before the add-in starts, so tests can change
            // the version or an item first.
            _App = RunningAddIn.Start(prepare);
            // Cleared after each start, so every test's calls run with the first-time-run flag
            // false whatever the start left.
            GlobalSettings.GeneralOptions.IsFirstTimeRun = false;
            return _App;
        }

        /// <summary>Calls the tag's callback (onAction unless given) as Outlook does; a dynamic-menu button is "MENU:TAG".</summary>
        static object Call(string tag, object context, string callback = "onAction")
        {
            // "TabMailDefferMail:2 Day" gives the menu tag and the item tag; a plain tag gives one
            // part; a tag with two or more colons skips the menu step.
            string[] parts = tag.Split(':');
            // First throws InvalidOperationException when no ribbon has the tag, which fails the
            // test at the call.
            XElement element = RibbonIds.SelectMany(id => XDocument.Parse(Ribbon.GetCustomUI(id)).Descendants()).First(e => (string)e.Attribute("tag") == parts[0]);
            // For a menu item, the menu's getContent callback builds its XML with Tag set to the
            // menu tag, and the item is then found by its own tag there.
            if (parts.Length == 2)
                element = XDocument.Parse((string)Invoke((string)element.Attribute("getContent"), new Control { Tag = parts[0], Context = context })).Descendants().First(e => (string)e.Attribute("tag") == parts[1]);
            // The element's attribute names the RibbonManager method; Tag is parts.Last(), the
            // menu tag or the item tag. A missing attribute gives null, and GetMethod(null) throws
            // ArgumentNullException.
            return Invoke((string)element.Attribute(callback), new Control { Tag = parts.Last(), Context = context });
        }

        static object Invoke(string method, object argument)
        {
            // The TargetInvocationException wrapper is unwrapped so tests see the add-in's own
            // exception with its stack kept; the trailing throw is unreachable and only satisfies
            // the compiler, since Throw never returns.
            try { return typeof(RibbonManager).GetMethod(method).Invoke(Ribbon, new[] { argument }); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        /// <summary>
        /// Builds a Selection of the active explorer from sample ids such as "M1" without changing
        /// what the explorer shows as selected; SelectInExplorer does that.
        /// </summary>
        Selection Select(params string[] ids) { return new Selection(_App.ActiveExplorer(), ids.Select(id => _App.Session.GetItemFromID(id))); }
        OutlookItem Item(string id) { return (OutlookItem)_App.Session.GetItemFromID(id); }
        MAPIFolder Folder(OlDefaultFolders f) { return _App.Session.GetDefaultFolder(f); }
        /// <summary>
        /// Reads the default task folder afresh on each call, keeping only TaskItems.
        /// </summary>
        List<TaskItem> Tasks() { return Folder(OlDefaultFolders.olFolderTasks).ItemList.OfType<TaskItem>().ToList(); }

        static void Close<T>(Action<T> act = null) where T : Form
        {
            // The handler waits for the form of type T, runs act on it or simply closes it, so it
            // must be set up before the Call that opens the form.
            Ui.WhenShown<T>(f => { if (act != null) act(f); else f.Close(); });
        }

        [Fact]
        public void TaskFromMailOrMeetingAndAssignment()
        {
            Start();
            // Three routes to a task: from a mail on the tab, by assignment from the context menu,
            // and from a meeting on the calendar tab.
            Call("TabMailCreateTask", Select("M1"));
            Call("ContextMenuMailItemAssignTask", Select("M2"));
            Call("TabCalendarCreateTask", Select("A2"));

            TaskItem fromMail = Tasks().Single(t => t.Subject == "Quarterly report");
            Assert.StartsWith("From: ", fromMail.Body);
            Assert.Contains(fromMail, _App.DisplayedItems);
            TaskItem assigned = Tasks().Single(t => t.Subject == "Lunch on Friday?");
            // A task made from a mail is not delegated; an assigned one is left with delegation
            // unknown.
            Assert.Equal((OlTaskDelegationState.olTaskNotDelegated, OlTaskDelegationState.olTaskDelegationUnknown), (fromMail.DelegationState, assigned.DelegationState));
            Assert.Contains(assigned, _App.DisplayedItems);
            // The task made from the meeting starts when the meeting starts.
            Assert.Equal(((AppointmentItem)Item("A2")).Start, Tasks().Single(t => t.Subject == "Contract review").StartDate);
        }

        [Fact]
        public void ScheduleItMakesAMeetingWithTheMailsPeople()
        {
            Start();
            Call("ContextMenuMailItemCreateAppointment", Select("M1"));

            AppointmentItem meeting = Folder(OlDefaultFolders.olFolderCalendar).ItemList.OfType<AppointmentItem>().Single(a => a.Subject == "Quarterly report");
            Assert.Equal(OlMeetingStatus.olMeeting, meeting.MeetingStatus);
            // The mail's sender is among the meeting's required attendees.
            Assert.Contains(((MailItem)Item("M1")).SenderEmailAddress, meeting.RequiredAttendees);
            Assert.Contains(meeting, _App.DisplayedItems);
        }

        [Fact]
        public void DeferMovesToTheFolderOfTheDayOrAsksTheDateOrOpensTheWindow()
        {
            Start();
            FoldersManager folders = AddInManager.Instance.FoldersManagerProp;
            // Each option pairs the menu label with the days ahead; "1 Week" means 7.
            foreach (var option in new[] { Tuple.Create("1 Day", 1), Tuple.Create("2 Day", 2), Tuple.Create("3 Day", 3), Tuple.Create("1 Week", 7) })
            {
                Call("TabMailDefferMail:" + option.Item1, Select("M2"));
                // The mail must now sit in the deferred folder of that day, compared by entry id.
                Assert.Equal(folders.FindOrCreateDefferedFolder(DateTime.Today.AddDays(option.Item2)).EntryID, Item("M2").Folder.EntryID);
            }
            // The specific-date choice opens DueDateSelector; the handler picks a day ten days
            // ahead and presses OK.
            Close<DueDateSelector>(f => { f.SelectedDate = DateTime.Today.AddDays(10); Ui.Find<Button>(f, "btnOk").PerformClick(); });
            Call("ContextMenuMailItemDefferMail:Specific Date", Select("M1"));
            Assert.Equal(folders.FindOrCreateDefferedFolder(DateTime.Today.AddDays(10)).EntryID, Item("M1").Folder.EntryID);

            // Only the tab's menu offers the defer window; it lists the deferred mails that are due.
            Assert.DoesNotContain("Defer Window", (string)Call("ContextMenuMailItemDefferMail", Select("M1"), "getContent"));
            // The defer window stays open after the call, so the test finds it among the open
            // forms and closes it to leave none for later tests.
            Call("TabMailDefferMail:Defer Window", Select("M1"));
            DeferItemReturn window = System.Windows.Forms.Application.OpenForms.OfType<DeferItemReturn>().Single();
            window.Close();
        }

        /// <summary>Archives into one folder under the store's top folder while act runs.</summary>
        void WithArchive(Action act)
        {
            // Saved and restored in finally, so the archive settings apply only while act runs,
            // even if act throws.
            InboxCleanerSettings saved = GlobalSettings.InboxCleanerOptions;
            MAPIFolder root = _App.Session.DefaultStore.GetRootFolder();
            // Read and unread mails go into one folder under the store's root, named by entry id,
            // store id and name.
            GlobalSettings.InboxCleanerOptions = new InboxCleanerSettings { ArchiveMode = AutoArchiveMode.OneFolder, ArchiveReadEmails = true, ArchiveUnreadEmails = true,
                ArchiveRootFolderEntryID = new InternalFolderIdentifier(root.EntryID, root.StoreID, root.Name) };
            try { act(); }
            finally { GlobalSettings.InboxCleanerOptions = saved; }
        }

        [Fact]
        public void TaskAndMeetingArchiveTheMailOnlyWhenTheSettingsSaySo()
        {
            Start();
            WithArchive(() =>
            {
                // Set on the temporary settings object only, so it is dropped with it when
                // WithArchive restores the saved ones.
                GlobalSettings.InboxCleanerOptions.ArchiveEmailWhenCreatingTask = true;
                Call("TabMailCreateAppointment", Select("M1"));
                // Making a meeting leaves the mail where it was; only the task that follows
                // archives it.
                Assert.Equal("Inbox", Item("M1").Folder.Name);
                Call("TabMailCreateTask", Select("M1"));
            });
            Assert.StartsWith(@"\\dana@example.com\Archive", Item("M1").Folder.FolderPath);
        }

        [Fact]
        public void CleanItArchivesTheSelectedMailAndAsksForATargetFirst()
        {
            Start();
            var said = new List<string>();
            // Message box texts are collected in said and answered No; with no target folder set,
            // cleaning asks about the settings and the mail stays put.
            Ui.Answer(said, DialogResult.No);
            Call("TabMailCleanInboxItem", Select("M1"));
            Assert.Equal(ResourceManager.GetString(ResourcesStrings.NO_SELECTED_TARGET_FOLDER_FOR_CLEANING_MOVE_TO_SETTINGS), said.Single());
            Assert.Equal("Inbox", Item("M1").Folder.Name);

            // With an archive target set, the context menu's clean moves the mail without asking.
            WithArchive(() => Call("ContextMenuMailItemCleanInboxItem", Select("M1")));
            Assert.StartsWith(@"\\dana@example.com\Archive", Item("M1").Folder.FolderPath);
        }

        [Fact]
        public void SuggestCleanShowsTheMailsAndArchivesTheCheckedOnes()
        {
            Start();
            WithArchive(() =>
            {
                Call("TabMailSuggestCleanInboxItem", Select("M1", "M2"));
                MailArchiveSuggestion window = System.Windows.Forms.Application.OpenForms.OfType<MailArchiveSuggestion>().Single();
                CheckedListBox list = Ui.Find<CheckedListBox>(window, "lstItems");
                // Both selected mails are listed and checked; unchecking index 1 leaves the second
                // mail, M2, in the inbox.
                Assert.Equal(2, list.CheckedItems.Count);
                list.SetItemChecked(1, false);
                Ui.Find<Button>(window, "btnArchive").PerformClick();
            });
            Assert.NotEqual("Inbox", Item("M1").Folder.Name);
            Assert.Equal("Inbox", Item("M2").Folder.Name);
        }

        [Fact]
        public void CleanConversationArchivesEveryMailOfTheConversation()
        {
            // M3 gets M1's conversation topic so the two form one conversation.
            Start(app => ((MailItem)app.Session.GetItemFromID("M3")).ConversationTopic = "Quarterly report");
            // The button is enabled only for a single selected mail.
            Assert.True((bool)Call("ContextMenuMailItemCleanInboxConversation", Select("M1"), "getEnabled"));
            Assert.False((bool)Call("ContextMenuMailItemCleanInboxConversation", Select("M1", "M2"), "getEnabled"));
            WithArchive(() => Call("ContextMenuMailItemCleanInboxConversation", Select("M1")));
            Assert.NotEqual("Inbox", Item("M1").Folder.Name);
            // The conversation's mail in Sent Items is archived too, while M2, outside the
            // conversation, stays.
            Assert.NotEqual("Sent Items", Item("M3").Folder.Name);
            Assert.Equal("Inbox", Item("M2").Folder.Name);
        }

        [Fact]
        public void PrioritizeMakesARuleForTheSenderOrDomainAndIgnoreMarksThem()
        {
            Start();
            RulesManager rules = AddInManager.Instance.RulesManagerProp;
            // Default categories are made first, since the prioritize menu is built from the
            // installed categories.
            rules.CreateDefaultCategories();
            try
            {
                XDocument menu = XDocument.Parse((string)Call("TabMailPrioritizeSender", Select("M1"), "getContent"));
                string[] tags = menu.Descendants().Select(e => (string)e.Attribute("tag")).Where(t => t != null).ToArray();
                // One menu item per installed category plus two more, every tag starting with the
                // sender prefix.
                Assert.Equal(rules.InstalledCategories.Count + 2, tags.Length);
                Assert.All(tags, t => Assert.StartsWith("SenderTorleRen PriorityCat ", t));
                int before = rules.InstalledRules.Count;
                // Picking the last item adds exactly one rule.
                Call("TabMailPrioritizeSender:" + tags.Last(), Select("M1"));
                Assert.Equal(before + 1, rules.InstalledRules.Count);

                // The ignore choice's tag ends with the ignore category's importance; for a domain
                // it marks the domain ignored in tblDomainInfo, here example.com of M2's sender.
                string ignore = "DomainTorleRen PriorityCat " + InternalCategory.IGNORE_CATEGORY.Importance;
                Call("ContextMenuMailItemPrioritizeDomain:" + ignore, Select("M2"));
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM tblDomainInfo WHERE Domain = 'example.com' AND bIgnore = 1"));
            }
            finally
            {
                // Rules and categories are removed whatever happens, since the database is shared
                // with later tests.
                rules.DeleteAllRules(null);
                foreach (InternalCategory installed in rules.InstalledCategories.Values)
                    rules.DeleteCategory(installed);
            }
        }

        [Fact]
        public void IgnoreMeetingMarksTheMeetingIgnoredAndTellsTheUser()
        {
            Start();
            // A full reindex with no-op callbacks fills the cache before the ignore is done.
            AddInManager.Instance.FullReindex((n, total) => { }, t => { }, (ok, text) => { }, f => { });
            _App.ActiveExplorer().CurrentFolder = Folder(OlDefaultFolders.olFolderCalendar);
            // The information box shows only when the meeting's aggregate was updated too, as the
            // recurring one's (the last selected) is.
            var said = new List<string>();
            Ui.Answer(said, DialogResult.OK);
            Call("TabCalendarIgnoreMeeting", Select("A2", "A1"));
            // Distinct collapses repeated rows of one entry id; both meetings must be recorded as
            // ignored.
            Assert.Equal(new[] { "A1", "A2" }, CacheManager.GetCacheManager().GetIgnoredAppointments().Select(r => r.EntryID).Distinct().OrderBy(id => id));
            // Exactly one message, the recurring meeting's, answered OK.
            Assert.Equal(new[] { ResourceManager.GetString(ResourcesStrings.RECURING_MEETING_IGNORED_MESSAGE) }, said);
        }

        /// <summary>A new mail being written, open in its window.</summary>
        Inspector Compose(string subject)
        {
            // Saved so it has an entry id before the inspector wraps it.
            MailItem mail = (MailItem)_App.CreateItem(OlItemType.olMailItem);
            mail.Subject = subject;
            mail.Save();
            return new Inspector(mail);
        }

        [Fact]
        public void FollowItCreatesTheFollowUpTaskWhenTheMailIsSent()
        {
            Start();
            Inspector compose = Compose("Offer");
            // The follow-up choice is made while composing; the task appears only once Send
            // succeeds.
            Call("TabComposeMessageFollowIt:2 Day", compose);
            MailItem mail = (MailItem)compose.CurrentItem;
            mail.To = "bob@partner.co.uk";
            Assert.True(_App.Send(mail));

            TaskItem task = Tasks().Single(t => t.Subject == "FollowIT: Offer");
            // Start date two days ahead, with a reminder, and the task's entry id is kept in the
            // mail's user property.
            Assert.Equal(DateTime.Today.AddDays(2), task.StartDate.Date);
            Assert.True(task.ReminderSet);
            Assert.Contains(task.EntryID, (string)mail.UserProperties["DalbenexDataProp"].Value);
        }

        [Fact]
        public void NotesAreKeptWithTheMailAndReviewedThroughItsTask()
        {
            Start();
            Inspector compose = Compose("Contract");
            // The add-note button reports itself hidden here, yet its action still runs when
            // called.
            Assert.False((bool)Call("TabNewMailMessageAddNote", compose, "getVisible"));
            Close<frmAddNote>(f => { Ui.Find<TextBox>(f, "txtNote").Text = "call Bob"; Ui.Find<Button>(f, "btnOk").PerformClick(); });
            // The first note is written through frmAddNote and saved with OK.
            Call("TabNewMailMessageAddNote", compose);
            // A second note replaces the first, the existing property is kept.
            Close<frmAddNote>(f => { Assert.Equal("call Bob", Ui.Find<TextBox>(f, "txtNote").Text); Ui.Find<TextBox>(f, "txtNote").Text = "call Bob at 5"; Ui.Find<Button>(f, "btnOk").PerformClick(); });
            Call("TabNewMailMessageAddNote", compose);
            // Notes are reviewed through the follow-up task, so one is asked for before sending.
            Call("TabComposeMessageFollowIt:1 Day", compose);
            Assert.True(_App.Send((MailItem)compose.CurrentItem));

            var read = new Inspector(compose.CurrentItem);
            // On the sent mail, reviewing notes is enabled and opens the follow-up task last among
            // displayed items.
            Assert.True((bool)Call("TabReadMessageReviewNotes", read, "getEnabled"));
            Call("TabReadMessageReviewNotes", read);
            TaskItem task = (TaskItem)_App.DisplayedItems.Last();
            Assert.Equal("FollowIT: Contract", task.Subject);
            // The task's body holds the latest note only.
            Assert.Equal("call Bob at 5", task.Body);
        }

        [Fact]
        public void FolderMenuReturnsToInboxCleansAndAppliesRules()
        {
            Start();
            MAPIFolder inbox = Folder(OlDefaultFolders.olFolderInbox);
            // Deferring gives a deferred folder whose context menu offers the return; the inbox's
            // does not.
            Call("TabMailDefferMail:1 Day", Select("M2"));
            MAPIFolder deferred = Item("M2").Folder;
            Assert.False((bool)Call("ContextMenuFolderReturnToInbox", inbox, "getVisible"));
            Assert.True((bool)Call("ContextMenuFolderReturnToInbox", deferred, "getVisible"));
            Call("ContextMenuFolderReturnToInbox", deferred);
            Assert.Equal("Inbox", Item("M2").Folder.Name);

            // Applying rules to the inbox is only required not to throw.
            Call("ContextMenuFolderApplyRules", inbox);
            // A folder of its own, so the archive records of the sample's senders stay as they are.
            MAPIFolder projects = inbox.Folders.Add("Projects");
            MailItem mail = (MailItem)_App.CreateItem(OlItemType.olMailItem);
            mail.Subject = "Plan";
            mail.SenderName = "Frank Hill";
            mail.SenderEmailAddress = "frank@hill.example";
            // Dated twenty days back, with a sender the sample mails don't share.
            mail.SentOn = DateTime.Now.AddDays(-20);
            mail.Save();
            mail.Move(projects);
            WithArchive(() =>
            {
                DateTime started = DateTime.Now;
                Call("ContextMenuFolderCleanFolder", projects);
                // Cleaning finishes later, so messages are pumped until the last archive date
                // reaches the start time, inside WithArchive while its settings still hold.
                Ui.PumpUntil(() => GlobalSettings.InboxCleanerOptions.LastArchiveDate >= started);
            });
            // Every mail left the folder.
            Assert.Empty(projects.ItemList);
        }

        [Fact]
        public void MainTabOpensSettingsWizardAboutSupportAndRegistrationWhichIsRefused()
        {
            Start();
            Explorer explorer = _App.ActiveExplorer();
            // Each handler closes its window, so the preference and wizard calls return.
            Close<SettingsWindow>();
            Call("TorleRenMainTabPreferences", explorer);
            Close<QuickConfiguration>();
            Call("TorleRenMainTabWizard", explorer);
            string about = null;
            // The about box's label text is kept to check it names the product version.
            Close<frmAbout>(f => { about = Ui.Find<Label>(f, "lblInfo").Text; f.Close(); });
            Call("btnTorleRenMainAbout", explorer);
            Assert.Contains(AddInManager.Instance.ProductVersion, about);

            Call("btnTorleRenMainSupport", explorer);
            SupportWindow support = System.Windows.Forms.Application.OpenForms.OfType<SupportWindow>().Single();
            Ui.Find<TextBox>(support, "txtDescription").Text = "The ribbon is grey";
            Ui.Find<ComboBox>(support, "cmbFrequency").SelectedIndex = 0;
            // Sending opens a support mail with the fixed subject and the described problem at the
            // start of its body.
            Ui.Find<Button>(support, "btnSend").PerformClick();
            MailItem request = (MailItem)_App.DisplayedItems.Last();
            Assert.Equal(ResourceManager.GetString(ResourcesStrings.SUPPORT_SUBJECT), request.Subject);
            Assert.StartsWith("The ribbon is grey", request.Body);

            // Registration is offered while the add-in runs as a trial.
            Assert.True((bool)Call("TorleRenMainTabRegister", explorer, "getVisible"));
            var said = new List<string>();
            Close<RegistrationForm>(f =>
            {
                Ui.Find<TextBox>(f, "txtUserName").Text = "Dana Lee";
                Ui.Find<TextBox>(f, "txtKey").Text = "AAAA-BBBB";
                // Answer is set inside the handler, so it catches the message the register button
                // raises.
                Ui.Answer(said, DialogResult.OK);
                Ui.Find<Button>(f, "btnRegister").PerformClick();
                f.Close();
            });
            Call("TorleRenMainTabRegister", explorer);
            // The key is refused and the licence stays a trial.
            Assert.Contains("refused", said.Single());
            Assert.True(GlobalSettings.LicensingOptions.IsTrialVersion);
        }

        [Fact]
        public void AnExpiredLicenceDisablesEveryControlAndOffersThePurchaseOnce()
        {
            Start();
            Explorer explorer = _App.ActiveExplorer();
            Assert.True((bool)Call("TabMailCreateTask", explorer, "getEnabled"));
            Assert.True((bool)Call("TorleRenMainTabPurchaseNow", explorer, "getVisible"));
            // Restored in finally so the expired state never reaches later tests.
            GlobalSettings.LicensingOptions.IsLicenseExpired = true;
            try
            {
                var said = new List<string>();
                Ui.Answer(said, DialogResult.No);
                // The first check after expiry shows LICENSE_EXPIRED; said.Single proves the
                // second check shows nothing more.
                Assert.False((bool)Call("TabMailCreateTask", explorer, "getEnabled"));
                Assert.False((bool)Call("TorleRenMainTabAnalytics", explorer, "getEnabled"));
                Assert.Equal(ResourceManager.GetString(ResourcesStrings.LICENSE_EXPIRED), said.Single());
                // The purchase button's label changes to the expired wording.
                Assert.Equal(ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PURCHASE_NOW_EXPIRED), Call("TorleRenMainTabPurchaseNow", explorer, "getLabel"));
            }
            finally
            {
                GlobalSettings.LicensingOptions.IsLicenseExpired = false;
            }
        }

        [Fact]
        public void ShareItOpensAMailAndAnalyticsFailsWithoutAWindowUnderMono()
        {
            Start();
            // Share It displays an HTML mail whose body opens with the share text.
            Call("btnMainShareIt", _App.ActiveExplorer());
            MailItem share = (MailItem)_App.DisplayedItems.Last();
            Assert.StartsWith(ResourceManager.GetString(ResourcesStrings.OUTLOOK_SHARE_US_BODY_TEXT), share.Body);
            Assert.Equal(OlBodyFormat.olFormatHTML, share.BodyFormat);

            // The analytics window is WPF; here the click ends in an exception Outlook would report.
            int open = System.Windows.Forms.Application.OpenForms.Count;
            Assert.ThrowsAny<System.Exception>(() => Call("TorleRenMainTabAnalytics", _App.ActiveExplorer()));
            Assert.Equal(open, System.Windows.Forms.Application.OpenForms.Count);
        }

        /// <summary>The add-in on Outlook 2007: command bars instead of the ribbon.</summary>
        Application Start2007(Action<Application> prepare = null)
        {
            // Version 12 makes the add-in build command bars; the test's own prepare runs after
            // it.
            return Start(app => { app.Version = "12.0.0.6680"; if (prepare != null) prepare(app); });
        }

        static CommandBarButton Button(CommandBar bar, string tag)
        {
            // Searches the bar and its menus recursively by tag, and yields null when no button
            // has it.
            return (CommandBarButton)bar.FindControl(MsoControlType.msoControlButton, null, tag, null, true);
        }

        CommandBar Toolbar { get { return _App.ActiveExplorer().CommandBars["TorleRen"]; } }

        /// <summary>The user opens the items' folder and selects them.</summary>
        Selection SelectInExplorer(params string[] ids)
        {
            Explorer explorer = _App.ActiveExplorer();
            // Opens the first item's folder and adds every item to the explorer's selection.
            explorer.SelectFolder(Item(ids[0]).Folder);
            explorer.SelectedItems.AddRange(ids.Select(Item));
            return explorer.Selection;
        }

        [Fact]
        public void Outlook2007ToolbarAndContextMenusDoTheJobs()
        {
            // The share button is hidden in the menu settings before the add-in starts.
            Start2007(app => GlobalSettings.OutlookMenuOptions.AddMenuItem("TorleRenShareFB", false));
            try
            {
                // No ribbon is offered on this version.
                Assert.Null(Globals.ThisAddIn.RequestService(typeof(IRibbonExtensibility).GUID));
                Assert.False(Button(Toolbar, "TorleRenShareFB").Visible);
                Assert.True(Button(Toolbar, "TorleRenRegisterDalbenex2").Visible);

                SelectInExplorer("M1");
                // Execute reports true when the button ran, here making the mail's task.
                Assert.True(Button(Toolbar, "TorleRenCreateTask").Execute());
                Assert.Single(Tasks(), t => t.Subject == "Quarterly report");
                Assert.True(Button(Toolbar, "MainMenu2 Day").Execute());
                Assert.Equal(AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Today.AddDays(2)).EntryID, Item("M1").Folder.EntryID);

                CommandBar menu = _App.ShowItemContextMenu(SelectInExplorer("M2"));
                // The defer window is offered only on the toolbar's menu, not the context menu.
                Assert.Null(Button(menu, "ContextMenuDefer Window"));
                Assert.True(Button(menu, "ContextMenuAssignTask").Execute());
                Assert.Equal(OlTaskDelegationState.olTaskDelegationUnknown, Tasks().Single(t => t.Subject == "Lunch on Friday?").DelegationState);
                Assert.True(Button(menu, "ContextMenu1 Week").Execute());
                MAPIFolder deferred = Item("M2").Folder;
                Assert.Equal(AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Today.AddDays(7)).EntryID, deferred.EntryID);

                // Return to inbox appears only in a deferred folder's context menu.
                Assert.Null(Button(_App.ShowFolderContextMenu(Folder(OlDefaultFolders.olFolderInbox)), "ContextMenuFolderReturnToInbox"));
                Assert.True(Button(_App.ShowFolderContextMenu(deferred), "ContextMenuFolderReturnToInbox").Execute());
                Assert.Equal("Inbox", Item("M2").Folder.Name);

                // Outlook starts on a trial that has ended: only purchase and register are usable.
                var said = new List<string>();
                Ui.Answer(said, DialogResult.No);
                // Restarting with a trial ended a day ago shows the expired message once, answered
                // No.
                Start2007(app => GlobalSettings.LicensingOptions.TrialVersionEndTime = DateTime.Now.AddDays(-1));
                Assert.Equal(ResourceManager.GetString(ResourcesStrings.PRODUCT_EXPIERD_RECONNECT), said.Single());
                // The create-task button still exists but no longer runs, and the defer entries
                // are disabled.
                Assert.False(Button(Toolbar, "TorleRenCreateTask").Execute());
                Assert.False(Button(Toolbar, "MainMenu1 Day").Enabled);
                // Purchase stays enabled with the expired caption.
                Assert.True(Button(Toolbar, "TorleRenPurchaseNow").Enabled);
                Assert.Equal(ResourceManager.GetString(ResourcesStrings.PRODUCT_EXPIERD_LABEL), Button(Toolbar, "TorleRenPurchaseNow").Caption);
            }
            finally
            {
                // Licence and menu settings go back to a live trial and defaults, and are saved,
                // since the restart stored them.
                GlobalSettings.LicensingOptions.IsLicenseExpired = false;
                GlobalSettings.LicensingOptions.TrialVersionEndTime = DateTime.Now.AddDays(30);
                GlobalSettings.OutlookMenuOptions = new OMenuSettings();
                CacheManager.GetCacheManager().SaveSettings();
            }
        }

        [Fact]
        public void ValidationFindsTheCategoriesRemovedFromOutlookAndListsThem()
        {
            // The toolbar's settings and analytics buttons validate first, so the validation is
            // driven as they drive it.
            Start2007();
            RulesManager rules = AddInManager.Instance.RulesManagerProp;
            // Other tests leave rules and categories in the shared database.
            Action clear = () =>
            {
                rules.DeleteAllRules(null);
                foreach (InternalCategory installed in rules.InstalledCategories.Values)
                    rules.DeleteCategory(installed);
            };
            clear();
            rules.CreateDefaultCategories();
            try
            {
                List<InternalCategory> missingCategories;
                List<InternalRule> missingRules;
                // With the default categories just made, the configuration is complete.
                Assert.True(new ConfigurationValidator().VerifyConfiguration(out missingCategories, out missingRules));
                string lost = rules.InstalledCategories.Keys.Cast<string>().First();
                // One installed category is removed from Outlook's list only, leaving the add-in's
                // record.
                _App.Session.Categories.Remove(lost);
                Assert.False(new ConfigurationValidator().VerifyConfiguration(out missingCategories, out missingRules));
                using (var window = new ConfigurationValidation())
                {
                    window.SetMissingConfiguration(missingRules, missingCategories);
                    // The validation window lists exactly that category, prefixed "Category: ".
                    Assert.Equal(new[] { "Category: " + lost }, Ui.Find<ListBox>(window, "lstMissing").Items.Cast<string>());
                }
            }
            finally
            {
                clear();
            }
        }
    }
}
