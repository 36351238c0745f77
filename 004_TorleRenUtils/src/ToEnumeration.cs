/*
 * Numbers recipient kinds To, CC and BCC, then Required and Optional, 0 to 4.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region ToEnumeration

		public enum ToEnumeration
		{
			To = 0,
			CC = 1,
			BCC = 2,
			Required = 3,
			Optional = 4
		};

		#endregion

		#endregion
	}
}
