/*
 * Lists index delta periods, one hour up to one week, valued 0 to 5.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region IndexDeltaPeriod

		public enum IndexDeltaPeriod
		{
			OneHour = 0,
			ThreeHours = 1,
			SixHours = 2,
			TwelveHours = 3,
			OneDay = 4,
			OneWeek = 5
		};

		#endregion

		#endregion
	}
}
