/*
 * Numbers context-menu commands 0 to 9 explicitly, so each value stays fixed even if members are
 * reordered.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region OConextMenuType

		public enum OConextMenuType
		{
			PriorityUser = 0,
			PrioritySubject = 1,
			CreateTask = 2,
			CreateAppointment = 3,
			DefferMailItem = 4,
			CleanMainItem = 5,
			PriorityDomain = 6,
			CleanMainItemSuggest = 7,
			CleanItemConversation = 8,
			IgnoreMeeting = 9
		};

		#endregion

		#endregion
	}
}
