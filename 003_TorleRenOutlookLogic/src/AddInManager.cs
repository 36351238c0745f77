/*
 * Builds and holds the add-in's managers and indexes the analysed folders into the cache. The
 * constructor keeps the Outlook Application and publishes itself as Instance; Initialize then
 * opens the cache and licence, reads accounts and stores, creates and initializes the managers,
 * applies rules and starts the indexing timer. Each minute the timer callback checks the indexing
 * options and may start a delta index. Full and delta indexes both go through Reindex, which
 * MainAppSyncObj and IsReIndexing limit to one at a time, and which writes folders, results and
 * settings to the cache. Shutdown waits for the timer's callbacks, then saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Data;
using TorleRen.Utils;
using Exception = System.Exception;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Reindex calls this once per folder with number 1 and total set to the folder count, so a
    /// receiver counts calls to track progress.
    /// </summary>
    public delegate void GuiDel(int number, int total);
    public delegate void StatusDel(string status);
    /// <summary>
    /// Reindex passes false with PLEASE_WAIT_WHILE_INDEX_COMPLETES when an index is already
    /// running, and false with REINDEX_FAILED on an exception. It passes true with
    /// REINDEX_SUCCEEDED when the index ends.
    /// </summary>
    public delegate void EndIndexDel(bool success, Enums.ResourcesStrings resStr);

    /// <summary>
    /// The add-in's core: creates the managers, holds the accounts and stores of the running
    /// Outlook, and indexes the analysed folders into the cache, on request or by its timer.
    /// </summary>
    public class AddInManager
    {
        public delegate void InitDoneHandler();
        /// <summary>
        /// Raised once every manager is created and initialized.
        /// </summary>
        public event InitDoneHandler InitDone;

        /// <summary>
        /// Compared with GlobalSettings.GetIdleTime(), so the idle time is read in the same unit:
        /// 300,000 here.
        /// </summary>
        private const int MIN_IDLE_TIME = 5 * 60 * 1000; // 5 minutes
        /// <summary>
        /// The callback checks once a minute, so a daily index set for a given time starts within
        /// about a minute after it.
        /// </summary>
        private const int INDEXING_TIMER_PERIOD = 60 * 1000;
        /// <summary>
        /// Every index reads up to now plus 30 days, so future appointments are included; mail
        /// queries use the same upper bound.
        /// </summary>
        private const int CALENDAR_DAYS_AHEAD = 30;

        public static AddInManager Instance { get; private set; }
        /// <summary>
        /// Guards only the check-and-set of IsReIndexing in Reindex, so two index requests cannot
        /// both start.
        /// </summary>
        public static object MainAppSyncObj = new object();
        public static bool IsExchangeMode;
        public static bool IsConnectedToExchange;

        private Application _Application;
        private Timer _IndexingTimer;
        /// <summary>
        /// Filled only by LoadAccountsAndStores, which appends without clearing.
        /// </summary>
        private List<InternalAccountInfo> _Accounts = new List<InternalAccountInfo>();
        /// <summary>
        /// Created on the first shown notification and disposed at shutdown.
        /// </summary>
        private System.Windows.Forms.NotifyIcon _TrayIcon;

        public CacheManager CacheManagerProp { get; private set; }
        public MailManager MailManagerProp { get; private set; }
        public CalendarManager CalendarManagerProp { get; private set; }
        public FoldersManager FoldersManagerProp { get; private set; }
        public RulesManager RulesManagerProp { get; private set; }
        public InboxCleaner InboxCleanerProp { get; private set; }
        /// <summary>
        /// The quick configuration window (001) the configuration wizard creates when it finishes.
        /// </summary>
        public System.Windows.Forms.Form QuickConfigWindow { get; set; }
        public LicenseManager LicenseManager { get; private set; }
        /// <summary>
        /// Keyed by StoreID.
        /// </summary>
        public Dictionary<string, InternalStoreInfo> CurrentStores { get; private set; }
        public bool IsInitalized { get; private set; }
        public bool IsReIndexing { get; private set; }
        /// <summary>
        /// The assembly version, handed to LicenseManager to build its default licence.
        /// </summary>
        public string ProductVersion { get { return typeof(AddInManager).Assembly.GetName().Version.ToString(); } }

        public AddInManager(Application application)
        {
            _Application = application;
            Instance = this;
        }

        /// <summary>
        /// In Exchange mode, Outlook must be connected to Exchange.
        /// </summary>
        public static bool CheckOutlookConnectiviy
        {
            // A non-Exchange profile is always true. In Exchange mode the value is whatever
            // LoadAccountsAndStores found for the connection mode.
            get { return !IsExchangeMode || IsConnectedToExchange; }
        }

        public static bool ConnectionExists()
        {
            // Only tells whether some network interface is up, not whether a server can be
            // reached.
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        public void Initialize()
        {
            LogWriter.GetLogger().WriteInfo("Begin AddInManager Initialize");
            OutlookUtils.OutlookApplication = _Application;
            CacheManagerProp = CacheManager.GetCacheManager();
            LicenseManager = new LicenseManager(ProductVersion);
            LicenseManager.Initialize();
            // Accounts and CurrentStores are filled before the managers that receive this instance
            // are created.
            LoadAccountsAndStores();

            // The shared recipient cache is read once here; Reindex writes it back through
            // PersistCachedRecipients.
            BaseManager.CachedRecipients = CacheManagerProp.GetCachedRecipients();
            MailManagerProp = new MailManager(_Application);
            CalendarManagerProp = new CalendarManager(_Application);
            FoldersManagerProp = new FoldersManager(_Application, this);
            InboxCleanerProp = new InboxCleaner(_Application, this);
            RulesManagerProp = RulesManager.Instance();
            RulesManagerProp.Initialize(_Application, this);
            MailManagerProp.Initialize();
            CalendarManagerProp.Initialize();
            FoldersManagerProp.Initialize();
            InboxCleanerProp.Initialize();
            // The folder lists must be refreshed before the rules are applied to them.
            FoldersManagerProp.Refresh(true, true);
            // Mail that came while Outlook was closed is categorised by the installed rules.
            FoldersManagerProp.ApplyRulesOnFolders(false);

            IsInitalized = true;
            // The timer's due time is 0, so the first check runs at once on a thread-pool thread.
            // IsInitalized is already true by then.
            ReInitializeIdexingTimer();
            if (InitDone != null)
                InitDone();
            LogWriter.GetLogger().WriteInfo("End AddInManager Initialize");
        }

        /// <summary>
        /// Stops the background work and keeps the settings.
        /// </summary>
        public void Shutdown()
        {
            LogWriter.GetLogger().WriteInfo("Begin AddInManager Shutdown");
            if (_IndexingTimer != null)
            {
                // Waits for an index the timer started to end.
                using (ManualResetEvent timerDone = new ManualResetEvent(false))
                {
                    // Timer.Dispose(WaitHandle) signals the handle once callbacks already queued
                    // have finished. WaitOne blocks until then, so the settings below are saved
                    // after any timer-started index has saved its own.
                    _IndexingTimer.Dispose(timerDone);
                    timerDone.WaitOne();
                }
            }
            // Stored with every other setting by the SaveSettings call that follows.
            GlobalSettings.GeneralOptions.LastShutdownDate = DateTime.Now;
            CacheManagerProp.SaveSettings();
            if (_TrayIcon != null)
                _TrayIcon.Dispose();
            LogWriter.GetLogger().WriteInfo("End AddInManager Shutdown");
        }

        #region Accounts and stores

        private void LoadAccountsAndStores()
        {
            NameSpace session = _Application.Session;
            foreach (Account account in session.Accounts)
            {
                _Accounts.Add(new InternalAccountInfo(account.UserName, account.SmtpAddress, account.AccountType, account.DisplayName, null));
                if (account.AccountType == OlAccountType.olExchange)
                    IsExchangeMode = true;
            }
            // In Outlook's enum, the offline and disconnected modes rank below
            // olCachedConnectedHeaders, so only the cached-connected modes and online mode count
            // as connected.
            IsConnectedToExchange = IsExchangeMode && session.ExchangeConnectionMode >= OlExchangeConnectionMode.olCachedConnectedHeaders;

            // Until the user picks what to analyse, the default store and account are analysed.
            if (GlobalSettings.AccountAndStoresOptions.DefaultStores.Count == 0)
                GlobalSettings.AccountAndStoresOptions.DefaultStores.Add(session.DefaultStore.StoreID);
            // With no accounts at all, DefaultAccounts stays empty.
            if (GlobalSettings.AccountAndStoresOptions.DefaultAccounts.Count == 0 && _Accounts.Count > 0)
                GlobalSettings.AccountAndStoresOptions.DefaultAccounts.Add(_Accounts[0].AccountAddress);

            CurrentStores = new Dictionary<string, InternalStoreInfo>();
            foreach (Store store in session.Stores)
            {
                InternalStoreInfo storeInfo = new InternalStoreInfo(store.StoreID, store.DisplayName, store.FilePath, store.ExchangeStoreType);
                storeInfo.IsOutookDefaultStore = store.StoreID == session.DefaultStore.StoreID;
                storeInfo.IsSelected = GlobalSettings.AccountAndStoresOptions.DefaultStores.Contains(store.StoreID);
                // Assigning through the indexer means a repeated StoreID replaces the earlier
                // entry instead of throwing.
                CurrentStores[store.StoreID] = storeInfo;
            }
            // An account is selected when its SMTP address is among the saved default accounts.
            foreach (InternalAccountInfo account in _Accounts)
                account.IsSelectedAccount = GlobalSettings.AccountAndStoresOptions.IsAccountExists(account.AccountAddress);
        }

        /// <summary>
        /// The first Exchange account, or the first account when there is none.
        /// </summary>
        public InternalAccountInfo GetDefaultExchangeAccount()
        {
            // Returns null when there are no accounts.
            return _Accounts.FirstOrDefault(a => a.AccountType == OlAccountType.olExchange) ?? _Accounts.FirstOrDefault();
        }

        /// <summary>
        /// The account that delivers to the given store, or the default account.
        /// </summary>
        public InternalAccountInfo GetStoreDefaultAccount(string storeId)
        {
            // The live session accounts are walked because DeliveryStore comes from Outlook. The
            // match is then looked up in _Accounts by SMTP address. If that address is not in
            // _Accounts, First throws InvalidOperationException.
            foreach (Account account in _Application.Session.Accounts)
            {
                if (account.DeliveryStore != null && account.DeliveryStore.StoreID == storeId)
                    return _Accounts.First(a => a.AccountAddress == account.SmtpAddress);
            }
            return GetDefaultExchangeAccount();
        }

        /// <summary>
        /// The default folder of that type in the store the account delivers to, or in the
        /// default store when no account is given.
        /// </summary>
        public object GetAccountDefualtFolder(OlDefaultFolders folderType, InternalAccountInfo account = null)
        {
            if (account != null)
            {
                foreach (Account outlookAccount in _Application.Session.Accounts)
                {
                    // Matched by exact, case-sensitive SMTP address. An account with no match, or
                    // with no delivery store, falls back to the session's default folder.
                    if (outlookAccount.SmtpAddress == account.AccountAddress && outlookAccount.DeliveryStore != null)
                        return outlookAccount.DeliveryStore.GetDefaultFolder(folderType);
                }
            }
            return _Application.Session.GetDefaultFolder(folderType);
        }

        /// <summary>
        /// True when one of the user's accounts, by name or address, is in the ';'-separated list;
        /// foundAddress is then that account's address.
        /// </summary>
        public bool CheckIfAccountExistsInMailingList(string list, out string foundAddress)
        {
            foundAddress = string.Empty;
            if (string.IsNullOrEmpty(list))
                return false;
            foreach (string entry in list.Split(';').Select(e => e.Trim()))
            {
                InternalAccountInfo account = _Accounts.FirstOrDefault(a =>
                    string.Equals(a.AccountName, entry, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(a.AccountAddress, entry, StringComparison.OrdinalIgnoreCase) ||
                    a.AddressAliases.Contains(entry, StringComparer.OrdinalIgnoreCase));
                if (account != null)
                {
                    foundAddress = account.AccountAddress;
                    return true;
                }
            }
            return false;
        }

        public InternalRecipient GetRecipientByEntryId(string entryId)
        {
            // The second argument is passed as an empty string.
            return CacheManagerProp.GetRecipient(entryId, string.Empty);
        }

        #endregion

        public void SendTrayNotification(Enums.ResourcesStrings message, bool isInformation)
        {
            // When notifications are off, this returns before the text is even loaded.
            if (!GlobalSettings.GeneralOptions.ShowTrayNotifications)
                return;
            string text = ResourceManager.GetString(message);
            LogWriter.GetLogger().WriteInfo("AddInManager SendTrayNotification " + text);
            try
            {
                if (_TrayIcon == null)
                {
                    _TrayIcon = new System.Windows.Forms.NotifyIcon();
                    _TrayIcon.Icon = System.Drawing.SystemIcons.Information;
                    _TrayIcon.Visible = true;
                }
                // 5000 is the balloon's display time in milliseconds. isInformation picks the Info
                // icon, otherwise the Warning icon.
                _TrayIcon.ShowBalloonTip(5000, "TorleRen", text, isInformation ? System.Windows.Forms.ToolTipIcon.Info : System.Windows.Forms.ToolTipIcon.Warning);
            }
            catch (Exception ex)
            {
                // A failure is only logged, so a notification never breaks the caller.
                LogWriter.GetLogger().WriteError("AddInManager SendTrayNotification Failed", ex);
            }
        }

        #region Indexing

        /// <summary>
        /// Restarts the indexing timer after the indexing options change.
        /// </summary>
        public void ReInitializeIdexingTimer()
        {
            // The old timer is disposed without waiting, so a check already running may still
            // finish. Reindex's IsReIndexing test keeps it from overlapping a new one.
            if (_IndexingTimer != null)
                _IndexingTimer.Dispose();
            _IndexingTimer = new Timer(IndexingTimerCallback, null, 0, INDEXING_TIMER_PERIOD);
        }

        /// <summary>
        /// Runs a delta index when the options ask for one: when idle, once the set minutes have
        /// passed since the last index, or daily at the set time.
        /// </summary>
        private void IndexingTimerCallback(object state)
        {
            try
            {
                IndexingSettings options = GlobalSettings.IndexingOptions;
                bool isDue = false;
                switch (options.IndexPeriod)
                {
                    case Enums.IndexPeriod.WhenIdleAfterXMinutes:
                        // With MinutesFromLastIndex 60 and a last index at 09:00, at 10:05 this is
                        // due if the user has been idle for 6 minutes. It is not due after only 4
                        // minutes idle.
                        isDue = (DateTime.Now - options.LastIndexDateTime).TotalMinutes >= options.MinutesFromLastIndex && GlobalSettings.GetIdleTime() >= MIN_IDLE_TIME;
                        break;
                    case Enums.IndexPeriod.AtSpecifiedTime:
                        // With DailyIndexTime 22:30, at 22:31 and a last index yesterday, this is
                        // due. Once the index sets LastIndexDateTime past 22:30 today, it is not
                        // due again until tomorrow. Any other IndexPeriod leaves isDue false.
                        DateTime todaysTime = DateTime.Today + options.DailyIndexTime.TimeOfDay;
                        isDue = DateTime.Now >= todaysTime && options.LastIndexDateTime < todaysTime;
                        break;
                }
                // This read is not locked. Reindex checks IsReIndexing again under MainAppSyncObj.
                if (isDue && !IsReIndexing)
                    DeltaReindex(null, null, null, null, true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the timer keeps running and later checks
                // still happen.
                LogWriter.GetLogger().WriteError("AddInManager IndexingTimerCallback Failed", ex);
            }
        }

        public void FullReindex(GuiDel progress, StatusDel status, EndIndexDel endIndexing, StatusDel folderIndexed)
        {
            // With AnalyzeDurationInDays at 90, this indexes from now minus 90 days to now plus 30
            // days.
            FullReindex(progress, status, endIndexing, folderIndexed, false, DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays), DateTime.Now.AddDays(CALENDAR_DAYS_AHEAD));
        }

        /// <summary>
        /// Clears the cache and indexes every analysed folder between the given dates.
        /// </summary>
        public void FullReindex(GuiDel progress, StatusDel status, EndIndexDel endIndexing, StatusDel folderIndexed, bool isBackground, DateTime minDate, DateTime maxDate)
        {
            Reindex(true, progress, status, endIndexing, folderIndexed, isBackground, minDate, maxDate);
        }

        /// <summary>
        /// Indexes what each analysed folder received since it was last indexed.
        /// </summary>
        public void DeltaReindex(GuiDel progress, StatusDel status, EndIndexDel endIndexing, StatusDel folderIndexed, bool isBackground = false)
        {
            // Mail folders start from their own LastFolderIndexDate. Calendar folders are still
            // read from this minDate.
            Reindex(false, progress, status, endIndexing, folderIndexed, isBackground, DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays), DateTime.Now.AddDays(CALENDAR_DAYS_AHEAD));
        }

        private void Reindex(bool isFull, GuiDel progress, StatusDel status, EndIndexDel endIndexing, StatusDel folderIndexed, bool isBackground, DateTime minDate, DateTime maxDate)
        {
            LogWriter.GetLogger().WriteInfo(string.Format("Begin AddInManager Reindex full={0}", isFull));
            lock (MainAppSyncObj)
            {
                if (IsReIndexing)
                {
                    if (endIndexing != null)
                        endIndexing(false, Enums.ResourcesStrings.PLEASE_WAIT_WHILE_INDEX_COMPLETES);
                    // This return happens before the try, so the finally does not clear the flag
                    // that the running index owns.
                    return;
                }
                IsReIndexing = true;
            }
            try
            {
                // Taken before any folder is read and stored as each folder's date. Items that
                // arrive during the index fall after it and are picked up by the next delta.
                DateTime indexTime = DateTime.Now;
                if (status != null)
                    status(ResourceManager.GetString(Enums.ResourcesStrings.INDEXING));
                // A full index empties the cache. A delta index only runs the mail retention step
                // on it.
                if (isFull)
                    CacheManagerProp.Reset();
                else
                    CacheManagerProp.MailRetentionOperation();
                FoldersManagerProp.Refresh(true, false);

                List<InternalFolder> folders = FoldersManagerProp.InternalMailFolders.Values
                    .Concat(FoldersManagerProp.PrivateCalendarFolders.Values)
                    .Concat(FoldersManagerProp.SharedCalendarFolders.Values).ToList();
                // Starts at maxDate and drops to the earliest start date of any folder. For a
                // delta with folders last indexed at 08:00 and 09:00, it ends at 08:00 and bounds
                // the response-time calculation.
                DateTime earliest = maxDate;
                TorleRenDS.CalendarIndexDataTable ignoredMeetings = null;
                foreach (InternalFolder folder in folders)
                {
                    if (folderIndexed != null)
                        folderIndexed(folder.Name);
                    DateTime from = isFull ? minDate : folder.LastFolderIndexDate;
                    if (from < earliest)
                        earliest = from;
                    bool interrupted = false;
                    if (folder.FolderItemType == OlItemType.olAppointmentItem)
                    {
                        // The calendars are read again over the analysed days and replace those
                        // indexed before (free slots are new items on each pass). A pass the user
                        // interrupts (null) replaces nothing and keeps the folder's date.
                        List<InternalAppointmentItem> appointments = CalendarManagerProp.RetrieveSpecificFolderAppointmentItems(folder.EntryID, folder.StoreId, minDate, maxDate, folder.IsSharedFolder, null, isBackground);
                        interrupted = appointments == null;
                        // The ignored appointments are saved and the calendar data cleared once,
                        // on the first calendar pass that returns items. If every calendar pass is
                        // interrupted, the old calendar data stays.
                        if (!interrupted && ignoredMeetings == null)
                        {
                            // An empty table stands in when there are none, so the loop below has
                            // nothing to restore.
                            ignoredMeetings = CacheManagerProp.GetIgnoredAppointments() ?? new TorleRenDS.CalendarIndexDataTable();
                            CacheManagerProp.ClearCalendarDataStores();
                        }
                        if (!interrupted)
                            CacheManagerProp.PersistAppointmentItemsInFolder(appointments);
                    }
                    else
                    {
                        List<InternalEMailItem> mails = MailManagerProp.RetrieveSpecificFolderMailItems(folder.EntryID, folder.StoreId, from, maxDate, null, isBackground);
                        if (mails != null)
                            CacheManagerProp.PersistMailsItemsInFolder(mails);
                    }
                    if (!interrupted)
                        folder.LastFolderIndexDate = indexTime;
                    // Every folder is written back, including an interrupted one with its old
                    // date, before its progress is reported.
                    CacheManagerProp.PersistFolder(folder);
                    if (progress != null)
                        progress(1, folders.Count);
                }
                // Meetings the user ignored stay ignored.
                if (ignoredMeetings != null)
                    foreach (TorleRenDS.CalendarIndexRow meeting in ignoredMeetings)
                        CacheManagerProp.UpdateAppointmentIgnoreState(meeting.EntryID, true);

                // The recipients gathered during reading are saved before the aggregate results,
                // response times and importance are computed from the stored data.
                CacheManagerProp.PersistCachedRecipients(BaseManager.CachedRecipients);
                CacheManagerProp.AggregateResults();
                CacheManagerProp.CalculateResponseTime(earliest, indexTime);
                CacheManagerProp.CalculateMailImportance();

                // The timer callback compares against this date to decide whether the next index
                // is due.
                GlobalSettings.IndexingOptions.LastIndexDateTime = indexTime;
                if (isFull)
                    GlobalSettings.IndexingOptions.LastFullIndexDateTime = indexTime;
                CacheManagerProp.SaveSettings();
                if (status != null)
                    status(ResourceManager.GetString(Enums.ResourcesStrings.INDEXING_COMPLETED));
                if (endIndexing != null)
                    endIndexing(true, Enums.ResourcesStrings.REINDEX_SUCCEEDED);
            }
            catch (Exception ex)
            {
                // The failure is logged and reported; the finally block still clears IsReIndexing.
                LogWriter.GetLogger().WriteError("AddInManager Reindex Failed", ex);
                if (endIndexing != null)
                    endIndexing(false, Enums.ResourcesStrings.REINDEX_FAILED);
            }
            finally
            {
                // Cleared on every path out of the try, so a failed index never blocks the next
                // one.
                IsReIndexing = false;
                LogWriter.GetLogger().WriteInfo("End AddInManager Reindex");
            }
        }

        #endregion
    }
}
