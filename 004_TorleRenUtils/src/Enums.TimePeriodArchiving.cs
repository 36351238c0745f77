/*
 * Archiving periods are numbered 1 to 5, so the default 0 matches none.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region TimePeriodArchiving

		public enum TimePeriodArchiving
		{
			Weekly = 1,
			Monthly = 2,
			Quarterly = 3,
			Yearly = 4,
			FiscalYear = 5
		};

		#endregion

		#endregion
	}
}
