using System;
using static TorleRen.WebCommon.Enums;
using static TorleRen.Utils.GlobalSettings;

namespace TorleRen.Common
{
    /// <summary>
    /// License details kept by the client for its features and activation.
    /// </summary>
    public class ClientLicenseInfo
    {
        private LicenseLevel _LicenseLevel;
        private LicenseActivationLevel _LicenseActivationLevel;
        
        public string Version { get { return _Version; } set { _Version = value; } }
        public string ComputedClientId { get { return _ComputedClientId; } set { _ComputedClientId = value; } }
        public string ServerPublicKey { get { return _ServerPublicKey; } set { _ServerPublicKey = value; } }
        public string ProductName { get { return _ProductName; } set { _ProductName = value; } }
        public string RegisteredAccountName { get { return _RegisteredAccountName; } set { _RegisteredAccountName = value; } }
        public string RegisteredAccountSmtpAddress { get { return _RegisteredAccountSmtpAddress; } set { _RegisteredAccountSmtpAddress = value; } }
        public LicenseLevel LicenseLevel { get { return _LicenseLevel; } set { _LicenseLevel = value; } }
        public LicenseActivationLevel LicenseActivationLevel { get { return _LicenseActivationLevel; } set { _LicenseActivationLevel = value; } }
        public string ClientAuthString { get { return _ClientAuthString; } set { _ClientAuthString = value; } }
        
        //Initializing strings to string.Empty to prevent null string written to .Settings log file
        //When used in Coordinator Console, this causes Client Inspector to go into read-only mode if it was ever opened in any client
        private string _ProductName = string.Empty;
        private string _RegisteredAccountName = string.Empty;
        private string _RegisteredAccountSmtpAddress = string.Empty;
        private string _ClientAuthString = string.Empty;
        private string _ServerPublicKey = string.Empty;
        private string _ComputedClientId = string.Empty;
        private string _Version = string.Empty;

        public ClientLicenseInfo(string productName, string registeredName, string registeredMail,
            LicenseLevel licenseLevel, string clientAuthStr, string serverPublicKey, string computedClientId, string version,LicenseActivationLevel licenseAccLevel)
        {
            _ProductName = productName;
            _RegisteredAccountName = registeredName;
            _RegisteredAccountSmtpAddress = registeredMail;
            _LicenseLevel = licenseLevel;
            _ClientAuthString = clientAuthStr;
            _ServerPublicKey = serverPublicKey;
            _ComputedClientId = computedClientId;
            _LicenseActivationLevel = licenseAccLevel;
            _Version = version;
        }

        /// <summary>
        /// Used when the object is filled in property by property; string fields stay empty and the
        /// enums keep their default values.
        /// </summary>
        public ClientLicenseInfo() { }

        /// <summary>
        /// This function generate a default license. It **SHOULD** be used only when there is no one limited version in order to
        /// pre set the default features availablity
        /// </summary>
        public static ClientLicenseInfo GenerateDefaultLicense(string productVersion)
        {
            return new ClientLicenseInfo("TorleRen Outlook Time Management Addin",
                AccountAndStoresOptions.RegisteredAccountName,
                AccountAndStoresOptions.RegisteredAccountAddress,
                TorleRen.WebCommon.Enums.LicenseLevel.LimitedVersion,
                string.Empty,
                string.Empty,
                string.Empty,
                productVersion,
                LicenseActivationLevel.MultipleAccounts);
        }
    }
}
