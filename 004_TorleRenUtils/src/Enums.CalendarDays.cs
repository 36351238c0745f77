/*
 * Gives each weekday its own power of two, from Sunday 128 down to Saturday 2.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region CalendarDays

		public enum CalendarDays
		{
			Sunday = 128,
			Monday = 64,
			Tuesday = 32,
			Wednesday = 16,
			Thursday = 8,
			Friday = 4,
			Saturday = 2
		};

		#endregion

		#endregion
	}
}
