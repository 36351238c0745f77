/*
 * Checks the lower layers one class at a time: recurrence dates from appointments in a mailbox
 * loaded from a JSON file, archive folder names filled in from regex matches, the license round
 * trip between a signing server key and a client, registered-domain parsing and the log file. Each
 * class stands alone and needs no database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Utils;
using TorleRen.WebCommon;
using TorleRen.WebCommon.Exceptions;
using Xunit;

namespace TorleRen.Tests
{
    public class RecurrenceTests
    {
        /// <summary>
        /// Loaded once for the whole class from the recurrence.json test file.
        /// </summary>
        static readonly Application Mailbox = Application.Load(Paths.Data("recurrence.json"));

        /// <summary>
        /// Finds the appointment by its entry id, wraps its recurrence pattern in InternalCalRec
        /// and returns the dates that fall between from and to.
        /// </summary>
        static List<DateTime> Dates(string entryId, DateTime from, DateTime to)
        {
            var appointment = (AppointmentItem)Mailbox.Session.GetItemFromID(entryId);
            return new InternalCalRec(appointment.GetRecurrencePattern()).GetRecDates(from, to);
        }

        [Fact]
        public void DailyEveryOtherDayStopsAtThePatternEnd()
        {
            // Every other day from 2 March gives five dates and then stops, even though the range
            // runs on to April.
            Assert.Equal(new[] { 2, 4, 6, 8, 10 }.Select(d => new DateTime(2026, 3, d, 9, 0, 0)),
                Dates("DAILY", new DateTime(2026, 3, 1), new DateTime(2026, 4, 1)));
        }

        [Fact]
        public void WeeklyOnMondayAndWednesday()
        {
            Assert.Equal(new[] { 2, 4, 9, 11 }.Select(d => new DateTime(2026, 3, d, 10, 0, 0)),
                Dates("WEEKLY", new DateTime(2026, 3, 1), new DateTime(2026, 4, 1)).OrderBy(d => d));
        }

        [Fact]
        public void MonthlyDayPastTheMonthEndFallsOnItsLastDay()
        {
            // A day past the month's end falls on the 28th of February, the 31st of March and the
            // 30th of April.
            Assert.Equal(new[] { new DateTime(2026, 2, 28, 14, 0, 0), new DateTime(2026, 3, 31, 14, 0, 0), new DateTime(2026, 4, 30, 14, 0, 0) },
                Dates("MONTHLY", new DateTime(2026, 2, 1), new DateTime(2026, 5, 1)));
        }

        [Fact]
        public void MonthNthTakesTheSecondTuesday()
        {
            // 1 February 2026 is a Sunday, so the first Tuesday is the 3rd and the second is the
            // 10th; March also begins on a Sunday, giving the 10th again.
            Assert.Equal(new[] { new DateTime(2026, 2, 10, 8, 0, 0), new DateTime(2026, 3, 10, 8, 0, 0) },
                Dates("MONTHNTH", new DateTime(2026, 2, 1), new DateTime(2026, 4, 1)));
        }

        [Fact]
        public void YearlyOnItsDayEachYear()
        {
            Assert.Equal(new[] { new DateTime(2025, 7, 4, 12, 0, 0), new DateTime(2026, 7, 4, 12, 0, 0) },
                Dates("YEARLY", new DateTime(2025, 1, 1), new DateTime(2026, 12, 31)));
        }

        [Fact]
        public void AMeetingSetInAZoneWithDaylightSavingKeepsItsHourThere()
        {
            // Both meetings are set in New York: the weekly one at the hour it has there on 26
            // October, before the change to winter time, the yearly one at its summer hour.
            TimeZoneInfo newYork = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            // Turns the first occurrence's local time into New York time, adds that time of day to
            // the day, then turns the result back into local time. If local time were UTC, 13:00
            // on 26 October is 09:00 in New York, so 2 November expects 09:00 New York, which is
            // 14:00 UTC.
            Func<DateTime, DateTime, DateTime> onDayAtFirstHourThere = (day, first) =>
                TimeZoneInfo.ConvertTime(day + TimeZoneInfo.ConvertTime(first, TimeZoneInfo.Local, newYork).TimeOfDay, newYork, TimeZoneInfo.Local);

            Assert.Equal(new[] { new DateTime(2026, 10, 26), new DateTime(2026, 11, 2), new DateTime(2026, 11, 9) }.Select(d => onDayAtFirstHourThere(d, new DateTime(2026, 10, 26, 13, 0, 0))),
                Dates("WEEKLYNY", new DateTime(2026, 10, 1), new DateTime(2026, 12, 1)));
            Assert.Equal(new[] { onDayAtFirstHourThere(new DateTime(2026, 7, 4), new DateTime(2024, 7, 4, 16, 0, 0)) },
                Dates("YEARLYNY", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)));
        }

        [Fact]
        public void NeverEndingPatternNeedsAnUpperBound()
        {
            // Written out in full because the Outlook interop namespace, imported here, also has a
            // type named Exception.
            Assert.ThrowsAny<System.Exception>(() => Dates("MONTHLY", new DateTime(2026, 1, 1), DateTime.MaxValue));
        }
    }

    public class RegexArchiveNameTests
    {
        [Fact]
        public void FillsTheTemplateFromTheFirstMatchOfEachSubject()
        {
            // "order" matches "Order", so the matching ignores case, and %MATCHid% is replaced by
            // the named group id. The result is keyed by the subject.
            Hashtable names = RegexHelper.RunProcess(@"order (?<id>\d+)", new List<string> { "RE: Order 42 shipped", "no number here" }, "Orders\\%MATCHid%");

            Assert.Equal("Orders\\42", names["RE: Order 42 shipped"]);
            // A subject with no match gets no entry at all, not an empty name.
            Assert.False(names.ContainsKey("no number here"));
        }

        [Fact]
        public void ABadPatternGivesNoNames()
        {
            // An unparsable pattern gives an empty table instead of an exception.
            Assert.Empty(RegexHelper.RunProcess("(unclosed", new List<string> { "(unclosed" }, "%MATCH0%"));
        }
    }

    public class LicenseMessageTests
    {
        const string Product = "TorleRen";

        /// <summary>
        /// The client builds a request for the Professional level, and the server side fills the
        /// response from it with its private key.
        /// </summary>
        static LicenseResponse Certify(RSACryptoServiceProvider serverKey, LicenseClient client)
        {
            var certified = new LicenseResponse();
            certified.Initialize(client.CreateLicenseRequest(WebCommon.Enums.LicenseLevel.Professional), serverKey);
            return certified;
        }

        [Fact]
        public void ACertifiedResponseVerifiesAndATamperedOneThrows()
        {
            using (var serverKey = new RSACryptoServiceProvider(1024))
            {
                // The client gets only the public half of the key, since ToXmlString(false) leaves
                // out the private parameters.
                var client = new LicenseClient(Product, serverKey.ToXmlString(false), "Machine-ID-1", "dana");
                LicenseResponse certified = Certify(serverKey, client);

                // The response is rebuilt from the authenticated string, as a client would receive
                // it.
                var received = new LicenseResponse(Product, WebCommon.Enums.LicenseLevel.Professional, "Machine-ID-1",
                    certified.GetAuthenticatedLicenseAsString(), "dana", WebCommon.Enums.LicenseActivationLevel.Trial);
                Assert.Equal(WebCommon.Enums.LicenseLevel.Professional, client.VerifyLicense(received));

                // Only the machine id differs from the response above, and that alone must make
                // verification throw.
                var tampered = new LicenseResponse(Product, WebCommon.Enums.LicenseLevel.Professional, "Machine-ID-2",
                    certified.GetAuthenticatedLicenseAsString(), "dana", WebCommon.Enums.LicenseActivationLevel.Trial);
                Assert.Throws<InvalidLicenseException>(() => client.VerifyLicense(tampered));
            }
        }
    }

    public class DomainTests
    {
        [Theory]
        [InlineData("john@mail.example.co.uk", "example.co.uk")]
        [InlineData("Carol@Example.com", "example.com")]
        [InlineData("a@x.y.ck", "x.y.ck")]
        [InlineData("a@www.ck", "www.ck")]
        [InlineData("/o=org/ou=site/cn=recipients/cn=john", "")]
        public void ParseDomainGivesTheRegisteredDomain(string address, string domain)
        {
            Assert.Equal(domain, OutlookUtils.ParseDomain(address));
        }
    }

    public class LogTests
    {
        [Fact]
        public void ALogLineReachesTheLogFileInTheUserFolder()
        {
            string line = "log test " + Guid.NewGuid();
            LogWriter.GetLogger().WriteInfo(line);

            // FileShare.ReadWrite lets the file open even while the logger still holds it for
            // writing. The line must already be on disk right after WriteInfo returns.
            using (var reader = new StreamReader(new FileStream(HelperUtils.UserSpecialFolderPath + "TorleRen.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains(line, reader.ReadToEnd());
        }
    }
}
