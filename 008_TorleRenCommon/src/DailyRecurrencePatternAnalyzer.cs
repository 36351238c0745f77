using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;

namespace TorleRen.Common
{
    /// <summary>
    /// A class that implements Outlook's algorithm for generating Daily type recurring events
    /// </summary>
    public class DailyRecurrencePatternAnalyzer : BaseRecurrencePatternAnalyzer
    {
        public DailyRecurrencePatternAnalyzer(RecurrencePattern recPattern)
            : base(recPattern)
        { }

        /// <summary>
        /// Calculate an event's occurance dates. This algorithm runs through the events occurance dates from the start day
        /// to the end day in chunks, until the end day is passed or the loop iteration count reaches 1000000
        /// </summary>
        /// <param name="startTime">The date time to start running through to get occurances</param>
        /// <param name="endTime">The max datetime allowed in the occurance dates</param>
        /// <param name="isNthTypePattern">Is the summaries pattern an N-Type pattern?</param>
        /// <returns>An enumerator with a counter for every date that the recurring event takes place</returns>
        public override List<DateTime> GetReccuranceDates(bool isNthTypePattern, DateTime startTime, DateTime endTime)
        {
            // The loop iteration count to help limit the loop to 1,000,000 iterations
            int recurrenceLoopCount = 0;

            // The list of all recurring meeting dates
            var recurringDates = new List<DateTime>();

            // Get the days the meeting reccours on, and store it in a local variable for performance gain
            List<DayOfWeek> occuringDays = GetListOfWeekDays((int)_RecPattern.DayOfWeekMask);

            // Run throug occurrences. nextStart is used for being able to run throug the days conveniently
            DateTime nextStart = NextDailyInterval(startTime);
            // The loop stops at endTime or after 1,000,000 steps; an Interval of 0 never moves
            // nextStart, so only the step cap ends it.
            while (nextStart <= endTime && recurrenceLoopCount < 1000000)
            {
                // First try the next occurance for daily interval
                DateTime dstOffset = nextStart + GetDaylightTimeDiff(nextStart);

                // Days not in the pattern's weekday mask are skipped but still use up an interval
                // step and a loop count.
                if ((dstOffset >= startTime) && occuringDays.Contains(dstOffset.DayOfWeek))
                {
                    recurringDates.Add(dstOffset);
                }
                recurrenceLoopCount++;
                nextStart = nextStart.AddDays(_RecPattern.Interval);
            }

            return recurringDates;
        }

        /// <summary>
        /// Get the next occurrance for daily pattern
        /// </summary>
        /// <param name="nextOffset">The current date time</param>
        /// <returns>The next occurrance for a daily pattern</returns>
        private DateTime NextDailyInterval(DateTime nextOffset)
        {
            // The pattern start is cut to a local calendar date, so the time of day plays no part
            // in lining up intervals.
            var requestedStartTime = _RecPattern.PatternStartDate.ToUniversalTime().ToLocalTime().Date;
            DateTime requestedOffset = nextOffset.Date;
            int intervalSize = _RecPattern.Interval;

            // A start at or before the pattern's first day always snaps to that first day.
            if (requestedOffset <= requestedStartTime)
                return requestedStartTime;

            TimeSpan tsDaysDifference = requestedOffset - requestedStartTime;
            // Days past the last interval boundary. Example: start on the 1st, interval 3, asked
            // for the 8th: 7 % 3 = 1, so the result moves 2 days on, to the 10th.
            double daysDiff = tsDaysDifference.TotalDays % intervalSize;
            DateTime nextDate = requestedOffset;
            // A zero remainder means the requested day already falls on an interval, so it is kept
            // as is.
            if (daysDiff > 0)
            {
                nextDate = requestedOffset.AddDays(intervalSize - daysDiff);	// Jump to the next interval
            }


            return nextDate;
        }
    }
}
