/*
 * Defines chart coloring models, Standard as 0 through ColorByUserByPriority as 2.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ChartColoringModel

		public enum ChartColoringModel
		{
			Standard
			, ColorByPriority
			, ColorByUserByPriority
		};

		#endregion

		#endregion
	}
}
