namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ReindexOptions

		/// <summary>
		/// Full is 0 and therefore the default option whenever none is set.
		/// </summary>
		public enum ReindexOptions
		{
			/// <summary>
			/// This is scan of all folder in exchange store
			/// </summary>
			Full = 0,
			/// <summary>
			/// This is scan of all folder in exchange stor according to Exchange Deltas folder
			/// </summary>
			Detla = 1
		};

		#endregion

		#endregion
	}
}
