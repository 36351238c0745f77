/*
 * Drives the client's settings window, its dialogs and the configuration wizard through their real
 * controls. Each test then checks the result in the settings objects, in the Outlook session and
 * in the cache database. A test starts the add-in on a fresh mailbox copy and opens a window on
 * one tab. It registers the handler for any dialog before the click that opens it, because a modal
 * dialog holds up the click until it closes. Ui finds controls by name, answers message boxes in
 * turn and reads stored settings back, and ClientTests.Dispose returns changed settings to their
 * defaults after every test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Configuration;
using TorleRen.Client.Configuration.ConfigurationWizard;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Client.Settings.ArchiveWizard;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Xunit;
using static TorleRen.Utils.Enums;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace TorleRen.Tests
{
    /// <summary>Drives the client's windows under Xvfb as a user does; modal dialogs are answered from their own message loop.</summary>
    static class Ui
    {
        /// <summary>
        /// Searches the whole control tree below root, not only its direct children; Single makes a
        /// missing or duplicated name fail the test at once instead of handing back the wrong
        /// control.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Runs act on the form of type T once it shows (a modal dialog pumps the timer).</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread through whatever message loop is
            // running, so a ShowDialog started later by the test's click still pumps it and act
            // runs inside that dialog; until a matching form appears it keeps ticking every 20 ms.
            var timer = new Timer { Interval = 20 };
            timer.Tick += delegate
            {
                // Visible is required so that a form that exists but is not yet shown, or is
                // already hidden, is not acted on.
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // The timer is disposed before act runs: act usually clicks something that starts
                // another modal loop, and a live timer would tick in that loop and run act on the
                // same form a second time.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message boxes in turn; what each said goes to said.</summary>
        public static void Answer(List<string> said, params DialogResult[] answers)
        {
            // Each answer gets its own one-shot WhenShown, so with (Yes, No) the first box found
            // is clicked Yes and a second box, shown afterwards, is clicked No.
            WhenShown<InlookMessageBox>(box =>
            {
                said.Add(Find<Label>(box, "lblMessage").Text);
                // The handler for the next box is registered before this box is clicked, because
                // that click may open the next box within the same call and the new box's loop
                // must already have a timer to pump.
                if (answers.Length > 1)
                    Answer(said, answers.Skip(1).ToArray());
                // Buttons may sit inside panels, so all descendants are searched; the first button
                // whose DialogResult matches the answer is clicked, which closes the box.
                AllControls(box).OfType<Button>().First(b => b.DialogResult == answers[0]).PerformClick();
            });
        }

        /// <summary>
        /// Yields controls depth first, each parent before its children, at any depth of nesting.
        /// </summary>
        static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// Keeps the message loop running for background work that reports through the UI thread,
        /// such as an indexing pass that shows a box when done; done is checked up to 3000 times
        /// with a 10 ms sleep, about 30 seconds, and then asserted so a pass that never finishes
        /// fails instead of hanging.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 3000 && !done(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>The settings window as the program opens it, on the given tab.</summary>
        public static SettingsWindow OpenSettings(SettingsWindowTabs tab)
        {
            // The window is shown modelessly so the test keeps control, and DoEvents handles the
            // messages queued by showing it before any control is read.
            var window = new SettingsWindow(false, tab);
            window.Show();
            System.Windows.Forms.Application.DoEvents();
            return window;
        }

        public static string Setting(string key)
        {
            // Reads the raw stored value for key through the cache's own connection, so a test can
            // prove a change reached the database and not only the in-memory settings; the value
            // is serialized text, which the tests search for property fragments.
            var command = new SQLiteCommand("SELECT SettingsValue FROM tblSettings WHERE SettingsKey = @key", CacheManager.GetCacheManager().DatabaseConnection);
            command.Parameters.AddWithValue("@key", key);
            return (string)command.ExecuteScalar();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so the reset runs
    /// after every test in this class.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Read from AddInManager.Instance on every use, so it follows whichever instance is
        /// current when a test calls it.
        /// </summary>
        static RulesManager Rules { get { return AddInManager.Instance.RulesManagerProp; } }

        /// <summary>
        /// Each test leaves the settings it changes as a new install has them (and stored so), so
        /// that the background work of add-ins started later (automatic cleaning) does not use them.
        /// </summary>
        public void Dispose()
        {
            // Fresh settings objects replace whatever a test set, while the indexing options only
            // have their period switched to Never; SaveSettings then stores the result so that
            // settings read back from the database later match these defaults.
            GlobalSettings.GeneralOptions = new TorleRen.Utils.GeneralSettings();
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings();
            GlobalSettings.OutlookMenuOptions = new TorleRen.Utils.OMenuSettings();
            GlobalSettings.IndexingOptions.IndexPeriod = IndexPeriod.Never;
            CacheManager.GetCacheManager().SaveSettings();
        }

        /// <summary>
        /// Empties the installed categories so a test can assert the exact contents of the
        /// categories list.
        /// </summary>
        static void RemoveInstalledCategories()
        {
            foreach (InternalCategory installed in Rules.InstalledCategories.Values)
                Rules.DeleteCategory(installed);
        }

        /// <summary>
        /// Item texts in display order, for comparing a list view against an expected sequence.
        /// </summary>
        static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Sets tray notifications off and a fiscal year beginning in January, changes both on the
        /// General tab and checks the in-memory and stored results; choosing index 3 gives a start
        /// month of 4 and an end month of 3, the month before.
        /// </summary>
        [Fact]
        public void GeneralTabShowsSavesAndStoresTheGeneralOptions()
        {
            RunningAddIn.Start();
            GlobalSettings.GeneralOptions.ShowTrayNotifications = false;
            GlobalSettings.GeneralOptions.FiscalYearStartDate = new DateTime(DateTime.Now.Year, 1, 1);
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.GENERAL_TAB))
            {
                var tray = Ui.Find<CheckBox>(window, "chkTrayNotifications");
                Assert.False(tray.Checked);
                // A year that starts in January has no numbering to choose.
                Assert.False(Ui.Find<RadioButton>(window, "rbEndYear").Enabled);
                tray.Checked = true;
                Ui.Find<ComboBox>(window, "cmbFiscalYear").SelectedIndex = 3;
                // With the year no longer starting in January the numbering can be chosen;
                // start-year numbering shows as FiscalYearUsesEndYearNumbering false after OK.
                Ui.Find<RadioButton>(window, "rbStartYear").Checked = true;
                window.BtnOk.PerformClick();
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }
            Assert.True(GlobalSettings.GeneralOptions.ShowTrayNotifications);
            Assert.Equal(4, GlobalSettings.GeneralOptions.FiscalYearStartDate.Month);
            Assert.Equal(3, GlobalSettings.GeneralOptions.FiscalYearEndDate.Month);
            Assert.False(GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering);
            // Finding the fragment in the stored general settings proves the OK click also saved
            // them.
            Assert.Contains("\"ShowTrayNotifications\":true", Ui.Setting("GENERAL_SETTINGS"));
        }

        /// <summary>
        /// Uses each categories-tab button in turn on one window and checks Outlook's category list
        /// and the Categories table after each, ending with a reorder that is written only on OK.
        /// </summary>
        [Fact]
        public void CategoriesTabActionsReachOutlookAndTheDatabase()
        {
            Application app = RunningAddIn.Start();
            RemoveInstalledCategories();
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.CATEGORIES_TAB))
            {
                ListView list = Ui.Find<ListView>(window, "lwCategories");
                // Restoring defaults fills the emptied list with the five importance categories,
                // highest first.
                Ui.Find<Button>(window, "btnRestoreDefaultCategories").PerformClick();
                Assert.Equal(new[] { "Very High Importance", "High Importance", "Average Importance", "Low Importance", "Very Low Importance" }, Names(list));

                // Registered before btnNew is clicked, since the NewPriority dialog is modal and
                // the click returns only after it closes.
                Ui.WhenShown<NewPriority>(dialog =>
                {
                    Ui.Find<TextBox>(dialog, "txtName").Text = "Clients";
                    Ui.Find<Button>(dialog, "btnOk").PerformClick();
                });
                Ui.Find<Button>(window, "btnNew").PerformClick();
                Assert.NotNull(app.Session.Categories["Clients"]);

                // The rename applies to the category just created: Outlook loses the old name and
                // the table holds exactly one row under the new one.
                Ui.Find<TextBox>(window, "txtCatName").Text = "Customers";
                Ui.Find<Button>(window, "btnRename").PerformClick();
                Assert.Null(app.Session.Categories["Clients"]);
                Assert.Equal(1, RunningAddIn.Count("SELECT COUNT(*) FROM Categories WHERE Name = 'Customers'"));

                var picker = Ui.Find<ColorPicker>(window, "colorPicker");
                // Changing the picker's index sets the Outlook category's colour at once, without
                // OK; the picker's item is the OlCategoryColor value itself.
                picker.SelectedIndex = 1;
                Assert.Equal((OlCategoryColor)picker.SelectedItem, app.Session.Categories["Customers"].Color);

                // The renamed category is found under its new name.
                Ui.Answer(said, DialogResult.Yes);
                // Yes to the confirmation removes the category from both Outlook and the
                // Categories table.
                Ui.Find<Button>(window, "btnDelete").PerformClick();
                Assert.Null(app.Session.Categories["Customers"]);
                Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM Categories WHERE Name = 'Customers'"));

                // Only the five defaults remain, so index 4 is the lowest; moving it up swaps it
                // with the one above.
                list.Items[4].Selected = true;
                Ui.Find<Button>(window, "btnUp").PerformClick();
                window.BtnOk.PerformClick();
            }
            // Importance is read through Count, which returns any single numeric value; after OK
            // the moved category holds 4 and the one it passed holds 5, so importance follows list
            // position counted from 1.
            Assert.Equal(4, RunningAddIn.Count("SELECT Importance FROM Categories WHERE Name = 'Very Low Importance'"));
            Assert.Equal(5, RunningAddIn.Count("SELECT Importance FROM Categories WHERE Name = 'Low Importance'"));
        }

        /// <summary>
        /// Imports Outlook's categories, then shows that deleting a category a rule uses needs a
        /// second confirmation and that No keeps it; deleting the rules empties the rule list, and
        /// Clear empties the tab, Outlook's categories and the table.
        /// </summary>
        [Fact]
        public void CategoriesTabImportsKeepsACategoryWithRulesOnNoClearsRulesAndClears()
        {
            Application app = RunningAddIn.Start();
            RemoveInstalledCategories();
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.CATEGORIES_TAB))
            {
                ListView list = Ui.Find<ListView>(window, "lwCategories");
                // The picker is answered by checking everything it lists; the sample mailbox has
                // two categories, which become the tab's whole list and two table rows.
                Ui.WhenShown<OutlookCategoryPicker>(picker =>
                {
                    foreach (ListViewItem item in Ui.Find<ListView>(picker, "lwCategories").Items)
                        item.Checked = true;
                    Ui.Find<Button>(picker, "btnOk").PerformClick();
                });
                Ui.Find<Button>(window, "btnImport").PerformClick();
                Assert.Equal(new[] { "Blue Category", "Red Category" }, Names(list));
                Assert.Equal(2, RunningAddIn.Count("SELECT COUNT(*) FROM Categories"));

                InternalCategory blue = (InternalCategory)Rules.InstalledCategories["Blue Category"];
                // A subject rule on the first imported category makes it a category that has
                // rules, the case the next delete is about.
                Rules.UpdateRules(new[] { new RuleDefinition(AnalysisType.Email, null, blue, RuleApplyTo.Subject, "Invoice") { RunRuleBackward = false } }, null, false);
                list.Items[0].Selected = true;
                // Yes confirms the delete and No answers the second box, the rules warning; the
                // category then stays in the list and in Outlook.
                Ui.Answer(said, DialogResult.Yes, DialogResult.No);
                Ui.Find<Button>(window, "btnDelete").PerformClick();
                Assert.Equal(new[] { "Blue Category", "Red Category" }, Names(list));
                Assert.NotNull(app.Session.Categories["Blue Category"]);

                Ui.Answer(said, DialogResult.Yes);
                Ui.Find<Button>(window, "btnDeleteRules").PerformClick();
                Assert.Empty(Rules.InstalledRules);

                Ui.Answer(said, DialogResult.Yes);
                Ui.Find<Button>(window, "btnClear").PerformClick();
                Assert.Empty(Names(list));
                Assert.Equal(0, app.Session.Categories.Count);
            }
            // said[1] is that second box, so its text must be the rules warning.
            Assert.Equal(ResourceManager.GetString(ResourcesStrings.CATEGORY_HAS_RULES), said[1]);
            Assert.Equal(0, RunningAddIn.Count("SELECT COUNT(*) FROM Categories"));
        }

        /// <summary>
        /// Turning on automatic cleaning without a target folder is refused on OK with a message
        /// and a switch to the Inbox Cleaner tab; once a folder is chosen, OK asks whether to clean
        /// now and saves the folder.
        /// </summary>
        [Fact]
        public void InboxCleanerTabRefusesCleaningWithoutAFolderThenSavesTheChosenFolder()
        {
            RunningAddIn.Start();
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings();
            var said = new List<string>();
            // The window opens on the General tab, yet the refusal moves it to the Inbox Cleaner
            // tab, read below from the selected tab's text.
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.GENERAL_TAB))
            {
                Ui.Find<CheckBox>(window, "chkEnableAutoArchiving").Checked = true;
                Ui.Answer(said, DialogResult.OK);
                window.BtnOk.PerformClick();
                Assert.Equal(ResourceManager.GetString(ResourcesStrings.NO_SELECTED_TARGET_FOLDER_FOR_CLEANING), said.Single());
                Assert.Equal("Inbox Cleaner", Ui.Find<TabControl>(window, "tabSettings").SelectedTab.Text);
                Assert.True(window.Visible);

                TreeView tree = Ui.Find<TreeView>(window, "trvFolders");
                // The store is the first root node of the folder tree, and its Inbox child is
                // picked by text.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Inbox");
                // No answers the clean-now question so no cleaning starts during the test; the
                // window still closes with OK.
                Ui.Answer(said, DialogResult.No);
                window.BtnOk.PerformClick();
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }
            Assert.Equal(ResourceManager.GetString(ResourcesStrings.DO_YOU_WANT_TO_CLEAN_NOW), said[1]);
            Assert.True(GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled);
            // The chosen folder is saved by its entry ID.
            Assert.Equal("INBOX", GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId);
            Assert.Contains("\"AutomaticArchivingEnabled\":true", Ui.Setting("INBOX_CLEANER_SETTINGS"));
        }

        /// <summary>
        /// Walks three nested modal dialogs: the advanced options, the custom rule editor opened
        /// from its first level, and the cleaning simulator; each handler is registered inside the
        /// one before it, ahead of the click that opens its dialog.
        /// </summary>
        [Fact]
        public void AdvancedCleanerDialogSimulatesAndSavesCustomRulesInAdvancedMode()
        {
            RunningAddIn.Start();
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings();
            var simulated = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INBOX_CLEANER_TAB))
            {
                Ui.WhenShown<AdvancedCleanerOptions>(advanced =>
                {
                    var level1 = Ui.Find<CleanerFolderOptions>(advanced, "cleanerFolderOptionsLevel1");
                    Ui.Find<RadioButton>(level1, "rbCustom").PerformClick();
                    Ui.WhenShown<CustomCleaningOptions>(custom =>
                    {
                        // The named group word captures the first run of word characters in a
                        // subject and %MATCHword% puts it in the folder name: a subject beginning
                        // with Lunch gives the folder Topic Lunch.
                        Ui.Find<TextBox>(custom, "txtExpression").Text = @"^(?<word>\w+)";
                        Ui.Find<TextBox>(custom, "txtFolder").Text = "Topic %MATCHword%";
                        Ui.Find<Button>(custom, "btnAdd").PerformClick();
                        Ui.Find<Button>(custom, "btnOk").PerformClick();
                    });
                    Ui.Find<Button>(level1, "btnEditCustom").PerformClick();
                    Ui.WhenShown<CleaningSimulatorForm>(simulator =>
                    {
                        // Each result row pairs the item text with its target folder from the
                        // third column, sub-item 2.
                        simulated.AddRange(Ui.Find<ListView>(simulator, "lwResults").Items.Cast<ListViewItem>().Select(i => i.Text + " -> " + i.SubItems[2].Text));
                        simulator.Close();
                    });
                    Ui.Find<Button>(advanced, "btnSimulate").PerformClick();
                    Ui.Find<Button>(advanced, "btnOk").PerformClick();
                });
                // Advanced mode is chosen first, then btnView opens the dialog handled above; its
                // choices are kept only through the main window's OK.
                Ui.Find<RadioButton>(window, "rbAdvanced").PerformClick();
                Ui.Find<Button>(window, "btnView").PerformClick();
                window.BtnOk.PerformClick();
            }
            // Sorted so the comparison does not depend on the order the simulator lists results
            // in.
            Assert.Equal(new[] { "Lunch on Friday? -> Topic Lunch", "Quarterly report -> Topic Quarterly" }, simulated.OrderBy(s => s));
            Assert.True(GlobalSettings.InboxCleanerOptions.IsAdvancedMode);
            Assert.Equal(AutoArchiveMode.Custom, GlobalSettings.InboxCleanerOptions.ArchiveMode);
            Assert.Equal("Topic %MATCHword%", GlobalSettings.InboxCleanerOptions.CustomRegexLst.Single().MatchingResult);
            Assert.Contains("Topic %MATCHword%", Ui.Setting("INBOX_CLEANER_SETTINGS"));
        }

        /// <summary>
        /// Level 3 must turn off when level 2 is unchecked, and must be off in the saved settings
        /// once level 2 is set to a single folder, even after being checked again.
        /// </summary>
        [Fact]
        public void AThirdCleaningLevelIsSwitchedOffWithTheSecondOrWhenTheSecondIsAllInOne()
        {
            RunningAddIn.Start();
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings();
            // Starts true so the assertion fails if the dialog handler never runs and never
            // records the checkbox.
            bool level3AfterUncheckingLevel2 = true;
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INBOX_CLEANER_TAB))
            {
                Ui.WhenShown<AdvancedCleanerOptions>(advanced =>
                {
                    CheckBox level2 = Ui.Find<CheckBox>(advanced, "chkHierchy2"), level3 = Ui.Find<CheckBox>(advanced, "chkHierchy3");
                    Ui.Find<RadioButton>(Ui.Find<CleanerFolderOptions>(advanced, "cleanerFolderOptionsLevel1"), "rbPersonPerFolder").PerformClick();
                    level2.Checked = true;
                    Ui.Find<RadioButton>(Ui.Find<CleanerFolderOptions>(advanced, "cleanerFolderOptionsLevel2"), "rbPerOrganization").PerformClick();
                    level3.Checked = true;
                    Ui.Find<RadioButton>(Ui.Find<CleanerFolderOptions>(advanced, "cleanerFolderOptionsLevel3"), "rbByConversation").PerformClick();
                    // First case: level 3 is read right after level 2 is unchecked.
                    level2.Checked = false;
                    level3AfterUncheckingLevel2 = level3.Checked;
                    // Both levels are checked again before level 2 switches to one folder, so the
                    // second case starts with level 3 on.
                    level2.Checked = true;
                    level3.Checked = true;
                    Ui.Find<RadioButton>(Ui.Find<CleanerFolderOptions>(advanced, "cleanerFolderOptionsLevel2"), "rbAllInOneFolder").PerformClick();
                    Ui.Find<Button>(advanced, "btnOk").PerformClick();
                });
                Ui.Find<RadioButton>(window, "rbAdvanced").PerformClick();
                Ui.Find<Button>(window, "btnView").PerformClick();
                window.BtnOk.PerformClick();
            }
            Assert.False(level3AfterUncheckingLevel2);
            Assert.True(GlobalSettings.InboxCleanerOptions.IsLevel2Enabled);
            Assert.Equal(AutoArchiveMode.OneFolder, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2);
            Assert.False(GlobalSettings.InboxCleanerOptions.IsLevel3Enabled);
        }

        /// <summary>
        /// Choosing a simple method on the tab turns off advanced mode and its level 2 and sets the
        /// matching mode, ByPerson for the person-per-folder button.
        /// </summary>
        [Fact]
        public void ChoosingASimpleMethodLeavesAdvancedMode()
        {
            RunningAddIn.Start();
            // Advanced mode with level 2 on makes the tab open with rbAdvanced checked, the state
            // the test then leaves.
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings { IsAdvancedMode = true, IsLevel2Enabled = true };
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INBOX_CLEANER_TAB))
            {
                Assert.True(Ui.Find<RadioButton>(window, "rbAdvanced").Checked);
                Ui.Find<RadioButton>(window, "rbPersonPerFolder").PerformClick();
                window.BtnOk.PerformClick();
            }
            Assert.False(GlobalSettings.InboxCleanerOptions.IsAdvancedMode);
            Assert.False(GlobalSettings.InboxCleanerOptions.IsLevel2Enabled);
            Assert.Equal(AutoArchiveMode.ByPerson, GlobalSettings.InboxCleanerOptions.ArchiveMode);
        }

        /// <summary>
        /// Runs the archive wizard from the tab and checks what it writes back, in the tab's
        /// controls and as stored.
        /// </summary>
        [Fact]
        public void ArchiveWizardFromTheInboxCleanerTabSetsAndStoresTheArchivingRules()
        {
            RunningAddIn.Start();
            GlobalSettings.InboxCleanerOptions = new TorleRen.Utils.InboxCleanerSettings();
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INBOX_CLEANER_TAB))
            {
                Ui.WhenShown<AutoArchiveWizard>(wizard =>
                {
                    // btnNext is the same button on every page, so one reference serves the whole
                    // walk.
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    Ui.Find<CheckBox>(wizard, "chkEnableAutoArchiving").Checked = true;
                    // With read mail unchecked and unread mail not chosen, Next is refused with a
                    // message, answered OK, and the wizard stays on that page.
                    Ui.Find<CheckBox>(wizard, "chkReadEmails").Checked = false;
                    Ui.Answer(said, DialogResult.OK);
                    next.PerformClick();
                    Ui.Find<CheckBox>(wizard, "chkUnreadEmails").Checked = true;
                    // Index 3 in the unread period list stands for 7 days, as the stored
                    // DaysToArchiveUnreadEmails shows.
                    Ui.Find<ComboBox>(wizard, "cmbUnreadEmailPeriod").SelectedIndex = 3;
                    // The last Next finishes the wizard and asks whether to clean now; No keeps
                    // cleaning from starting.
                    Ui.Answer(said, DialogResult.No);
                    next.PerformClick();
                });
                Ui.Find<Button>(window, "btnWizard").PerformClick();
                // The tab shows what the wizard set.
                Assert.True(Ui.Find<CheckBox>(window, "chkUnreadEmails").Checked);
            }
            // Both messages must appear, the refusal first.
            Assert.Equal(new[] { ResourcesStrings.SELECT_EITHER_READ_OR_UNREAD_EMAILS, ResourcesStrings.DO_YOU_WANT_TO_CLEAN_NOW }.Select(ResourceManager.GetString), said);
            Assert.True(GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled);
            Assert.False(GlobalSettings.InboxCleanerOptions.ArchiveReadEmails);
            Assert.Equal(7, GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails);
            Assert.Contains("\"DaysToArchiveUnreadEmails\":7", Ui.Setting("INBOX_CLEANER_SETTINGS"));
        }

        /// <summary>
        /// Indexes twice from the Indexing tab, through the split button's menu item and through
        /// the button itself, then saves an idle schedule.
        /// </summary>
        [Fact]
        public void IndexingTabIndexesNowWithProgressAndSavesTheSchedule()
        {
            RunningAddIn.Start();
            // Not a first run, so indexing starts rather than the configuration wizard the next
            // test expects.
            GlobalSettings.GeneralOptions.IsFirstTimeRun = false;
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INDEXING_TAB))
            {
                var reIndex = Ui.Find<SplitButton>(window, "btnReIndex");
                Ui.Answer(said, DialogResult.OK);
                reIndex.ContextMenuStrip.Items["fullToolStripMenuItem"].PerformClick();
                // Indexing finishes in the background and reports in a message box, so the loop is
                // pumped until that box has been answered.
                Ui.PumpUntil(() => said.Count == 1);
                // When the pass is done the OK and re-index buttons are enabled again and the
                // progress bar stands at the folder count.
                Assert.True(window.BtnOk.Enabled && reIndex.Enabled);
                var progress = Ui.Find<VistaStyleProgressBar.ProgressBar>(window, "prgIndexing");
                Assert.Equal(AddInManager.Instance.FoldersManagerProp.TotalNumberOfFolders, progress.Value);
                Assert.Equal(3, RunningAddIn.Count("SELECT COUNT(*) FROM MailIndex"));

                Ui.Answer(said, DialogResult.OK);
                reIndex.PerformClick();
                Ui.PumpUntil(() => said.Count == 2);

                Ui.Find<RadioButton>(window, "rbWhenIdle").PerformClick();
                // Index 4 in the interval list means 24 × 60 = 1440 minutes, the value checked
                // after OK.
                Ui.Find<ComboBox>(window, "cmbIndexDeltaTime").SelectedIndex = 4;
                window.BtnOk.PerformClick();
            }
            // Both passes end with the same completion message.
            Assert.Equal(Enumerable.Repeat(ResourceManager.GetString(ResourcesStrings.INDEXING_COMPLETED), 2), said);
            Assert.Equal(IndexPeriod.WhenIdleAfterXMinutes, GlobalSettings.IndexingOptions.IndexPeriod);
            Assert.Equal(24 * 60, GlobalSettings.IndexingOptions.MinutesFromLastIndex);
        }

        /// <summary>
        /// On a first run, indexing from the tab asks for the configuration wizard instead;
        /// cancelling it leaves the first-run flag set and the last index time unchanged, which
        /// shows no index ran.
        /// </summary>
        [Fact]
        public void IndexNowOnAFirstRunOpensTheConfigurationWizardInstead()
        {
            RunningAddIn.Start();
            GlobalSettings.GeneralOptions.IsFirstTimeRun = true;
            DateTime lastIndex = GlobalSettings.IndexingOptions.LastIndexDateTime;
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.INDEXING_TAB))
            {
                // OK answers the box that asks for the wizard before the wizard opens.
                Ui.Answer(said, DialogResult.OK);
                Ui.WhenShown<ConfigurationWizard>(wizard =>
                {
                    // Cancel asks whether to stop the wizard; this handler is set inside the
                    // wizard, ahead of the click, and Yes closes it.
                    Ui.Answer(said, DialogResult.Yes);
                    Ui.Find<Button>(wizard, "btnCancel").PerformClick();
                });
                Ui.Find<SplitButton>(window, "btnReIndex").PerformClick();
            }
            Assert.Equal(new[] { ResourcesStrings.PLEASE_RUN_CONFIG_WIZARD_FOR_INIT, ResourcesStrings.STOP_CONFIGURATION_WIZARD }.Select(ResourceManager.GetString), said);
            Assert.True(GlobalSettings.GeneralOptions.IsFirstTimeRun);
            Assert.Equal(lastIndex, GlobalSettings.IndexingOptions.LastIndexDateTime);
        }

        /// <summary>
        /// Runs the configuration wizard from a first-run state with recent meetings from one
        /// organiser, then checks that finishing saves the stores, gives that organiser's address
        /// the chosen category's importance for the calendar, ends the first run and creates a
        /// quick configuration window.
        /// </summary>
        [Fact]
        public void ConfigurationWizardSavesTheAnalysedContentPrioritisesTheMeetingOrganisersAndFinishingEndsTheFirstRun()
        {
            Application app = RunningAddIn.Start();
            // Three meetings Bob set up this month make the calendar worth analysing, so the wizard
            // asks for a category per organiser.
            for (int day = 1; day <= 3; day++)
                new AppointmentItem { Subject = "Budget", Organizer = "Bob Stone", CreationTime = DateTime.Now.AddDays(-day), Start = DateTime.Today.AddDays(-day), End = DateTime.Today.AddDays(-day).AddHours(1),
                    RecipientList = { new Recipient { Name = "Bob Stone", Address = "bob@partner.co.uk" } } }.Move(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar));
            // A full index lets the wizard count meetings per organiser from the calendar index.
            AddInManager.Instance.FullReindex(null, null, null, null);
            RemoveInstalledCategories();
            // The defaults are recreated so exactly one category has importance 1; that one is
            // chosen for every organiser.
            Rules.CreateDefaultCategories();
            InternalCategory high = Rules.InstalledCategories.Values.Cast<InternalCategory>().Single(c => c.Importance == 1);
            GlobalSettings.GeneralOptions.IsFirstTimeRun = true;
            // With no default stores at the start, the saved list afterwards holds only the store
            // checked in the wizard.
            GlobalSettings.AccountAndStoresOptions.DefaultStores = new List<string>();
            string organisers = null;
            Ui.WhenShown<ConfigurationWizard>(wizard =>
            {
                Ui.Find<CheckedListBox>(wizard, "lstStores").SetItemChecked(0, true);
                Button next = Ui.Find<Button>(wizard, "btnNext");
                next.PerformClick();
                DataGridView grid = Ui.Find<DataGridView>(wizard, "dataGrid");
                // The Next button's text is recorded with the grid to show this page is the last,
                // and each row is captured as organiser and meeting count.
                organisers = next.Text + ": " + string.Join("; ", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["MeetingOrganizer"].Value + "," + r.Cells["NumberOfMeetings"].Value));
                for (int i = 0; i < grid.Rows.Count; i++)
                    grid.Rows[i].Cells["colCategoryPicker"].Value = high;
                next.PerformClick();
            });
            // ShowWizard is modal, so the handler above has run by the time it returns OK.
            Assert.Equal(DialogResult.OK, new ConfigurationWizard().ShowWizard());
            // Under Mono the WPF steps are left out: after the organisers (dana's weekly sync
            // counts by date) the wizard finishes, with their category as a calendar rule.
            Assert.StartsWith("Finish: ", organisers);
            Assert.Contains("Bob Stone,3", organisers);
            // The organiser's cached recipient row takes importance 1 from the chosen category.
            Assert.Equal(1, RunningAddIn.Count("SELECT CalendarImportance FROM CachedRecipients WHERE MailAddress = 'bob@partner.co.uk'"));
            Assert.False(GlobalSettings.GeneralOptions.IsFirstTimeRun);
            Assert.Contains("\"IsFirstTimeRun\":false", Ui.Setting("GENERAL_SETTINGS"));
            Assert.Equal(new[] { "STORE1" }, GlobalSettings.AccountAndStoresOptions.DefaultStores);
            Assert.IsType<QuickConfiguration>(AddInManager.Instance.QuickConfigWindow);
            // Rules and categories live in the database that later tests use, and Dispose resets
            // only settings, so this test removes what the wizard made.
            Rules.DeleteAllRules(null);
            RemoveInstalledCategories();
        }

        /// <summary>
        /// OK with no store checked is refused with a message and keeps the window open; with the
        /// store checked again, OK reports changed analysis settings and closes, and the saved
        /// stores hold the store's ID while the accounts hold the listed account.
        /// </summary>
        [Fact]
        public void AnalyzedContentTabNeedsAStoreAndSavesTheAnalysedStoresAndAccounts()
        {
            RunningAddIn.Start();
            var said = new List<string>();
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.ANALYZED_CONTENT_TAB))
            {
                var stores = Ui.Find<CheckedListBox>(window, "lstStores");
                // The only store starts checked, so unchecking it leaves none.
                Assert.Equal(new[] { "dana@example.com" }, stores.CheckedItems.Cast<object>().Select(i => i.ToString()));
                stores.SetItemChecked(0, false);
                Ui.Answer(said, DialogResult.OK);
                window.BtnOk.PerformClick();
                stores.SetItemChecked(0, true);
                Ui.Answer(said, DialogResult.OK);
                window.BtnOk.PerformClick();
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }
            Assert.Equal(new[] { ResourcesStrings.NO_SELECTED_FOLDERS, ResourcesStrings.ANALYSIS_SETTINGS_CHANGED }.Select(ResourceManager.GetString), said);
            Assert.Equal(new[] { "STORE1" }, GlobalSettings.AccountAndStoresOptions.DefaultStores);
            Assert.Equal(new[] { "dana@example.com" }, GlobalSettings.AccountAndStoresOptions.DefaultAccounts);
            Assert.Contains("STORE1", Ui.Setting("ACCOUNT_AND_STORE_SETTINGS"));
        }

        /// <summary>
        /// Builds a command bar with two tagged buttons, then shows that unchecking a node on the
        /// menu tab hides its button at once and that visibility is saved by tag.
        /// </summary>
        [Fact]
        public void OutlookMenuTabHidesToolbarButtonsAndSavesTheirVisibility()
        {
            Application app = RunningAddIn.Start();
            CommandBar bar = app.ActiveExplorer().CommandBars.Add("TorleRen", MsoBarPosition.msoBarTop, false, true);
            CommandBarControl clean = bar.Controls.Add(MsoControlType.msoControlButton);
            clean.Caption = "Clean It";
            clean.Tag = "CleanIt";
            CommandBarControl help = bar.Controls.Add(MsoControlType.msoControlButton);
            help.Caption = "Help";
            help.Tag = "Help";
            using (SettingsWindow window = Ui.OpenSettings(SettingsWindowTabs.MENU_TAB))
            {
                TreeView tree = Ui.Find<TreeView>(window, "trvOMenu");
                // The tree lists the bar's buttons by caption, in the order they were added.
                Assert.Equal(new[] { "Clean It", "Help" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                tree.Nodes[0].Checked = false;
                Assert.False(clean.Visible);
                window.BtnOk.PerformClick();
            }
            // Visibility is looked up by Tag, not caption; the hidden button's tag appears in the
            // stored menu settings.
            Assert.False(GlobalSettings.OutlookMenuOptions.GetTagVisible("CleanIt"));
            Assert.True(GlobalSettings.OutlookMenuOptions.GetTagVisible("Help"));
            Assert.Contains("CleanIt", Ui.Setting("OMENU_SETTINGS"));
        }
    }
}
