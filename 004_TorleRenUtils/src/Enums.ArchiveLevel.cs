/*
 * Names three archive levels, numbered implicitly 0, 1 and 2.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ArchiveLevel

		public enum ArchiveLevel
		{
			First,
			Second,
			Third
		};

		#endregion

		#endregion
	}
}
