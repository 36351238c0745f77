/*
 * Tests that the report queries and grids behind the analytics window return the expected rows for
 * the indexed sample mailbox. Each test first calls Indexed, which starts the add-in, rebuilds the
 * shared SQLite cache and clears the ignore flags left by other tests. Report tables are then
 * flattened by Rows and Value into strings like "11-02,1; 11-05,1" and compared with literal text.
 * Grids are bound through GridRows inside a shown Form. Two tests change the shared database: one
 * holds an exclusive transaction to check that a report waits for it, and the other adds a
 * priority category and deletes it in a finally block.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Grids;
using TorleRen.Client.Grids.Domain;
using TorleRen.Client.Logic;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Xunit;

namespace TorleRen.Tests
{
    /// <summary>
    /// The report queries the analytics window's buttons reach, on the sample mailbox indexed by
    /// the running add-in: M1 Bob→me 2026-11-02, M2 Carol→me (Bob CC) 11-05, M3 my reply to Bob
    /// 44 minutes after M1; "Weekly sync" (me + Carol, 30 min, 9 Mondays), "Contract review" by Bob.
    /// </summary>
    public class ReportTests
    {
        static readonly DateTime From = new DateTime(2026, 10, 1);
        /// <summary>
        /// The end date is the later of tomorrow and 2027-01-31. The range therefore still covers
        /// today's inbox count, recorded in the email test, once today passes the end of the sample
        /// period.
        /// </summary>
        static readonly DateTime To = DateTime.Today.AddDays(1) > new DateTime(2027, 1, 31) ? DateTime.Today.AddDays(1) : new DateTime(2027, 1, 31);
        /// <summary>
        /// The grids receive this Range, including its Domain; the domain grid in the organization
        /// test returns Bob's partner.co.uk meeting.
        /// </summary>
        static readonly AnalysisDetails Range = new AnalysisDetails { StartDate = From, EndDate = To, Domain = "partner.co.uk" };

        static TorleRenLogic Indexed()
        {
            // The add-in must be running before FullReindex can read the mailbox into the cache.
            RunningAddIn.Start();
            AddInManager.Instance.FullReindex(null, null, null, null);
            // Other tests, on the same database, mark people and organizations ignored.
            new SQLiteCommand("UPDATE tblDomainInfo SET bIgnore = 0; UPDATE CachedRecipients SET Ignore = 0", CacheManager.GetCacheManager().DatabaseConnection).ExecuteNonQuery();
            return TorleRenLogic.Instance();
        }

        static string Rows(DataTable table, params string[] columns)
        {
            // A null table gives an empty string, so the assertion fails with a text mismatch
            // instead of throwing. Columns are joined with "," and rows with "; ".
            return table == null ? "" : string.Join("; ", table.Rows.Cast<DataRow>().Select(r => string.Join(",", columns.Select(c => Value(r[c])))));
        }

        /// <summary>
        /// Dates as MM-dd; a recipient ID as its address part, and the user as her address: once
        /// another test has cached them, they carry display names (SMTP:a|Name, "Dana Lee").
        /// </summary>
        static string Value(object value)
        {
            // The invariant culture keeps 4.5 printing with a dot whatever the machine's locale.
            string text = value is DateTime d ? d.ToString("MM-dd") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            // "SMTP:a|Name" becomes "SMTP:a"; a string without '|' passes through unchanged.
            text = text.StartsWith("SMTP:") ? text.Split('|')[0] : text;
            return text == "Dana Lee" ? "dana@example.com" : text;
        }

        /// <summary>Binds a grid as ChartArea does (GetData, then Init) and returns its rows.</summary>
        static string GridRows(BaseGrid grid, params string[] columns)
        {
            // The using disposes the form, and with it the grid, once the rows have been read.
            using (var form = new Form())
            {
                form.Controls.Add(grid);
                form.Show();
                grid.GetData(Range);
                grid.Init(Range, true);
                // The search goes through nested controls, and Single throws unless exactly one
                // DataGridView is named "dataGrid".
                DataGridView view = grid.Controls.Find("dataGrid", true).OfType<DataGridView>().Single();
                return string.Join("; ", view.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", columns.Select(c => Value(r.Cells[c].Value)))));
            }
        }

        [Fact]
        public void EmailReportsCountMailPerDayPersonAndReplyTime()
        {
            TorleRenLogic logic = Indexed();

            // The only mail sent is M3, the reply on 11-02; M1 (11-02) and M2 (11-05) are the
            // received mail.
            Assert.Equal("11-02,1", Rows(logic.HowManyEmailISend(From, To), "Date", "Number"));
            Assert.Equal("11-02,1; 11-05,1", Rows(logic.HowManyEmailIReceived(From, To), "Date", "Number"));
            // Each sender is counted once. Bob, only CC on M2, is counted for M1 alone.
            Assert.Equal("Bob Stone,1,SMTP:bob@partner.co.uk; Carol White,1,SMTP:carol@example.com",
                Rows(logic.ReceivedEmailAnalysis(From, To), "FullName", "Number", "ID"));
            Assert.Equal("Bob Stone,1,SMTP:bob@partner.co.uk", Rows(logic.SentEmailAnalysis(From, To), "Name", "Number", "ID"));
            // Today's inbox size, recorded as the inbox cleaner's idle pass does.
            int inbox = ((Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox)).Items.Count;
            // The date is stored without its time, so it matches the MM-dd text built from
            // DateTime.Today below.
            AddInManager.Instance.CacheManagerProp.UpdateInboxMail(DateTime.Now.Date, inbox);
            Assert.Equal(DateTime.Today.ToString("MM-dd") + "," + inbox, Rows(logic.HowManyEmailsIHaveInMyInbox(From, To), "Date", "Number"));
            // The query divides the minutes by 60 in integers, so 44 minutes give 0 hours; a single
            // day is kept by the outlier filter.
            Assert.Equal("11-02,0", Rows(logic.EmailResponseTimeTrend(From, To), "Date", "Duration"));
            // For this mailbox the query returns null rather than an empty table.
            Assert.Null(logic.ImportantEmailResponseTimeTrend(From, To));

            Assert.Equal("Bob Stone,1; Carol White,1", GridRows(new TopEmailsSender(), "Name", "Number"));
            Assert.Equal("Bob Stone,1", GridRows(new TopEmailsRecipients(), "Name", "Number"));
        }

        [Fact]
        public void MeetingReportsSumHoursPerKindPersonAndOrganizer()
        {
            TorleRenLogic logic = Indexed();

            DataTable hours = logic.HoursSpentInMeetings(From, To);
            // The first row holds 9 Weekly sync meetings × 30 minutes = 4.5 hours; the next three
            // rows are 0 and the fifth is positive.
            Assert.Equal(4.5, (double)hours.Rows[0]["Number"]);
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, hours.Rows.Cast<DataRow>().Skip(1).Take(3).Select(r => (double)r["Number"]));
            Assert.True((double)hours.Rows[4]["Number"] > 0);
            // The one-on-one appears once per attendee, Carol and the user, each with the full 4.5
            // hours.
            Assert.Equal("Weekly sync,Carol White,4.5; Weekly sync,dana@example.com,4.5", Rows(logic.OneOnOneMeetings(From, To), "Subject", "Name", "Duration"));
            // Exper1 carries the number of occurrences, 9.
            Assert.Equal("Weekly sync,9,4.5", Rows(logic.RecurringMeetings(From, To), "Subject", "Exper1", "Duration"));
            // The user organized the 9 Weekly sync meetings and Bob the single Contract review.
            Assert.Equal("9,dana@example.com; 1,Bob Stone", Rows(logic.WhoSchedulesMyMeetings(From, To), "NumberOfMeetings", "MeetingOrganizer"));

            Assert.Equal("Carol White,4.5,9", GridRows(new TopOneOnOneMeetings(), "Name", "Duration", "Number"));
            Assert.Equal("dana@example.com,9", GridRows(new TopRecurringMeetings(), "Name", "Number"));
            Assert.Equal("dana@example.com,9; Bob Stone,1", GridRows(new TopMeetingSchedulers(), "MeetingOrganizer", "NumberOfMeetings"));
        }

        [Fact]
        public void AReportMadeWhileTheIndexWritesWaitsForItsLock()
        {
            TorleRenLogic logic = Indexed();
            using (var index = new SQLiteConnection(PluginCustomConfiguration.ConnectionString))
            {
                index.Open();
                // A second connection takes the write lock before the report starts on another
                // thread, so the report runs while the lock is held.
                new SQLiteCommand("BEGIN EXCLUSIVE", index).ExecuteNonQuery();
                Task<DataTable> organizers = Task.Run(() => logic.TopXMeetingsSchedulers(From, To, 14));
                // The pause gives the task time to reach the database while the lock is still
                // held; Result below then waits for it to finish after COMMIT.
                Thread.Sleep(300);
                new SQLiteCommand("COMMIT", index).ExecuteNonQuery();
                Assert.Equal("9,dana@example.com; 1,Bob Stone", Rows(organizers.Result, "NumberOfMeetings", "MeetingOrganizer"));
            }
        }

        [Fact]
        public void OrganizationReportsGroupMailAndMeetingsByDomain()
        {
            TorleRenLogic logic = Indexed();

            Assert.Equal(new object[] { "example.com", "partner.co.uk" }, logic.LoadDomains(From, To).ToArray());
            Assert.Equal("partner.co.uk,1", Rows(logic.SentEmailAnalysisByDomain(From, To), "Domain", "Number"));
            // example.com counts M2 from Carol plus M1's sender in the other domain? No: it counts
            // the mail the query attributes to example.com, 2, against 1 for partner.co.uk.
            Assert.Equal("example.com,2; partner.co.uk,1", Rows(logic.ReceivedEmailAnalysisByDomain(From, To), "Domain", "Number"));
            Assert.Equal("example.com,9; partner.co.uk,1", Rows(logic.MeetingAnalysisByDomain(From, To), "Domain", "Duration"));
            Assert.Equal("11-02,0", Rows(logic.EmailResponseTimeTrendByDomain(From, To, "partner.co.uk"), "Date", "Duration"));
            // "Time Spent": the meetings with one organization per day, and their organizers.
            Assert.Equal("11-04,1", Rows(logic.MeetingTrendByDomain(From, To, "partner.co.uk"), "Date", "Duration"));
            Assert.Equal("1,Bob Stone,SMTP:bob@partner.co.uk", Rows(logic.TopMeetingsForDomain(From, To, "partner.co.uk"), "NumberOfMeetings", "MeetingOrganizer", "ID"));

            Assert.Equal("partner.co.uk,1", GridRows(new TopEmailsRecipientsByDomain(), "Name", "Number"));
            Assert.Equal("example.com,2; partner.co.uk,1", GridRows(new TopEmailsSenderByDomain(), "Name", "Number"));
            Assert.Equal("example.com,9,4.5; partner.co.uk,1,1", GridRows(new TopMeetingsByDomain(), "Name", "NumberOfMeetings", "Duration"));
            Assert.Equal("Contract review,Bob Stone,1", GridRows(new TopMeetingsForDomain(), "Subject", "MeetingOrganizer", "Duration"));
        }

        [Fact]
        public void ImportanceReportsCountItemsPerPriorityCategory()
        {
            TorleRenLogic logic = Indexed();
            // No job of this build files items under priority categories, so the test does (and
            // takes them out again: the database is shared with the other tests).
            var db = CacheManager.GetCacheManager().DatabaseConnection;
            // RT1 is linked to mails M1 and M2, to item A2 and to the domain partner.co.uk.
            new SQLiteCommand(@"INSERT INTO Categories VALUES ('RT1', 'Report Test', 1, 0, 1);
                INSERT INTO tblMailItemsCategories VALUES ('RT1', 'M1'), ('RT1', 'M2'), ('RT1', 'A2'), ('RT1', 'partner.co.uk')", db).ExecuteNonQuery();
            try
            {
                // M1 and M2 both fall under the category.
                Assert.Equal("2,Report Test", Rows(logic.CategoriesDistributionOfEmailIReceive(From, To), "Number", "Name"));
                Assert.Equal("11-02,1,Report Test; 11-05,1,Report Test", Rows(logic.RecivedEmailTrendByCategories(From, To), "Date", "Number", "Name"));
                Assert.Equal("1,Report Test", Rows(logic.CategoriesDistributionOfMeetingsIHave(From, To), "Number", "Name"));
                Assert.Equal("11-04,1,Report Test", Rows(logic.MeetingTrendByCategories(From, To), "Date", "Number", "Name"));
                // Restricted to categorized domains, only M1 from partner.co.uk is counted.
                Assert.Equal("1,Report Test", Rows(logic.CategoriesDistributionOfEmailIReceivePerDomain(From, To), "Number", "Name"));
                Assert.Equal("11-02,1,Report Test", Rows(logic.RecivedEmailTrendByDomainCategories(From, To), "Date", "Number", "Name"));
                Assert.Equal("1,Report Test", Rows(logic.CategoriesByDomainDistributionOfMeetingsIHave(From, To), "Number", "Name"));
                Assert.Equal("11-04,1,Report Test", Rows(logic.MeetingTrendByDomainCategories(From, To), "Date", "Number", "Name"));
            }
            finally
            {
                // Runs even when an assertion fails, so the other tests sharing the database never
                // see RT1.
                new SQLiteCommand("DELETE FROM tblMailItemsCategories WHERE CatId = 'RT1'; DELETE FROM Categories WHERE CategoryId = 'RT1'", db).ExecuteNonQuery();
            }
        }
    }
}
