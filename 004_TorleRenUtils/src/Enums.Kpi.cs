/*
 * Defines KPIs numbered from 1, so 0 matches none, and a two-value KPIPeriod, LastWeek 0 and
 * LastMonth 1.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region KPI

		public enum KPI
		{
			AverageResponseTimeForImportantMails = 1,
			TimeISpendInLargeMeetings = 2,
			PercentOfNotImportantMeetingIAttended = 3,
			TimeISpendInOneOnOneMeetings = 4
		};

		#endregion

		#region KPIPeriod

		public enum KPIPeriod
		{
			LastWeek,
			LastMonth
		};

		#endregion

		#endregion
	}
}
