using System.Collections.Generic;
using System;
using Microsoft.Office.Interop.Outlook;

namespace TorleRen.Common
{
    /// <summary>
    /// A class that implements Outlook's algorithm for generating yearly type recurring events
    /// </summary>
    public class YearlyRecurrencePatternAnalyzer: BaseRecurrencePatternAnalyzer
    {	
        public YearlyRecurrencePatternAnalyzer(RecurrencePattern recPattern) : base(recPattern)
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
            

            DateTime nextStart = NextYearInterval(startTime);
            while (nextStart < endTime && recurrenceLoopCount < 1000000)
            {
                DateTime nextDate;
                if (isNthTypePattern)
                {
                    // The month always comes from the pattern's MonthOfYear; only the year
                    // changes.
                    nextDate = FindDayMatch(nextStart.Year, _RecPattern.MonthOfYear, _RecPattern.Instance, occuringDays);
                }
                else
                {
                    // The clamp covers 29 February in years that are not leap years, giving the
                    // 28th.
                    int dayInMonth = Math.Min(_RecPattern.DayOfMonth, DateTime.DaysInMonth(nextStart.Year, _RecPattern.MonthOfYear));
                    nextDate = new DateTime(nextStart.Year, _RecPattern.MonthOfYear, dayInMonth);
                }
                
                DateTime dstOffset = nextDate + GetDaylightTimeDiff(nextDate);

                if (dstOffset >= startTime)
                    if (dstOffset >= GetPatternFullTime(true).Date)
                        if (dstOffset <= endTime)
                        {
                            recurringDates.Add(dstOffset);
                        }
                recurrenceLoopCount++;
                nextStart = nextStart.AddYears(_RecPattern.Interval);
            }

            return recurringDates;
        }

        /// <summary>
        /// Get the next occurrance for there pattern
        /// </summary>
        /// <param name="nextOffset">The current date time</param>
        /// <returns>The next occurrance for a year pattern</returns>
        private DateTime NextYearInterval(DateTime nextOffset)
        {
            DateTime requestedStartTime = _RecPattern.PatternStartDate.ToUniversalTime().ToLocalTime().Date;
            DateTime startDate = new DateTime(requestedStartTime.Year, 1, 1);
            DateTime offsetDate = new DateTime(nextOffset.Year, 1, 1);

            if (offsetDate <= startDate)
                return startDate;

            DateTime nextDate = offsetDate;
            // Example: start in 2020, interval 2, asked for 2023: 3 % 2 = 1, so it jumps 1 year to
            // 2024.
            int remainder = (offsetDate.Year - startDate.Year) % _RecPattern.Interval;
            if (remainder > 0)
            {
                nextDate = offsetDate.AddYears(_RecPattern.Interval - remainder);	// Jump to the next interval
            }
            return nextDate;
        }
    }
}
