/*
 * Lists chart styles, numbered implicitly from Column as 0 to PieAndTrend as 7.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ChartUIType

		public enum ChartUIType
		{
			Column,
			Column3D,
			Pie,
			Pie3D,
			StackedBar,
			Trend,
			SeriesColumn,
			PieAndTrend
		};

		#endregion

		#endregion
	}
}
