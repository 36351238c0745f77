using System;
using TorleRen.Common;
using TorleRen.Utils;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Keeps the licence state of GlobalSettings.LicensingOptions: a first install starts a trial
    /// of GeneralOptions.DefaultTrialPeriod days, and a trial past its end is expired for good.
    /// No licence is registered with this add-in, so the licence info is the default one.
    /// </summary>
    public class LicenseManager
    {
        public delegate void LicenseExpierdHandler();
        public delegate void LicenseActivatedHandler();

        /// <summary>
        /// Raised by each check that finds the licence expired.
        /// </summary>
        public event LicenseExpierdHandler LicenseExpierd;
        /// <summary>
        /// Raised when a registered licence is activated.
        /// </summary>
        public event LicenseActivatedHandler LicenseActivated;

        public ClientLicenseInfo LicenseInfo { get; private set; }

        public LicenseManager(string productVersion)
        {
            LicenseInfo = ClientLicenseInfo.GenerateDefaultLicense(productVersion);
        }

        /// <summary>
        /// On the first install the install date is recorded and the trial starts now; then the
        /// licence is checked.
        /// </summary>
        public void Initialize()
        {
            LogWriter.GetLogger().WriteInfo("Begin LicenseManager Initialize");
            LicenseSettings options = GlobalSettings.LicensingOptions;
            if (options.IsFirstTimeInstall)
            {
                DateTime now = DateTime.Now;
                options.IsFirstTimeInstall = false;
                options.FirstInstallDate = now;
                options.IsTrialVersion = true;
                options.TrialVersionStartTime = now;
                options.TrialVersionEndTime = now.AddDays(GlobalSettings.GeneralOptions.DefaultTrialPeriod);
                CacheManager.GetCacheManager().SaveSettings();
                LogWriter.GetLogger().WriteInfo(string.Format("LicenseManager Initialize trial started, ends {0}", options.TrialVersionEndTime));
            }
            CheckLicense();
            LogWriter.GetLogger().WriteInfo("End LicenseManager Initialize");
        }

        /// <summary>
        /// A trial past its end time is marked expired and saved. An expired licence stays
        /// expired and raises LicenseExpierd. Returns true while the licence is in force.
        /// </summary>
        public bool CheckLicense()
        {
            LicenseSettings options = GlobalSettings.LicensingOptions;
            if (!options.IsLicenseExpired && options.IsTrialVersion && DateTime.Now > options.TrialVersionEndTime)
            {
                options.IsLicenseExpired = true;
                CacheManager.GetCacheManager().SaveSettings();
                LogWriter.GetLogger().WriteWarning(string.Format("LicenseManager CheckLicense trial ended {0}", options.TrialVersionEndTime));
            }
            if (options.IsLicenseExpired && LicenseExpierd != null)
                LicenseExpierd();
            return !options.IsLicenseExpired;
        }
    }
}
