using System;

namespace TorleRen.WebCommon
{
	/// <summary>
	/// LicenseClient class encapsulates all the serf contained meachnisms to build a license request and to verify the validity
    /// of a license.
	/// </summary>
	public class LicenseClient
	{
        /// <summary>
        /// Holds what the client sends in each request and the key it verifies responses with.
        /// </summary>
        private String m_Product;
        private String m_ServerPublicKey;
        private String m_ClientIdentity;
        private String m_UserName;

        /// <summary>License constructor</summary>
        public LicenseClient(String product, String serverPublicKey, String clientIdentity, String userName)
        {
            m_Product           = product;
            // RSA public key XML; verification fails unless it pairs with the server's signing
            // key.
            m_ServerPublicKey   = serverPublicKey;
            m_ClientIdentity    = clientIdentity;
            m_UserName          = userName;
        }

        /// <summary>
        /// Create the license request with the desired license level.
        /// </summary>
        public LicenseRequest CreateLicenseRequest(TorleRen.WebCommon.Enums.LicenseLevel licenseLevel)
        {
            LicenseRequest request = new LicenseRequest();
            // The stored user name is passed but not kept by Initialize.
            request.Initialize(m_Product, licenseLevel, m_ClientIdentity, m_UserName);
            return request;
        }

        /// <summary>
        /// Verifies the license response using the stored server public key.
        /// </summary>
        public TorleRen.WebCommon.Enums.LicenseLevel VerifyLicense(LicenseResponse response)
        {
            // Delegates entirely to the response, so the check covers only fields hashed into its
            // ClientIdentity.
            return response.VerifyLicenseResponse(m_ServerPublicKey);
        }
    }
}
