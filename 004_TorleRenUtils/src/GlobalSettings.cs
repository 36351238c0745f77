/*
 * Holds the program's default settings as plain mutable objects, one class per category, each with
 * its own PersistKeyName string. GlobalSettings exposes one shared instance of each category
 * through static fields. Constructors and field initialisers fill in the defaults, and several of
 * them are computed from DateTime.Now when the instance is built. GlobalSettings also wraps User32
 * calls that lock the workstation and read the tick count of the last user input, and derives idle
 * time from that tick count. OMenuSettings keeps per-tag visibility flags, and a tag with no entry
 * counts as visible.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using TorleRen.Utils;
using System.Runtime.InteropServices;

namespace TorleRen.Utils
{
    /// <summary>
    /// Static holder. Each field is created once, when the type is first used, and is shared by the
    /// whole process. The fields are public and writable, so a caller can replace a whole category
    /// object.
    /// </summary>
    public class GlobalSettings
    {
        static public GeneralSettings GeneralOptions = new GeneralSettings();

        static public AccountAndStoresSettings AccountAndStoresOptions = new AccountAndStoresSettings();

        static public LicenseSettings LicensingOptions = new LicenseSettings();

        /// <summary>
        /// IndexingSettings reads AnalysisSettings.DefaultAnalysisDurationInDays in its
        /// constructor, so its default last-index date depends on that static value at the moment
        /// this field is initialised.
        /// </summary>
        static public IndexingSettings IndexingOptions = new IndexingSettings();

        static public AnalysisSettings AnalysisOptions = new AnalysisSettings();

        static public InboxCleanerSettings InboxCleanerOptions = new InboxCleanerSettings();

		static public OMenuSettings OutlookMenuOptions = new OMenuSettings();

		/// <summary>
		/// Win32 call that locks the interactive session; it returns false if the lock request
		/// fails.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern bool LockWorkStation();
		
		/// <summary>
		/// Mirrors the Win32 LASTINPUTINFO layout of two 32-bit fields, so Marshal.SizeOf gives 8,
		/// which is the value cbSize must hold before the call.
		/// </summary>
		internal struct LASTINPUTINFO
		{
			public uint cbSize;
			/// <summary>
			/// Tick count of the last input event, in milliseconds since system start.
			/// </summary>
			public uint dwTime;
		}
		
		[DllImport("User32.dll")]
		static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
		
		[DllImport("Kernel32.dll")]
		private static extern uint GetLastError();
		
		/// <summary>
		/// Idle time in milliseconds: the current tick count minus the last-input tick, both as
		/// uint. Unsigned subtraction wraps, so the difference stays right across the 32-bit
		/// counter rollover; e.g. now 0x00000100 and last input 0xFFFFFF00 gives 0x200, which is
		/// 512 ms. Unlike GetLastInputTime, a failed call does not throw here: dwTime keeps 0 and
		/// the result is the tick count itself.
		/// </summary>
		static public uint GetIdleTime()
		{
			LASTINPUTINFO lastInPut = new LASTINPUTINFO();
			// GetLastInputInfo requires cbSize to be set to the struct size before the call.
			lastInPut.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(lastInPut);
			GetLastInputInfo(ref lastInPut);
			
			return ((uint)Environment.TickCount - lastInPut.dwTime);
		}
		
		/// <summary>
		/// Widens Environment.TickCount to long unchanged, so the result keeps that property's
		/// signed 32-bit range rather than the unsigned reading used in GetIdleTime.
		/// </summary>
		static public long GetTickCount()
		{
			return Environment.TickCount;
		}
		
		/// <summary>
		/// Returns the raw last-input tick, a uint, so it is never negative once widened. On
		/// failure it throws a plain Exception whose message is the Win32 error code as text.
		/// </summary>
		static public long GetLastInputTime()
		{
			LASTINPUTINFO lastInPut = new LASTINPUTINFO();
			lastInPut.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(lastInPut);
			if (!GetLastInputInfo(ref lastInPut))
			{
				throw new Exception(GetLastError().ToString());
			}
			else
			{
				return lastInPut.dwTime;
			}
		}
    }

    /// <summary>
    /// A fresh instance describes a trial that started 60 days and ended 30 days before
    /// construction, so its trial window already lies in the past, while IsLicenseExpired still
    /// starts false.
    /// </summary>
    public class LicenseSettings
    {
        /// <summary>
        /// Set only in the constructor; each settings class uses a distinct key string.
        /// </summary>
        public readonly string PersistKeyName;

        private bool _IsTrialVersion;

        public bool IsTrialVersion
        {
            get { return _IsTrialVersion; }
            set { _IsTrialVersion = value; }
        }

        private DateTime _TrialVersionStartTime;

        public DateTime TrialVersionStartTime
        {
            get { return _TrialVersionStartTime; }
            set { _TrialVersionStartTime = value; }
        }

        private DateTime _TrialVersionEndTime;

        public DateTime TrialVersionEndTime
        {
            get { return _TrialVersionEndTime; }
            set { _TrialVersionEndTime = value; }
        }

        private bool _IsFirstTimeInstall;

        public bool IsFirstTimeInstall
        {
            get { return _IsFirstTimeInstall; }
            set { _IsFirstTimeInstall = value; }
        }

        private DateTime _FirstInstallDate;
        public DateTime FirstInstallDate
        {
            get { return _FirstInstallDate; }
            set { _FirstInstallDate = value; }
        }

        private bool _IsLicenseExpired;

        public bool IsLicenseExpired
        {
            get { return _IsLicenseExpired; }
            set { _IsLicenseExpired = value; }
        }

        public LicenseSettings()
        {
            PersistKeyName = "LICENSING_SETTINGS";

            _IsTrialVersion = true;

            _TrialVersionStartTime = (DateTime.Now).AddDays(-60);
            _TrialVersionEndTime = (DateTime.Now).AddDays(-30);

            _IsFirstTimeInstall = true;
            _FirstInstallDate = DateTime.MinValue;
        }
    }

    /// <summary>
    /// Defaults: index when idle, a last-index time 45 days back under the initial static value,
    /// and MinutesFromLastIndex of 360, which is six hours.
    /// </summary>
    public class IndexingSettings
    {
        public readonly string PersistKeyName;

        private Enums.IndexPeriod _IndexPeriod;

        public Enums.IndexPeriod IndexPeriod
        {
            get { return _IndexPeriod; }
            set { _IndexPeriod = value; }
        }

        private DateTime _DailyIndexTime;

        public DateTime DailyIndexTime
        {
            get { return _DailyIndexTime; }
            set { _DailyIndexTime = value; }
        }

        private DateTime _LastIndexDateTime;

        public DateTime LastIndexDateTime
        {
            get { return _LastIndexDateTime; }
            set { _LastIndexDateTime = value; }
        }

        private DateTime _LastFullIndexDateTime;

        public DateTime LastFullIndexDateTime
        {
            get { return _LastFullIndexDateTime; }
            set { _LastFullIndexDateTime = value; }
        }

        private int _MinutesFromLastIndex;

        public int MinutesFromLastIndex
        {
            get { return _MinutesFromLastIndex; }
            set { _MinutesFromLastIndex = value; }
        }


        public IndexingSettings()
        {
            PersistKeyName = "INDEXING_SETTINGS";

            _IndexPeriod = Enums.IndexPeriod.WhenIdleAfterXMinutes;

            // The date string has 01 for both day and month, so DateTime.Parse reads it the same
            // under month-first and day-first cultures: 1 January 1753 at 01:00.
            _DailyIndexTime = DateTime.Parse("01/01/1753 01:00:00");

            // Uses the static value as read at construction time. With its initial 45, an instance
            // built now gets now minus 45 days.
            _LastIndexDateTime = (DateTime.Now).AddDays(-AnalysisSettings.DefaultAnalysisDurationInDays);

            _LastFullIndexDateTime = DateTime.Parse("01/01/1753 01:00:00");

            _MinutesFromLastIndex = 360;
        }
    }

    /// <summary>
    /// Archiving defaults for three levels, each with an enable flag (AutomaticArchivingEnabled for
    /// the first level), a mode and a period. All three levels start as OneFolder and Monthly, and
    /// every enable flag starts false.
    /// </summary>
    public class InboxCleanerSettings
    {
        public readonly string PersistKeyName;

        #region Private Members

        private bool _AutoArchvingEnabled;
        private Enums.AutoArchiveMode _archiveMode;
        private Enums.TimePeriodArchiving _timePeriodArchiving;
        private bool _isLevel2Enabled;
        private Enums.AutoArchiveMode _archiveModeLevel2;
        private Enums.TimePeriodArchiving _timePeriodArchivingLevel2;
        private bool _isLevel3Enabled;
        private Enums.AutoArchiveMode _archiveModeLevel3;
        private Enums.TimePeriodArchiving _timePeriodArchivingLevel3;
        private bool _isAdvancedMode;
        private int _daysToArchiveUnreadEmails;
        private int _daysToArchiveReadEmails;
        private bool _bArchiveUnreadEmails;
        private bool _bArchiveReadEmails;
        private InternalFolderIdentifier _RootArchiveFolderEntryID;
        private bool _bArchiveEmailWhenCreatingTask;
        private bool _bArchiveEmailWhenSchedulingTime;
        private DateTime _LastArchiveDate;

        #endregion

        #region Public Properties

        private List<RegexWrapper> _CustomRegexLst;

        /// <summary>
        /// The constructor starts it as an empty list; the setter accepts any list, null included.
        /// </summary>
        public List<RegexWrapper> CustomRegexLst
        {
            get
            {
                return this._CustomRegexLst;
            }
            set
            {
                this._CustomRegexLst = value;
            }
        }

        public DateTime LastArchiveDate
        {
            get { return _LastArchiveDate; }
            set { _LastArchiveDate = value; }
        }

        public bool IsAdvancedMode
        {
            get
            {
                return _isAdvancedMode;
            }
            set
            {
                _isAdvancedMode = value;
            }
        }
        public bool AutomaticArchivingEnabled
        {
            get
            {
                return this._AutoArchvingEnabled;
            }
            set
            {
                this._AutoArchvingEnabled = value;
            }
        }

        public Enums.AutoArchiveMode ArchiveMode
        {
            get { return _archiveMode; }
            set { _archiveMode = value; }
        }
        public Enums.TimePeriodArchiving TimePeriodArchivingInterval
        {
            get { return _timePeriodArchiving; }
            set { _timePeriodArchiving = value; }
        }
        public bool IsLevel2Enabled
        {
            get { return _isLevel2Enabled; }
            set { _isLevel2Enabled = value; }
        }
        public Enums.AutoArchiveMode ArchiveModeLevel2
        {
            get { return _archiveModeLevel2; }
            set { _archiveModeLevel2 = value; }
        }
        public Enums.TimePeriodArchiving TimePeriodArchivingIntervalLevel2
        {
            get { return _timePeriodArchivingLevel2; }
            set { _timePeriodArchivingLevel2 = value; }
        }
        public bool IsLevel3Enabled
        {
            get { return _isLevel3Enabled; }
            set { _isLevel3Enabled = value; }
        }
        public Enums.AutoArchiveMode ArchiveModeLevel3
        {
            get { return _archiveModeLevel3; }
            set { _archiveModeLevel3 = value; }
        }
        public Enums.TimePeriodArchiving TimePeriodArchivingIntervalLevel3
        {
            get { return _timePeriodArchivingLevel3; }
            set { _timePeriodArchivingLevel3 = value; }
        }

        public int DaysToArchiveReadEmails
        {
            get { return _daysToArchiveReadEmails; }
            set { _daysToArchiveReadEmails = value; }
        }
        public int DaysToArchiveUnreadEmails
        {
            get { return _daysToArchiveUnreadEmails; }
            set { _daysToArchiveUnreadEmails = value; }
        }

        public bool ArchiveReadEmails
        {
            get { return _bArchiveReadEmails; }
            set { _bArchiveReadEmails = value; }
        }
        public bool ArchiveUnreadEmails
        {
            get { return _bArchiveUnreadEmails; }
            set { _bArchiveUnreadEmails = value; }
        }

        public bool ArchiveEmailWhenCreatingTask
        {
            get { return _bArchiveEmailWhenCreatingTask; }
            set { _bArchiveEmailWhenCreatingTask = value; }
        }

        public bool ArchiveEmailWhenShedulingTime
        {
            get { return _bArchiveEmailWhenSchedulingTime; }
            set { _bArchiveEmailWhenSchedulingTime = value; }
        }

        public InternalFolderIdentifier ArchiveRootFolderEntryID
        {
            get { return _RootArchiveFolderEntryID; }
            set { _RootArchiveFolderEntryID = value; }
        }

        #endregion

        #region Constructor 

        public InboxCleanerSettings()
        {
            PersistKeyName = "INBOX_CLEANER_SETTINGS";

            _archiveMode = Enums.AutoArchiveMode.OneFolder;
            _timePeriodArchiving = Enums.TimePeriodArchiving.Monthly;

            _archiveModeLevel2 = Enums.AutoArchiveMode.OneFolder;
            _timePeriodArchivingLevel2 = Enums.TimePeriodArchiving.Monthly;

            _archiveModeLevel3 = Enums.AutoArchiveMode.OneFolder;
            _timePeriodArchivingLevel3 = Enums.TimePeriodArchiving.Monthly;

            // Day thresholds default to 30 for unread and 7 for read mail, but only
            // ArchiveReadEmails is switched on; ArchiveUnreadEmails keeps its false default.
            _daysToArchiveUnreadEmails = 30;
            _daysToArchiveReadEmails = 7;

            _bArchiveReadEmails = true;

            // Starts as an identifier holding three empty strings rather than null, so its
            // properties can be read without a null check until someone replaces it.
            _RootArchiveFolderEntryID = new InternalFolderIdentifier(string.Empty, string.Empty, string.Empty);

            _LastArchiveDate = (DateTime.Now).AddDays(-2);
            _CustomRegexLst = new List<RegexWrapper>();
        }

        #endregion
    }

    /// <summary>
    /// Defaults are set by field initialisers rather than by a constructor.
    /// </summary>
    public class AnalysisSettings
    {
        /// <summary>
        /// Public and mutable. A change affects instances created afterwards, through the
        /// initialiser below and through IndexingSettings' constructor, but not instances already
        /// built.
        /// </summary>
        public static int DefaultAnalysisDurationInDays = 45;

        private int _AnalyzeDurationInDays = DefaultAnalysisDurationInDays;

        public int AnalyzeDurationInDays
        {
            get { return _AnalyzeDurationInDays; }
            set { _AnalyzeDurationInDays = value; }
        }

        /// <summary>
        /// Has no initialiser, so it starts at the enum's zero value.
        /// </summary>
        private Enums.AnalysisDimension _AnalysisDimension;

        public Enums.AnalysisDimension AnalysisDimension
        {
            get { return _AnalysisDimension; }
            set { _AnalysisDimension = value; }
        }

        public readonly string PersistKeyName = "ANALYSIS_SETTINGS";

        public int ManyEmailParticipants
        {
            get { return _ManyEmailParticipants; }
            set { _ManyEmailParticipants = value; }
        }
        private int _ManyEmailParticipants = 3;

        public int LargeMeetingParticipant
        {
            get { return _LargeMeetingParticipant; }
            set { _LargeMeetingParticipant = value; }
        }
        private int _LargeMeetingParticipant = 5;

        public int FutureAnalysisPeriod
        {
            get { return _FutureAnalysisPeriod; }
            set { _FutureAnalysisPeriod = value; }
        }
        private int _FutureAnalysisPeriod = 3;

        public bool IncludePrivateMeetings
        {
            get { return _IncludePrivateMeetings; }
            set { _IncludePrivateMeetings = value; }
        }
        private bool _IncludePrivateMeetings = true;

        public bool IncludeOutOfOfficeMeetings
        {
            get { return _IncludeOutOfOfficeMeetings; }
            set { _IncludeOutOfOfficeMeetings = value; }
        }
        private bool _IncludeOutOfOfficeMeetings = true;
    }

    /// <summary>
    /// Both lists start empty and can be replaced through their setters.
    /// </summary>
    public class AccountAndStoresSettings
    {
        public List<string> DefaultAccounts
        {
            get { return _DefaultAccounts; }
            set { _DefaultAccounts = value; }
        }
        public List<string> DefaultStores
        {
            get { return _DefaultStores; }
            set { _DefaultStores = value; }
        }

        public readonly string PersistKeyName = "ACCOUNT_AND_STORE_SETTINGS";

        public string RegisteredAccountName = string.Empty;
        public string RegisteredAccountAddress = string.Empty;

        private List<string> _DefaultAccounts = new List<string>();
        private List<string> _DefaultStores = new List<string>();

        #region Constructor

        public AccountAndStoresSettings()
        {
        }

        #endregion

        public bool IsAccountExists(string accountAddress)
        {
            return (DefaultAccounts.Contains(accountAddress));
        }
    }

    /// <summary>
    /// Defaults: a 30-day trial period value, Outlook mode and first-run flags on, last shutdown
    /// one day before construction, upgrade notifications on, tray notifications off, and both
    /// deferred-item flags on.
    /// </summary>
    public class GeneralSettings
    {
        public readonly string PersistKeyName;

        private int _DefaultTrialPeriod;

        public int DefaultTrialPeriod
        {
            get { return _DefaultTrialPeriod; }
            set { _DefaultTrialPeriod = value; }
        }

        private DateTime _LastShutdownDate;

        public DateTime LastShutdownDate
        {
            get { return _LastShutdownDate; }
            set { _LastShutdownDate = value; }
        }

        private bool _IsOutlookMode;

        public bool IsOutlookMode
        {
            get { return _IsOutlookMode; }
            set { _IsOutlookMode = value; }
        }

        private bool _IsFirstTimeRun;

        public bool IsFirstTimeRun
        {
            get { return _IsFirstTimeRun; }
            set { _IsFirstTimeRun = value; }
        }

        private bool _ShowTrayNotifications;

        public bool ShowTrayNotifications
        {
            get { return _ShowTrayNotifications; }
            set { _ShowTrayNotifications = value; }
        }

        private bool _ShowUpgradeNotifications;

        public bool ShowUpgradeNotifications
        {
            get { return _ShowUpgradeNotifications; }
            set { _ShowUpgradeNotifications = value; }
        }

        private DateTime _FiscalYearStartDate;

        public DateTime FiscalYearStartDate
        {
            get { return _FiscalYearStartDate; }
            set { _FiscalYearStartDate = value; }
        }

        private DateTime _FiscalYearEndDate;

        public DateTime FiscalYearEndDate
        {
            get { return _FiscalYearEndDate; }
            set { _FiscalYearEndDate = value; }
        }

        private bool _FiscalYearUsesEndYearNumbering;

        public bool FiscalYearUsesEndYearNumbering
        {
            get { return _FiscalYearUsesEndYearNumbering; }
            set { _FiscalYearUsesEndYearNumbering = value; }
        }

        private bool _AutoMoveDeferredItemsToInbox;

        public bool AutoMoveDeferredItemsToInbox
        {
            get { return _AutoMoveDeferredItemsToInbox; }
            set { _AutoMoveDeferredItemsToInbox = value; }
        }

        private bool _ShowOnlyPastdueDeferredItems;

        public bool ShowOnlyPastdueDeferredItems
        {
            get { return _ShowOnlyPastdueDeferredItems; }
            set { _ShowOnlyPastdueDeferredItems = value; }
        }

        public GeneralSettings()
        {
            PersistKeyName = "GENERAL_SETTINGS";

            _DefaultTrialPeriod = 30;

            _IsOutlookMode = true;

            _IsFirstTimeRun = true;

            _LastShutdownDate = (DateTime.Now).AddDays(-1);

            _ShowUpgradeNotifications = true;

            // default fiscal year identical to calendar year
            _FiscalYearStartDate = new DateTime(DateTime.Now.Year, 1, 1);
            // The fiscal year is fixed to the year that is current at construction and does not
            // move on when the calendar year changes; built in year Y, it spans 1 January to 31
            // December of Y.
            _FiscalYearEndDate = new DateTime(DateTime.Now.Year, 12, 31);
            _FiscalYearUsesEndYearNumbering = true;

            _AutoMoveDeferredItemsToInbox = true;
            _ShowOnlyPastdueDeferredItems = true;
        }
    }

	/// <summary>
	/// Keeps per-tag menu visibility flags as a list of InternalOMenuIdentifier entries.
	/// </summary>
	public class OMenuSettings
	{
		public readonly string PersistKeyName = "OMENU_SETTINGS";

		private List<InternalOMenuIdentifier> _MenuItems = new List<InternalOMenuIdentifier>();

		public List<InternalOMenuIdentifier> MenuItems
		{
			get { return _MenuItems; }
			set { _MenuItems = value; }
		}

		/// <summary>
		/// Scans the list in order, comparing Tag with string Equals (ordinal, case-sensitive); the
		/// first entry whose tag matches decides the result. A tag with no entry counts as visible.
		/// An entry whose Tag is null makes the call throw when the scan reaches it.
		/// </summary>
		public bool GetTagVisible(string tag)
		{
			foreach (InternalOMenuIdentifier temp in _MenuItems)
			{
				if (temp.Tag.Equals(tag))
					return temp.IsVisible;
			}
			return true;
		}

		/// <summary>
		/// Appends without checking for an existing tag. After AddMenuItem("x", false) and then
		/// AddMenuItem("x", true), GetTagVisible("x") still returns false because the first entry
		/// wins.
		/// </summary>
		public void AddMenuItem(string menuItemTag, bool menuItemVisible)
		{
			InternalOMenuIdentifier omenu = new InternalOMenuIdentifier(menuItemTag, menuItemVisible);
			MenuItems.Add(omenu);
		}

	}
}
