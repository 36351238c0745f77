/*
 * Holds working-time settings: a list of working days plus the day's start and end. The start and
 * end are kept both as DateTime clock times on a fixed date and as minutes from midnight. The two
 * forms are separate fields, so setting one does not change the other.
 */
using System;
using System.Collections.Generic;


namespace TorleRen.Utils
{
	public class COutlookWorkingHours
	{
		#region Class members

		/// <summary>
		/// Left null until a list is assigned through OutlookWorkingDays.
		/// </summary>
		List<System.DayOfWeek> _OutlookWorkingDays;

		// Default, working time is Nine to Six

		DateTime _OutlookStartHour = new DateTime(1900, 01, 01, 9, 0, 0);

		DateTime _OutlookEndHour = new DateTime(1900, 01, 01, 18, 0, 0);

		int _TotalStartMinuteFromMidnight = 9 * 60; // 9*60 = 540
		
		int _TotalEndMinuteFromMidnight = 18 * 60; // 18 * 60 = 1080
		
		#endregion


		#region Class constructor
		
		public COutlookWorkingHours()
		{
			
		}
		#endregion

		#region Class properties

		public List<System.DayOfWeek> OutlookWorkingDays
		{
			get
			{
				return _OutlookWorkingDays;
			}
			set
			{
				_OutlookWorkingDays = value;
			}
		}

		public DateTime OutlookStartHour
		{
			get
			{
				return _OutlookStartHour;
			}
			set
			{
				_OutlookStartHour = value;
			}
		}

		public DateTime OutlookEndHour
		{
			get
			{
				return _OutlookEndHour;
			}
			set
			{
				_OutlookEndHour = value;
			}
		}

		public double OutlookTotalMinutesWorkingHours
		{
			get
			{
				// The defaults give 18:00 minus 9:00 = 540 minutes; an end earlier than the start
				// gives a negative value.
				TimeSpan TotalTimeWorkingHours = _OutlookEndHour - _OutlookStartHour;
				return TotalTimeWorkingHours.TotalMinutes;
			}
		}

		public int TotalStartMinuteFromMidnight
		{
			get
			{
				return _TotalStartMinuteFromMidnight;
			}
			set
			{
				_TotalStartMinuteFromMidnight = value;
			}
		}

		public int TotalEndMinuteFromMidnight
		{
			get
			{
				return _TotalEndMinuteFromMidnight;
			}
			set
			{
				_TotalEndMinuteFromMidnight = value;
			}
		}

		#endregion

	}
}
