using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

using TorleRen.WebCommon;
using TorleRen.WebCommon.Exceptions;

namespace TorleRen.WebCommon
{
    /// <summary>
    /// LicenseResponse class implements a license response containing all the reelvant license data.
    /// </summary>
    [Serializable()]
    public class LicenseResponse : TorleRen.WebCommon.License
    {
        /// <summary>
        /// Default LicenseResponse constructor.
        /// </summary>
        public LicenseResponse()
        {
        }

        /// <summary>
        /// Specialized LicenseResponse constructor.
        /// </summary>
        public LicenseResponse(String product, TorleRen.WebCommon.Enums.LicenseLevel licenseLevel, String clientIdentity, String authenticatedLicenseString, String userName, TorleRen.WebCommon.Enums.LicenseActivationLevel licenseAccLevel)
        {
            // The passed clientIdentity is hashed into a new ClientIdentity, so it must be the
            // pre-certification value for the signature to match; it is lower-cased as the server does.
            this.ComputeClientIdentity(licenseLevel, product, clientIdentity.ToLower(), userName, licenseAccLevel);
            // Throws FormatException when the string is not valid Base64.
            this.AuthenticatedLicense = Convert.FromBase64String(authenticatedLicenseString);
        }

        /// <summary>
        /// Retruns the AuthenticatedLicense as a string.
        /// </summary>
        public String GetAuthenticatedLicenseAsString()
        {
            // Throws ArgumentNullException if AuthenticatedLicense is unset, as after the default
            // constructor.
            return Convert.ToBase64String(this.AuthenticatedLicense);
        }

        /// <summary>
        /// Initialize the license response by populating its members with the values passed in the parameters.
        /// </summary>
        public void Initialize(License request, RSACryptoServiceProvider rsa)
        {
            // Lower-casing means identities differing only in case share one fingerprint; throws
            // if the request has no ClientIdentity.
            this.ClientIdentity = request.ClientIdentity.ToLower();
            this.LicenseLevel = request.LicenseLevel;
            this.LicenseActivationLevel = request.LicenseActivationLevel;
            this.Product = request.Product;
            // Only the public half is exported; false leaves out the private parameters.
            this.PublicServerKey = rsa.ToXmlString(false);
            this.UserName = request.UserName;
            // Must run last: it hashes the fields copied above.
            this.CertifyLicense(rsa);
        }

        /// <summary>Verify the validity of this license with a <paramref name="serverPublicKey">server public key</paramref>. </summary>
        public Enums.LicenseLevel VerifyLicenseResponse(String serverPublicKey)
        {
            // Throws InvalidLicenseException when the signature does not match.
            return this.VerifyLicense(serverPublicKey);
        }
    }
}
