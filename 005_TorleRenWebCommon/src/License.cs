using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

using TorleRen.WebCommon;
using TorleRen.WebCommon.Exceptions;

namespace TorleRen.WebCommon
{
    /// <summary>
    /// Summary description for License.
    /// </summary>
    [Serializable()]
    public class License
    {
        /// <summary>
        /// License PublicServerKey
        /// </summary>
        public string PublicServerKey = String.Empty;
        /// <summary>
        /// License ClientIdentity
        /// </summary>
        public string ClientIdentity = null;
        /// <summary>
        /// License Level
        /// </summary>
        public  Enums.LicenseLevel LicenseLevel;
        /// <summary>
        /// License activation type
        /// </summary>
        public Enums.LicenseActivationLevel LicenseActivationLevel;
        /// <summary>
        /// License Product
        /// </summary>
        public string Product = null;
        /// <summary>
        /// License AuthenticatedLicense
        /// </summary>
        public byte[] AuthenticatedLicense;
        /// <summary>
        /// License UserName
        /// </summary>
        public string UserName = String.Empty;
        /// <summary>
        /// License Version
        /// </summary>
        public string Version = "1.1.0.0";
        /// <summary>
        /// Compute ClientIdentity
        /// </summary>
        /// <remarks>This method computes the client identity based on product, clientIdentity, UserName and licenseAccLevel. </remarks>
        protected void ComputeClientIdentity(Enums.LicenseLevel licenseLevel, string product, string clientIdentity, string userName, Enums.LicenseActivationLevel licenseAccLevel)
        {
            UnicodeEncoding enc = new UnicodeEncoding();
            SHA1CryptoServiceProvider sha1Hash = new SHA1CryptoServiceProvider();
            // Enums concatenate by name, e.g. "Professional" and "Full", so renaming an enum
            // member changes every identity hash.
            byte[] b = enc.GetBytes(licenseLevel + product + clientIdentity + userName + licenseAccLevel);
            // This result is discarded; only the second hash below is stored.
            sha1Hash.ComputeHash(b);

            // build the new response
            ClientIdentity = Convert.ToBase64String(sha1Hash.ComputeHash(b));
            // Clear releases the hash object; the Base64 identity is already stored.
            sha1Hash.Clear();

            // The level, activation level and product stored here are the same values that went
            // into the hash.
            LicenseLevel = licenseLevel;
            LicenseActivationLevel = licenseAccLevel;
            Product = product;
        }

        /// <summary>
        /// Certifies a License
        /// </summary>
        /// <remarks>This method computes the client identity and signes the ClientIdentity. </remarks>
        protected void CertifyLicense(RSACryptoServiceProvider rsa)
        {
            // The stored ClientIdentity is itself an input, so certifying replaces it with a hash
            // of the old identity.
            ComputeClientIdentity(this.LicenseLevel, this.Product, this.ClientIdentity, this.UserName, this.LicenseActivationLevel);
            // SignHash needs the 20-byte SHA-1 digest decoded from ClientIdentity, not the Base64
            // text.
            AuthenticatedLicense = rsa.SignHash(Convert.FromBase64String(ClientIdentity), CryptoConfig.MapNameToOID("SHA1"));
        }

        /// <summary>
        /// Verifies a License
        /// </summary>
        /// <remarks>This method verifies the validity of AuthenticatedLicense by verifying the ClientIdentity signing made by a private key corresponding to the <paramref name="serverPublicKey">serverPublicKey</paramref>. </remarks>
        /// <exception cref="InvalidLicenseException">Thrown when the signing verification fails. </exception>
        protected Enums.LicenseLevel VerifyLicense(string serverPublicKey)
        {
            //Create a new RSA signing object.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // Expects RSA key XML; public-only XML is enough to verify.
            rsa.FromXmlString(serverPublicKey); 

            // Verify the signature with the public key.
            if (!rsa.VerifyHash(Convert.FromBase64String(ClientIdentity), CryptoConfig.MapNameToOID("SHA1"), AuthenticatedLicense))
            {
                // Thrown before Clear, so on failure the provider is left for the garbage
                // collector.
                throw new InvalidLicenseException("Product license validation failed");
            }

            rsa.Clear();

            // The level returned is read from the response, not checked against the level that was
            // requested.
            return LicenseLevel;
        }
    }
}
