/*
 * Lists the two analysis modes, Wizard as 0 and Analytics as 1.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region AnalysisModes

		public enum AnalysisModes
		{
			Wizard = 0,
			Analytics = 1
		};

		#endregion

		#endregion
	}
}
