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
            // LicenseActivationLevel is not set here, so activation stays Trial.
            this.ClientIdentity = clientIdentity;
            this.UserName = userName;
            this.LicenseLevel = licenseLevel;
            this.Product = product;
        }
	}
}
