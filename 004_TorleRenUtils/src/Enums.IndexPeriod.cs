/*
 * Indexing schedule options are numbered from 1, so 0 matches no member.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region IndexPeriod

		public enum IndexPeriod
		{
			WhenIdleAfterXMinutes = 1,
			AtSpecifiedTime = 2,
			Never = 3
		};

		#endregion

		#endregion
	}
}
