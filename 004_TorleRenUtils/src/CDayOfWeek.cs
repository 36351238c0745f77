/*
 * Pairs a System.DayOfWeek with a string label; the constructor sets both, they are read-only
 * afterwards, and nothing checks that they match.
 */
using System;


namespace TorleRen.Utils
{
	public class CDayOfWeek
	{
		#region Class members

		System.DayOfWeek _SystemDayOfWeek;
		/// <summary>
		/// Always overwritten, since the only constructor assigns it.
		/// </summary>
		string _StrDayOfWeek = "SU";

		#endregion

		#region Class properties

		public System.DayOfWeek SystemDayOfWeek
		{
			get
			{
				return _SystemDayOfWeek;
			}
		}

		public string StrDayOfWeek
		{
			get
			{
				return _StrDayOfWeek;
			}
		}
		#endregion

		#region Class methods

		public CDayOfWeek(System.DayOfWeek systemDayOfWeek, string strDayOfWeek)
		{
			_SystemDayOfWeek = systemDayOfWeek;
			_StrDayOfWeek = strDayOfWeek;
		}



		#endregion
	}
}
