using System;
using System.Xml.Serialization;

using TorleRen.WebCommon;

namespace TorleRen.WebCommon
{
	/// <summary>
	/// LicenseRequest class implements a license request containing all the reelvant license data.
	/// </summary>
    public class LicenseRequest : TorleRen.WebCommon.License
    {
        /// <summary>
        /// Initialize the license request by populating its members with the values passed in the parameters.
        /// </summary>
        public void Initialize(String product, TorleRen.WebCommon.Enums.LicenseLevel licenseLevel, String clientIdentity, String userName)
        {
            // UserName and LicenseActivationLevel are not set here; the userName argument is
            // ignored, so UserName stays empty and activation stays Trial.
            this.ClientIdentity = clientIdentity;
            this.LicenseLevel = licenseLevel;
            this.Product = product;
        }
	}
}
