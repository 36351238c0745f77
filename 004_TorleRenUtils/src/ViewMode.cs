/*
 * Three view groupings, by person, organization or project, valued 0 to 2.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ViewMode

		public enum ViewMode
		{
			ByPerson,
			ByOrganization,
			ByProject
		};

		#endregion


		#endregion
	}
}
