/*
 * Lists automatic archiving modes as explicit values 0 to 8, with None as the zero default.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region AutoArchiveMode

		public enum AutoArchiveMode
		{
			None = 0,
			OneFolder = 1,
			ByTime = 2,
			ByPerson = 3,
			ByPriority = 4,
			ByDomain = 5,
			ByDepartment = 6,
			ByConversationSubject = 7,
			Custom = 8
		};

		#endregion

		#endregion
	}
}
