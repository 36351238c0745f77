/*
 * Expands an Outlook recurrence pattern into the occurrence dates inside a time window.
 * InternalCalRec.GetRecDates first clips the window's end to the day after the pattern's last
 * occurrence, and it requires a finite end when the pattern never ends. It then picks an analyzer
 * by RecurrenceType, passing true for the Nth forms of monthly and yearly patterns.
 * BaseRecurrencePatternAnalyzer holds the pattern for those analyzers and supplies shared helpers:
 * joining pattern dates with their times, moving the start time across time zones and daylight
 * saving, turning a day mask into weekdays, and finding the nth or last matching weekday in a
 * month.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Outlook = Microsoft.Office.Interop.Outlook;
namespace TorleRen.Common
{
    /// <summary>
    /// Holds one Outlook RecurrencePattern and creates a fresh analyzer on each call.
    /// </summary>
    public class InternalCalRec
    {
        private Outlook.RecurrencePattern _RecPattern;

        public InternalCalRec(Outlook.RecurrencePattern recPattern)
        {
            _RecPattern = recPattern;
        }

        /// <summary>
        /// Returns occurrence dates from startTime to the clipped end computed below; throws for an
        /// infinite endTime on an endless pattern or for an unknown recurrence type.
        /// </summary>
        public List<DateTime> GetRecDates(DateTime startTime, DateTime endTime)
        {
            BaseRecurrencePatternAnalyzer recAnalyzer = null;
            List<DateTime> recurrenceDates;

            DateTime patternEndDate;
            if (_RecPattern.NoEndDate)
            {
                if (endTime == DateTime.MaxValue) throw new Exception("Bounds must not be infinite if no end to recurrence");
                patternEndDate = endTime;
            }
            else
            {
                DateTime fullTime =  _RecPattern.PatternEndDate + _RecPattern.EndTime.TimeOfDay;
                // The pattern end is made UTC and then cut to its date plus one day, so a last
                // occurrence at 10:00 UTC still falls before the bound; the earlier of that bound
                // and endTime is used.
                DateTime fullTimeLocal = new DateTime(fullTime.ToUniversalTime().Ticks, DateTimeKind.Utc);

                DateTime nextTimeInterval = fullTimeLocal.Date + TimeSpan.FromDays(1);
                patternEndDate = DateTime.Compare(nextTimeInterval, endTime) < 0 ? nextTimeInterval : endTime;
            }

            switch (_RecPattern.RecurrenceType)
            {
                case Outlook.OlRecurrenceType.olRecursDaily:
                    recAnalyzer = new DailyRecurrencePatternAnalyzer(_RecPattern);
                    recurrenceDates = recAnalyzer.GetReccuranceDates(false,startTime,patternEndDate);
                    break;
                case Outlook.OlRecurrenceType.olRecursWeekly:
                    recAnalyzer = new WeeklyRecurrencePatternAnalyzer(_RecPattern);
                    recurrenceDates = recAnalyzer.GetReccuranceDates(false,startTime,patternEndDate);
                    break;
                case Outlook.OlRecurrenceType.olRecursMonthly:
                    recAnalyzer = new MonthlyRecurrencePatternAnalyzer(_RecPattern);
                    recurrenceDates = recAnalyzer.GetReccuranceDates(false, startTime, patternEndDate);
                    break;
                case Outlook.OlRecurrenceType.olRecursMonthNth:
                    recAnalyzer = new MonthlyRecurrencePatternAnalyzer(_RecPattern);
                    // The same analyzer class serves both the plain and the Nth form of a type,
                    // told apart only by this flag.
                    recurrenceDates = recAnalyzer.GetReccuranceDates(true, startTime, patternEndDate);
                    break;
                case Outlook.OlRecurrenceType.olRecursYearly:
                    recAnalyzer = new YearlyRecurrencePatternAnalyzer(_RecPattern);
                    recurrenceDates = recAnalyzer.GetReccuranceDates(false, startTime, patternEndDate);
                    break;
                case Outlook.OlRecurrenceType.olRecursYearNth:
                    recAnalyzer = new YearlyRecurrencePatternAnalyzer(_RecPattern);
                    recurrenceDates = recAnalyzer.GetReccuranceDates(true, startTime, patternEndDate);
                    break;
                default:
                    throw new Exception("Unrecognized pattern type");
            }

            return recurrenceDates;
        }
    }

    /// <summary>
    /// Subclasses implement GetReccuranceDates and reuse the protected helpers against the shared
    /// _RecPattern.
    /// </summary>
    public abstract class BaseRecurrencePatternAnalyzer
    {
        protected Outlook.RecurrencePattern _RecPattern;
        public abstract List<DateTime> GetReccuranceDates(bool isNthTypePattern, DateTime startTime, DateTime endTime);

        public BaseRecurrencePatternAnalyzer(Outlook.RecurrencePattern recPattern)
        {
            _RecPattern = recPattern;
        }

        /// <summary>
        /// Joins the pattern's start or end date with the matching time of day, then stamps the
        /// Kind of PatternStartDate on the result.
        /// </summary>
        protected DateTime GetPatternFullTime(bool isStartTime)
        {
            DateTime fullTime;
            if (isStartTime)
            {
                fullTime = _RecPattern.PatternStartDate + _RecPattern.StartTime.TimeOfDay;
            }
            else
            {
                fullTime = _RecPattern.PatternEndDate + _RecPattern.EndTime.TimeOfDay;
            }

            fullTime = DateTime.SpecifyKind(fullTime, _RecPattern.PatternStartDate.Kind);
            return fullTime;
        }

        /// <summary>
        /// Returns the local time of day at which an occurrence on baseTime's date starts, adjusted
        /// for the appointment's time zone and daylight saving. Three cases are tried in order: the
        /// appointment shares this machine's standard zone, one side has no daylight offset, or
        /// else a full conversion runs through the appointment's zone.
        /// </summary>
        protected TimeSpan GetDaylightTimeDiff(DateTime baseTime)
        {
            Outlook.AppointmentItem appt = (Outlook.AppointmentItem)_RecPattern.Parent;
            DateTime noconv = GetPatternFullTime(true);			//Take the original StartTime, without conversion

            DateTime convIgnoringDST = noconv.ToUniversalTime();
            string stdStr = TimeZone.CurrentTimeZone.StandardName;
            double durDST = TimeZone.CurrentTimeZone.GetDaylightChanges(baseTime.Year).Delta.TotalMinutes;

            // Daylight here is judged on the pattern's first start, not on baseTime.
            bool isBaseInDaylightRange = IsInRangeOfDaylight(convIgnoringDST);

            if (stdStr.ToLowerInvariant().Equals(appt.StartTimeZone.StandardDesignation.ToLowerInvariant()))
            {
                // Outlook's Bias is the minutes added to local time to get UTC, so negating it
                // goes back: Bias 300 with DaylightBias -60 inside daylight gives -300 + 60 = -240
                // minutes, turning 14:00 UTC into 10:00.
                int navigateBias = -appt.StartTimeZone.Bias;
                if (isBaseInDaylightRange)
                    navigateBias += -appt.StartTimeZone.DaylightBias;

                return convIgnoringDST.AddMinutes(navigateBias).TimeOfDay;
            }

            if (appt.StartTimeZone.DaylightBias == 0 || durDST == 0)				//This is the simplest case, because there's no daylight diffs between regions.
            {
                DateTime convLocalTime = convIgnoringDST.ToLocalTime();
                TimeSpan tsRet = convLocalTime.TimeOfDay;

                bool hasApptDaylight = appt.StartTimeZone.DaylightBias != 0;
                // A nonzero DaylightBias reaches this branch only when the machine's zone has no
                // daylight delta, so the lookup by ID runs only then and apptZone stays null
                // otherwise.
                TimeZoneInfo apptZone = hasApptDaylight ? TimeZoneInfo.FindSystemTimeZoneById(appt.StartTimeZone.ID) : null;
                bool isAnalyzedInDaylight = hasApptDaylight && apptZone.IsDaylightSavingTime(DateTime.SpecifyKind(baseTime.Date + noconv.TimeOfDay, DateTimeKind.Unspecified));
                bool isFirstInDaylight = hasApptDaylight && apptZone.IsDaylightSavingTime(convIgnoringDST);

                if (hasApptDaylight && isAnalyzedInDaylight != isFirstInDaylight)
                {
                    // Corrects for a daylight boundary between the first start and the analyzed
                    // date: with DaylightBias -60, a first start in daylight adds 60 minutes and
                    // the reverse adds -60.
                    int dayLightSaving = isFirstInDaylight ? -appt.StartTimeZone.DaylightBias : appt.StartTimeZone.DaylightBias;
                    tsRet = tsRet.Add(TimeSpan.FromMinutes(dayLightSaving));
                }

                return tsRet;
            }

            TimeZoneInfo originalTimeZone = TimeZoneInfo.FindSystemTimeZoneById(appt.StartTimeZone.StandardDesignation.ToLowerInvariant());
            DateTime tempDate = DateTime.SpecifyKind(baseTime, noconv.Kind);
            // A midnight baseTime plus the start's time of day gives the occurrence start on that
            // date, which is converted from the appointment's zone to UTC and then to this
            // machine's zone.
            tempDate += noconv.TimeOfDay;
            DateTime dtCorrectlyDST = TimeZoneInfo.ConvertTimeToUtc(tempDate, originalTimeZone);
            
            return TimeZoneInfo.ConvertTime(dtCorrectlyDST, TimeZoneInfo.Local).TimeOfDay;
        }

        /// <summary>
        /// Expands an OlDaysOfWeek bit mask into DayOfWeek values in enum order, and mask 0 yields
        /// all seven days. For example, Monday (2) plus Wednesday (8) gives mask 10 and the list
        /// Monday, Wednesday.
        /// </summary>
        protected List<DayOfWeek> GetListOfWeekDays(int daysMask)
        {
            List<DayOfWeek> ret = new List<DayOfWeek>();

            if (daysMask != 0)
            {//For a specific day of the week for the Weekly recurrence pattern type
             //For a specific month for the Monthly recurrence pattern type
             //For a specific month for the Yearly recurrence pattern type
                foreach (Outlook.OlDaysOfWeek dayOfWeek in Enum.GetValues(typeof(Outlook.OlDaysOfWeek)))
                {
                    int val = (int)dayOfWeek;

                    if ((val & daysMask) == val)
                        ret.Add(GetSystemDayOfWeek(dayOfWeek));
                }
            }
            else
            {
                ret.Add(DayOfWeek.Sunday);
                ret.Add(DayOfWeek.Monday);
                ret.Add(DayOfWeek.Tuesday);
                ret.Add(DayOfWeek.Wednesday);
                ret.Add(DayOfWeek.Thursday);
                ret.Add(DayOfWeek.Friday);
                ret.Add(DayOfWeek.Saturday);
            }

            return ret;
        }

        /// <summary>
        /// Returns the recPatInstance-th day of the month whose weekday is in weekDaysInPattern, or
        /// the last such day when the instance is 5 or more. In a month starting on a Wednesday,
        /// Monday with instance 2 gives the 13th and with instance 5 the 27th. An instance below 1
        /// or an empty weekday set finds no match and throws.
        /// </summary>
        protected DateTime FindDayMatch(int year, int month, int recPatInstance,ICollection<DayOfWeek> weekDaysInPattern)
        {
            int instanceCounter = 0;
            DateTime dayMatch = DateTime.MinValue;

            int daysInMonth = DateTime.DaysInMonth(year, month);
            for (int i = 1; i <= daysInMonth; i++)
            {
                DateTime dt = new DateTime(year, month, i);
                if (weekDaysInPattern.Contains(dt.DayOfWeek))
                {
                    if (recPatInstance < 5)
                    {
                        instanceCounter++;
                        if (instanceCounter != recPatInstance)
                        {
                            continue;
                        }
                        dayMatch = dt;
                        break;
                    }
                    else
                        dayMatch = dt; //need to match to last day, so it will continue until the last day
                }
            }

            if (dayMatch == DateTime.MinValue)
                throw new Exception("dayMatch not set");

            return dayMatch;
        }

        /// <summary>
        /// Maps one Outlook weekday flag to DayOfWeek; GetListOfWeekDays passes only the seven
        /// defined values, so the Monday fallback is not reached from there.
        /// </summary>
        private DayOfWeek GetSystemDayOfWeek(Outlook.OlDaysOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case Outlook.OlDaysOfWeek.olSunday:
                    return DayOfWeek.Sunday;
                case Outlook.OlDaysOfWeek.olMonday:
                    return DayOfWeek.Monday;
                case Outlook.OlDaysOfWeek.olTuesday:
                    return DayOfWeek.Tuesday;
                case Outlook.OlDaysOfWeek.olWednesday:
                    return DayOfWeek.Wednesday;
                case Outlook.OlDaysOfWeek.olThursday:
                    return DayOfWeek.Thursday;
                case Outlook.OlDaysOfWeek.olFriday:
                    return DayOfWeek.Friday;
                case Outlook.OlDaysOfWeek.olSaturday:
                    return DayOfWeek.Saturday;
                default:
                    return DayOfWeek.Monday;
            }
        }

        /// <summary>
        /// True only when the date lies strictly between the current zone's daylight start and end
        /// for its year; when those are equal, no date qualifies.
        /// </summary>
        private bool IsInRangeOfDaylight(DateTime dateToCheck)
        {
            DaylightTime timeHoursSaving = TimeZone.CurrentTimeZone.GetDaylightChanges(dateToCheck.Year);
            if (dateToCheck > timeHoursSaving.Start && dateToCheck < timeHoursSaving.End)
                return true;

            return false;
        }
    }
}
