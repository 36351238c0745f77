using System.Collections.Generic;
using System;
using Microsoft.Office.Interop.Outlook;

namespace TorleRen.Common
{
    /// <summary>
    /// A class that implements Outlook's algorithm for generating monthly type recurring events
    /// </summary>
    public class MonthlyRecurrencePatternAnalyzer: BaseRecurrencePatternAnalyzer
    {	
        public MonthlyRecurrencePatternAnalyzer(RecurrencePattern recPattern) : base(recPattern)
        {}
		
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

            // The list of all recurring meeting dates
            var recurringDates = new List<DateTime>();

            // Get the days the meeting reccours on, and store it in a local variable for performance gain
            List<DayOfWeek> occuringDays = GetListOfWeekDays((int)_RecPattern.DayOfWeekMask);


            DateTime nextStart = NextMonthInterval(startTime);
            while (nextStart < endTime && recurrenceLoopCount < 1000000)
            {
                DateTime nextDate;
                if (isNthTypePattern)
                {
                    // Nth-type patterns pick the Instance-th matching weekday of the month instead
                    // of a fixed day number.
                    nextDate = FindDayMatch(nextStart.Year, nextStart.Month, _RecPattern.Instance, occuringDays);
                }
                else
                {
                    // A DayOfMonth past the month's end is clamped. Example: day 31 in a 30-day
                    // month gives the 30th.
                    int dayInMonth = Math.Min(_RecPattern.DayOfMonth, DateTime.DaysInMonth(nextStart.Year, nextStart.Month));
                    nextDate = new DateTime(nextStart.Year, nextStart.Month, dayInMonth);
                }

                // The daylight offset is taken for the chosen day, which may fall after a change
                // in the middle of the month.
                DateTime dstOffset = nextDate + GetDaylightTimeDiff(nextDate);

                if (dstOffset >= startTime)
                    if (dstOffset >= GetPatternFullTime(true).ToUniversalTime().ToLocalTime().Date)
                        if (dstOffset <= endTime)
                        {
                            recurringDates.Add(dstOffset);
                        }
                recurrenceLoopCount++;
                // nextStart is always the first of a month, so AddMonths never clamps it.
                nextStart = nextStart.AddMonths(_RecPattern.Interval);
            }

            return recurringDates;
        }

        /// <summary>
        /// Get the next occurrance for monthly pattern
        /// </summary>
        /// <param name="nextOffset">The current date time</param>
        /// <returns>The next occurrance for a monthly pattern</returns>
        private DateTime NextMonthInterval(DateTime nextOffset)
        {
            DateTime requestedStartTime = _RecPattern.PatternStartDate.ToUniversalTime().ToLocalTime().Date;
            DateTime startDate = new DateTime(requestedStartTime.Year, requestedStartTime.Month, 1);
            DateTime offsetDate = new DateTime(nextOffset.Year, nextOffset.Month, 1);

            if (offsetDate <= startDate)
                return startDate;

            DateTime nextDate = offsetDate;
            // Months since the pattern's start month. Example: start in January, interval 3, asked
            // for May: 4 % 3 = 1, so it jumps 2 months to July.
            int remainder = (offsetDate.Year * 12 + offsetDate.Month - (startDate.Year * 12 + startDate.Month)) % _RecPattern.Interval;
            if (remainder > 0)
            {
                nextDate = offsetDate.AddMonths(_RecPattern.Interval - remainder);	// Jump to the next interval
            }
            return nextDate;
        }
    }
}
