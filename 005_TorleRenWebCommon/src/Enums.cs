namespace TorleRen.WebCommon
{
    /// <summary>
    /// Container for shared enumerations; the instance constructor has no use beyond instantiation.
    /// </summary>
    public class Enums
    {
        public Enums()
        {
        }
        /// <summary>An enumeration definning the type of license.</summary>
        public enum LicenseLevel : int
        {
            /// <summary>Standard license level.</summary>
            Standard = 0,
            /// <summary>Professional license level.</summary>
            Professional = 1,
            /// <summary>The free version, with limited features.</summary>
            LimitedVersion = 2
        }
        /// <summary>An enumeration definning license activation level.</summary>
        public enum LicenseActivationLevel
        {
            /// <summary>Trial activation.</summary>
            Trial = 0,
            /// <summary>Full activation.</summary>
            Full = 1,
            /// <summary>Activation that covers several accounts.</summary>
            MultipleAccounts = 2
        }
        /// <summary>
        /// Numbers start at 1, so a default of zero matches no operation.
        /// </summary>
        public enum WebOperation
        {
            DownloadFromSite = 1,
            WizardGettingStarted = 2,
            Install = 3,
            Uninstall = 4,
            Buy = 5,
            Upgrade = 6,
            BuyPro = 7,
            BuyStandard = 8,
            RefundPro = 9,
            RefundStandard = 10,
            BuyUpgrade = 11
        }
        /// <summary>
        /// Values start at 1, so an unset zero is distinct from every operation.
        /// </summary>
        public enum AuditOperations
        {
            RequestLicense = 1,
            RequestLicenseUserNotFound = 2,
            RegisterUser = 3,
            CustomerDeleted = 4,
            DomainUserFound = 5,
            DomainLicenseReAcquired = 6,
            DomainNotEnoughQuantity = 7,
            DomainUserNotFound = 8,
            DomainLicenseAcquired=9,
            UpgradeUser = 10
        }
    }
}
