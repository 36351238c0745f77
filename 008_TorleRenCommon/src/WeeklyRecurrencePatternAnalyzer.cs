using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;

namespace TorleRen.Common
{
    /// <summary>
    /// A class that implements Outlook's algorithm for generating weekly type recurring events
    /// </summary>
    public class WeeklyRecurrencePatternAnalyzer : BaseRecurrencePatternAnalyzer
    {
        public WeeklyRecurrencePatternAnalyzer(RecurrencePattern recPattern)
            : base(recPattern)
        { }

        /// <summary>
        /// Calculate an event's occurance dates. This algorithm runs through the events occurance dates from the start day
        /// to the end day in chunks, until the end day is reached or the loop iteration count reaches 1000000
        /// </summary>
        /// <param name="startTime">The date time to start running through to get occurances</param>
        /// <param name="endTime">The max datetime allowed in the occurance dates</param>
        /// <param name="isNthTypePattern">Is the summaries pattern an N-Type pattern?</param>
        /// <returns>An enumerator with a counter for every date that the recurring event takes place</returns>
        public override List<DateTime> GetReccuranceDates(bool isNthTypePattern, DateTime startTime, DateTime endTime)
        {
            // The loop iteration count to help limit the loop to 1,000,000 iterations
            int recurrenceLoopCount = 0;

            DateTime nextStart = DateTime.MinValue;
            // The list of all recurring meeting dates
            var recurringDates = new List<DateTime>();

            // Get the days the meeting reccours on, and store it in a local variable for performance gain
            List<System.DayOfWeek> occuringDays = GetListOfWeekDays((int)_RecPattern.DayOfWeekMask);

            // Get first occurance
            nextStart = NextWeeklyInterval(startTime);

            // Run through occurrences for each day in the range
            while (nextStart < endTime && recurrenceLoopCount < 1000000)
            {
                // Each pass handles one whole week, starting from the configured first weekday.
                DateTime fdow = GetOffsetFromFDOW(nextStart); //adjust to first day of week

                // First try the next occurance for weekly interval
                foreach (DayOfWeek d in occuringDays)
                {
                    DateTime dstOffset = GetOffsetFromFDOWInDays(fdow, d);

                    DateTime dstOffset1 = dstOffset + GetDaylightTimeDiff(dstOffset);

                    // An occurrence is kept only if it falls within startTime and endTime and on
                    // or after the pattern's start date.
                    if (dstOffset1 >= startTime)
                        if (dstOffset1 >= GetPatternFullTime(true).ToUniversalTime().ToLocalTime().Date)
                            if (dstOffset1 <= endTime)
                            {
                                recurringDates.Add(dstOffset1);
                            }
                }

                //When weekly patterns have an interval step we need to
                //adjust the starting date by that amount of weeks
                //Exception to this rule: Interval == 0
                if (_RecPattern.Interval == 0)
                    break;

                recurrenceLoopCount++;
                nextStart = nextStart.AddDays(7 * _RecPattern.Interval);
            }

            return recurringDates;
        }

        /// <summary>
        /// Get the next occurrance for weekly pattern
        /// </summary>
        /// <param name="nextOffset">The current date time</param>
        /// <returns>The next occurrance for a weekly pattern</returns>
        private DateTime NextWeeklyInterval(DateTime nextOffset)
        {
            var requestedStartTime = _RecPattern.PatternStartDate.ToUniversalTime().ToLocalTime().Date;
            DateTime requestedOffset = nextOffset.Date;

            if (requestedOffset <= requestedStartTime)
                return requestedStartTime;

            TimeSpan tsDaysDifference = requestedOffset - requestedStartTime;
            // Example: pattern starts on the 1st, asked for the 10th: 9 % 7 = 2, so the week is
            // taken as starting on the 8th.
            double daysDiff = tsDaysDifference.TotalDays % 7;
            DateTime nextDate = requestedOffset.AddDays(-daysDiff); //Jump to the beginning of this week
            if (nextDate <= requestedStartTime)
                return requestedStartTime; // Can't return before recurrence start

            if (_RecPattern.Interval > 0)
            {
                //Adjust for week skipping Interval
                TimeSpan tsWeekDiff = nextDate - requestedStartTime;
                // Example: interval 2 and the week starts 7 days after the pattern start: 7 % 14 =
                // 7, so it jumps 7 days on to the next week in the pattern.
                daysDiff = tsWeekDiff.TotalDays % (7 * _RecPattern.Interval);
                if (daysDiff > 0)
                {
                    nextDate = nextDate.AddDays((7 * _RecPattern.Interval) - daysDiff);	// Jump to the next interval
                }
            }
            
            return nextDate;
        }

        /// <summary>
        /// Calculates the first date relative to the baseDate by adding a timespan of (days) to basedate
        /// </summary>
        /// <param name="baseDate">The date to base our calculation from</param>
        /// <param name="weekDay">The systemdayofweek we want to use</param>
        /// <returns>A calculated date that is in the future and equals the weekday</returns>
        private DateTime GetOffsetFromFDOWInDays(DateTime baseDate, DayOfWeek weekDay)
        {
            // The first day of the week comes from the Outlook version's settings, so the same
            // mask can give different dates.
            CDayOfWeek firstDayOfWeek = OutlookUtils.GetFirstDayOfWeek(_RecPattern.Application.Version);
            int firstDayOfWeekAsInt = (int)firstDayOfWeek.SystemDayOfWeek;
            int weekDayAsInt = (int)weekDay;

            //Case:  startWeek is SUNDAY (0), and searchDay is MON - SAT 
            if (weekDayAsInt < firstDayOfWeekAsInt)
            {
                weekDayAsInt += 7;
            }
            
            return baseDate + TimeSpan.FromDays(weekDayAsInt - firstDayOfWeekAsInt);
        }

        /// <summary>
        /// Calculates the first date relative to the baseDate by moving backwards from basedate until an occurance is found
        /// </summary>
        /// <param name="baseDate">The date to base our calculation from</param>
        /// <returns>The first date for the week of baseDate</returns>
        private DateTime GetOffsetFromFDOW(DateTime baseDate)
        {
            CDayOfWeek firstDayOfWeek = OutlookUtils.GetFirstDayOfWeek(_RecPattern.Application.Version);
            DateTime ret = baseDate.Date;

            // Steps back one day at a time, at most six steps, until it reaches the first day of
            // the week.
            while (ret.DayOfWeek != firstDayOfWeek.SystemDayOfWeek)
            {
                ret -= TimeSpan.FromDays(1);
            }

            return ret;
        }
    }
}
