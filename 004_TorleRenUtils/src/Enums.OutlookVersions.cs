namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region OutlookVersions

		/// <summary>
		/// Supported Ourlook versions
		/// </summary>
		public enum OutlookVersions
		{
			OL98,
			OL2000,
			OLXP,
			OL2003,
			OL2007,
			OL2010,
			OLOther // Unknow
		};
		#endregion

		#region GetOutlookVersionEnum
		/// <summary>
		///  Convert string Outlook version to enum
		/// </summary>
		/// <param name="olVer"> Outlook version</param>
		/// <returns>return enum acording to the version string</returns>
		public static OutlookVersions GetOutlookVersionEnum(string olVer)
		{
			// Only the part before the first dot counts, so "14.0.4760.1000" maps to "14"; a null
			// olVer throws here.
			string olVerMajor = olVer.ToLower().Split('.')[0];

			switch (olVerMajor)
			{
				case "9":
					return OutlookVersions.OL2000;
				case "10":
					return OutlookVersions.OLXP;
				case "11":
					return OutlookVersions.OL2003;
				case "12":
					return OutlookVersions.OL2007;
				// No case maps to "13" or to anything above "14", so those majors fall to OLOther,
				// and no case returns OL98.
				case "14":
					return OutlookVersions.OL2010;
				default:
					return OutlookVersions.OLOther;
			}
		}
		#endregion

		#endregion
	}
}
