/*
 * Keeps in-memory maps of Outlook mail and calendar folders, keyed by EntryID, and manages the
 * dated "deferred" folders kept under an inbox. Refresh clears everything, loads the cached folder
 * table from the cache manager, and then walks the stores and the calendar navigation groups. Each
 * folder it finds gets its last index date from that table, or a default window when no row
 * exists. FindOrCreateDefferedFolder creates dated deferred folders and persists them. A
 * BackgroundWorker, started only after the parent's InitDone fires (Initialize must run first),
 * loops on its own thread: it deletes empty deferred folders and, when enabled, moves the items of
 * due folders back to the inbox. _InternalMailFolders is shared between caller threads and that
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;

namespace TorleRen.Outlook.Logic
{
    using Microsoft.Office.Interop.Outlook;
    using TorleRen.Common;
    using TorleRen.Data;
    using TorleRen.Utils;
    using static TorleRen.Utils.Enums;

    using System.Threading;
    using System.Runtime.InteropServices;
    using Exception = System.Exception;
    /// <summary>
    /// Works through the owning AddInManager for persistence (CacheManagerProp), raw mail data
    /// (MailManagerProp) and rule application (RulesManagerProp), and through the Outlook
    /// Application for every session and folder lookup.
    /// </summary>
    public class FoldersManager
    {
        /// <summary>
        /// Folder rows loaded from the cache by PopulateFoldersFromCache; GetLastIndexDate searches
        /// it by EntryID. It stays null until the first Refresh, so lookups made before then fall
        /// back to the default analysis window.
        /// </summary>
        TorleRen.Data.TorleRenDS.FoldersDataTable _TblFolders;
        /// <summary>
        /// Runs DefferedFolderManagerTimerCallback, a loop that sleeps between passes rather than a
        /// timer; created in Initialize and started from the InitDone handler.
        /// </summary>
        private BackgroundWorker _DefferedFolderManagerTimer;
        /// <summary>
        /// Records the EntryID of the sync-issues default folder so that EnumerateInternalFolders
        /// can skip that folder and everything below it.
        /// </summary>
        public FoldersManager(Application application, AddInManager parentAddInManager)
        {
            _Application = application;
            _ParentAddInManager = parentAddInManager;
            try
            {
                // The "as" cast yields null when the returned object is not a Folder; in that
                // case, or if the call throws, _ExchSyncFolderId keeps its initial value.
                Folder exchangeSyncFolder = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSyncIssues) as Folder;
                if (exchangeSyncFolder != null)
                {
                    _ExchSyncFolderId = exchangeSyncFolder.EntryID;
                    // Only the EntryID string is kept, so the folder object is handed to
                    // ComUtils.FinalReleaseComObject right away.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(exchangeSyncFolder);
                }
            }
            catch { }

        }
        /// <summary>
        /// Adds the three dictionary counts, for example 12 mail + 2 private + 1 shared = 15. It
        /// reads the fields directly, so unlike the PrivateCalendarFolders getter it never triggers
        /// a calendar enumeration.
        /// </summary>
        public int TotalNumberOfFolders { get { return _InternalMailFolders.Count + _PrivateCalendarFolders.Count + _SharedCalendarFolders.Count; } }
        /// <summary>
        /// Hands out the live dictionary, so callers see later Refresh clears and the worker's
        /// removals of deleted deferred folders.
        /// </summary>
        public Dictionary<String, InternalFolder> InternalMailFolders
        {
            get
            {
                return _InternalMailFolders;
            }
        }
        /// <summary>
        /// Filled only when Refresh runs with enumerateSharedFolders true; otherwise it stays
        /// empty.
        /// </summary>
        public Dictionary<String, InternalFolder> SharedCalendarFolders
        {
            get
            {
                return _SharedCalendarFolders;
            }
        }
        /// <summary>
        /// Lazy getter: an empty map triggers a private-only calendar enumeration. A user with no
        /// qualifying calendars therefore re-enumerates on every read, and because
        /// EnumerateCalendarFolders rethrows, this getter can throw.
        /// </summary>
        public Dictionary<String, InternalFolder> PrivateCalendarFolders
        {
            get
            {
                if (_PrivateCalendarFolders.Count == 0)
                {
                    // Passing false skips the People group, so shared calendars are not loaded by
                    // this path.
                    EnumerateCalendarFolders(false);

                }
                return _PrivateCalendarFolders;
            }
        }
        /// <summary>
        /// Wires up the worker and subscribes to InitDone. If InitDone is raised before this runs,
        /// the handler is not attached and the deferred-folder loop never starts.
        /// </summary>
        public void Initialize()
        {
            _DefferedFolderManagerTimer = new BackgroundWorker();
            // Cancellation is checked only at the top of each pass, so a cancel request takes
            // effect after the current sleep ends.
            _DefferedFolderManagerTimer.WorkerSupportsCancellation = true;
            _DefferedFolderManagerTimer.DoWork += new DoWorkEventHandler(DefferedFolderManagerTimerCallback);
            _ParentAddInManager.InitDone += new AddInManager.InitDoneHandler(_ParentAddInManager_InitDone);
        }
        void _ParentAddInManager_InitDone()
        {
            // Starts the worker once the add-in has finished initialising, so the loop never runs
            // against a half-initialised AddInManager.
            _DefferedFolderManagerTimer.RunWorkerAsync(this);
        }
        #region Refresh folders 
        /// <summary>
        /// Replaces the table reference with whatever the cache manager returns; these rows supply
        /// LastIndexDate and IsDeffered per EntryID.
        /// </summary>
        private void PopulateFoldersFromCache()
        {
            _TblFolders = _ParentAddInManager.CacheManagerProp.GetCachedFolders();
        }
        /// <summary>
        /// The order matters: the cache table must be loaded before the enumerations, because each
        /// InternalFolder takes its date from GetLastIndexDate. On any failure the maps are cleared
        /// again and false is returned, so callers never keep a half-filled set.
        /// </summary>
        public bool Refresh(bool enumerateSharedFolders, bool fromInitProc)
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager Refresh");
                // This clears the previous table object, which the next line then replaces with
                // the one from the cache.
                ClearInteralStructures();
                PopulateFoldersFromCache();
                EnumerateMailFolders();
                EnumerateCalendarFolders(enumerateSharedFolders);
                LogWriter.GetLogger().WriteInfo("End FoldersManager Refresh");
                return true;
            }
            catch (Exception e)
            {
                LogWriter.GetLogger().WriteError("Failed Refresh FoldersManager", e);
                ClearInteralStructures();
                return false;
            }
        }
        /// <summary>
        /// Resets the static InternalFolder.TotalItemsInFolderCount, which is shared by every
        /// InternalFolder instance, and empties all three maps plus the table. Errors are only
        /// logged, so Refresh continues even if clearing fails.
        /// </summary>
        private void ClearInteralStructures()
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager ClearInteralStructures");
                InternalFolder.TotalItemsInFolderCount = 0;
                _InternalMailFolders.Clear();
                _SharedCalendarFolders.Clear();
                _PrivateCalendarFolders.Clear();
                // If clearing the table throws, an empty table takes its place. Its Count is 0, so
                // GetLastIndexDate skips the lookup and returns the default window.
                try
                {
                    if (_TblFolders != null)
                    {
                        _TblFolders.Clear();
                    }

                }
                catch
                {
                    _TblFolders = new TorleRenDS.FoldersDataTable();
                }
                LogWriter.GetLogger().WriteInfo("End FoldersManager ClearInteralStructures");
            }
            catch (Exception e)
            {
                LogWriter.GetLogger().WriteError("Failed ClearInteralStructures FoldersManager", e);
            }
        }
        /// <summary>
        /// Walks the navigation groups of the calendar module. Folders in the People group become
        /// shared calendars, but only when enumerateSharedFolders is true. Folders in the My
        /// Folders group become private calendars when they hold appointments and belong to a store
        /// in DefaultStores. Exceptions outside the per-folder handler are logged and rethrown so
        /// that Refresh reports failure. The pane and module are released in finally.
        /// </summary>
        private void EnumerateCalendarFolders(bool enumerateSharedFolders)
        {
            NavigationPane navigationPane = null;
            CalendarModule cal = null;
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager EnumerateCalendarFolders");
                navigationPane = _Application.ActiveExplorer().NavigationPane;
                cal = (CalendarModule)navigationPane.Modules.GetNavigationModule(OlNavigationModuleType.olModuleCalendar);

                foreach (Microsoft.Office.Interop.Outlook.NavigationGroup navGroup in cal.NavigationGroups)
                {
                    if (navGroup.GroupType == OlGroupType.olPeopleFoldersGroup)
                    {
                        if (enumerateSharedFolders)
                        {
                            foreach (Microsoft.Office.Interop.Outlook.NavigationFolder navFolder in navGroup.NavigationFolders)
                            {
                                if (navFolder.Folder.DefaultItemType == OlItemType.olAppointmentItem)
                                {
                                    // Shared calendars use the overload that takes the navigation
                                    // display name. A repeated EntryID makes Dictionary.Add throw,
                                    // and with no per-folder handler here that ends the whole
                                    // enumeration through the outer catch.
                                    _SharedCalendarFolders.Add(navFolder.Folder.EntryID, new InternalFolder(navFolder.Folder as Folder, true, navFolder.DisplayName, GetLastIndexDate(navFolder.Folder.EntryID)));
                                }
                                TorleRen.Utils.ComUtils.FinalReleaseComObject(navFolder);
                            }
                        }
                    }
                    else if (navGroup.GroupType == Microsoft.Office.Interop.Outlook.OlGroupType.olMyFoldersGroup)
                    {
                        foreach (Microsoft.Office.Interop.Outlook.NavigationFolder navFolder in navGroup.NavigationFolders)
                        {
                            try
                            {
                                if (navFolder != null)
                                {
                                    // Folders in Exchange mailbox stores are skipped while
                                    // AddInManager reports no Exchange connection, matching the
                                    // store filter in EnumerateMailFolders.
                                    if ((navFolder.Folder.Store.ExchangeStoreType == OlExchangeStoreType.olExchangeMailbox || navFolder.Folder.Store.ExchangeStoreType == OlExchangeStoreType.olPrimaryExchangeMailbox)
                                        && !AddInManager.IsConnectedToExchange)
                                    {
                                        //do not add exchange folders since no connectin exists
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(navFolder);
                                        continue;
                                    }

                                    // Both conditions are needed: the folder must hold
                                    // appointments and its StoreID must be one of the configured
                                    // default stores.
                                    if (navFolder.Folder.DefaultItemType == OlItemType.olAppointmentItem && GlobalSettings.AccountAndStoresOptions.DefaultStores.Contains(navFolder.Folder.StoreID))
                                    {
                                        Microsoft.Office.Interop.Outlook.Folder calFolder = navFolder.Folder as Microsoft.Office.Interop.Outlook.Folder;
                                        // Private calendars are given indent 0; only mail folders
                                        // get a nesting depth.
                                        InternalFolder interFolder = new InternalFolder(calFolder, 0, GetLastIndexDate(navFolder.Folder.EntryID));
                                        // A duplicate EntryID throws here, but the per-folder
                                        // catch logs it and enumeration moves on to the next
                                        // folder.
                                        _PrivateCalendarFolders.Add(navFolder.Folder.EntryID, interFolder);
                                        LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager EnumerateCalendarFolders Adding Folder {0}", interFolder.ToString()));

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogWriter.GetLogger().WriteError("Failed FoldersManager EnumerateCalendarFolders NavigationFolders", ex);

                            }
                            if (navFolder != null)
                            {
                                TorleRen.Utils.ComUtils.FinalReleaseComObject(navFolder);
                            }
                        }
                    }
                }
                LogWriter.GetLogger().WriteInfo("End FoldersManager EnumerateCalendarFolders");
            }
            catch (Exception e)
            {
                LogWriter.GetLogger().WriteError("Failed FoldersManager EnumerateCalendarFolders", e);

                // Rethrowing lets Refresh return false, and lets the PrivateCalendarFolders getter
                // surface the error.
                throw;
            }
            finally
            {
                if (navigationPane != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(navigationPane);
                }
                if (cal != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(cal);
                }
            }
        }
        /// <summary>
        /// Depth-first walk that adds mail folders with an indent of one more per level, for
        /// example root 0, Inbox 1, Inbox\Projects 2. Folders of other types are not added but are
        /// still descended into, so mail folders nested under them are found. The sync-issues
        /// folder and its whole subtree are skipped because the recursion sits inside that check.
        /// </summary>
        private void EnumerateInternalFolders(Folder f, int indent)
        {
            // The Count check only avoids enumerating an empty child collection.
            if (f.Folders.Count > 0)
            {
                //next level of concern - examine the things down lower!
                foreach (Folder fnext in f.Folders)
                {
                    //Bypass Exchange Sync Folders
                    if (!fnext.EntryID.Equals(_ExchSyncFolderId))
                    {
                        //if the folder is a mail folder!
                        if (fnext.DefaultItemType == OlItemType.olMailItem)
                        {
                            bool isDeffered = false;
                            // Uses the out overload so that a deferred flag stored in the cache
                            // row carries over to the in-memory folder.
                            InternalFolder internalFolder = new InternalFolder(fnext, indent, this.GetLastIndexDate(fnext.EntryID,out isDeffered));
                            internalFolder.IsDeffered = isDeffered;
                            // A duplicate EntryID keeps the entry added first.
                            if (!_InternalMailFolders.ContainsKey(fnext.EntryID))
                            {
                                _InternalMailFolders.Add(fnext.EntryID, internalFolder);
                            }

                        }
                        // Try to see if there are more folders.
                        EnumerateInternalFolders(fnext, indent + 1);
                        // Release the COM object we created.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(fnext);
                    }
                }

            }
        }
        /// <summary>
        /// Visits stores in the order BuildOrderedStores returns. It keeps only stores listed in
        /// DefaultStores that are not public folders, and skips Exchange mailboxes while offline
        /// and any store whose display name contains "sharepoint" in any letter case (ToLower is
        /// applied first). The root goes in at indent 0 and its descendants from indent 1. Errors
        /// are logged and rethrown so Refresh fails.
        /// </summary>
        private void EnumerateMailFolders()
        {

            int indent = 0;
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager EnumerateMailFolders");
                foreach (Microsoft.Office.Interop.Outlook.Store store in OutlookUtils.BuildOrderedStores())
                {
                    if (GlobalSettings.AccountAndStoresOptions.DefaultStores.Contains(store.StoreID) && store.ExchangeStoreType != OlExchangeStoreType.olExchangePublicFolder)
                    {
                        if (((store.ExchangeStoreType == OlExchangeStoreType.olExchangeMailbox || store.ExchangeStoreType == OlExchangeStoreType.olPrimaryExchangeMailbox)
                            && !AddInManager.IsConnectedToExchange) ||
                            store.DisplayName.ToLower().Contains("sharepoint"))
                        {
                            // do not enumerate exchange folders and sharepoint folders
                            continue;
                        }
                        Folder rootFolder = store.GetRootFolder() as Folder;
                        // A store whose root is not a mail folder is skipped entirely, its
                        // subfolders included.
                        if (rootFolder.DefaultItemType == OlItemType.olMailItem)
                        {
                            // Guards against a root already added, so a second occurrence of the
                            // same EntryID is ignored.
                            if (!_InternalMailFolders.ContainsKey(rootFolder.EntryID))
                            {

                                InternalFolder internalFolder = new InternalFolder(rootFolder, indent, this.GetLastIndexDate(rootFolder.EntryID));
                                _InternalMailFolders.Add(rootFolder.EntryID, internalFolder);
                            }
                            EnumerateInternalFolders(rootFolder, indent + 1);
                        }
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(rootFolder);
                    }
                    // Every visited store is released, whether or not it passed the filters.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(store);
                }
                LogWriter.GetLogger().WriteInfo("End FoldersManager EnumerateMailFolders");
            }
            catch (Exception e)
            {
                LogWriter.GetLogger().WriteError("Failed FoldersManager EnumerateMailFolders", e);

                throw;
            }

        }
        #endregion Refresh folders 

        /// <summary>
        /// Convenience overload for callers that do not need the cached deferred flag.
        /// </summary>
        private DateTime GetLastIndexDate(string folderEntryId)
        {
            bool isDeffered = false;
            return GetLastIndexDate(folderEntryId, out isDeffered);

        }
        /// <summary>
        /// Returns the cached LastIndexDate and sets isDeffered from the row when a row exists for
        /// the EntryID with a non-null date. Otherwise it returns the current local time minus
        /// AnalyzeDurationInDays with isDeffered false. For example, a 30-day setting yields the
        /// moment exactly 30 days before now, with the time of day kept.
        /// </summary>
        private DateTime GetLastIndexDate(string folderEntryId, out bool isDeffered)
        {
            isDeffered = false;
            // A null or empty table skips the lookup; FindByEntryID means EntryID is the table's
            // primary key.
            if (_TblFolders != null && _TblFolders.Count > 0)
            {
                TorleRenDS.FoldersRow fr = _TblFolders.FindByEntryID(folderEntryId);
                // The DBNull test must come first, because the typed-dataset LastIndexDate
                // accessor throws StrongTypingException on a null column.
                if (fr != null && !Convert.IsDBNull(fr["LastIndexDate"]))
                {
                    isDeffered = fr.IsDeffered;
                    return fr.LastIndexDate;

                }
            }

            DateTime res = DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays);
            return res;
        }



        /// <summary>
        /// Holding AddInManager.MainAppSyncObj, applies the current rules to inbox items whose time
        /// falls between LastShutdownDate and now, then moves LastShutdownDate to now. The inbox is
        /// looked up through AddInManager.Instance, not through this instance's parent field.
        /// </summary>
        public void ApplyRulesOnFolders(bool refreshFolders)
        {
            lock (AddInManager.MainAppSyncObj)
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager ApplyRulesOnFolders");

                //first apply current rules to inbox based on last run by user
                Microsoft.Office.Interop.Outlook.Folder inboxFolder = (Microsoft.Office.Interop.Outlook.Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
                if (inboxFolder != null)
                {
                    InternalFolder folder = null;
                    // Reuses the enumerated InternalFolder when the inbox is known. Otherwise a
                    // temporary one is built with the current time as its date; it is not added to
                    // the map.
                    if (_InternalMailFolders.ContainsKey(inboxFolder.EntryID))
                    {
                        folder = _InternalMailFolders[inboxFolder.EntryID];
                    }
                    else
                    {
                        folder = new InternalFolder(inboxFolder, false, string.Empty, DateTime.Now);
                    }
                    ApplyCurrentRulesToFolder(folder, GlobalSettings.GeneralOptions.LastShutdownDate, DateTime.Now);
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                }
                // Updated even when no inbox was found, so the next call only covers time after
                // this moment.
                GlobalSettings.GeneralOptions.LastShutdownDate = DateTime.Now;
                LogWriter.GetLogger().WriteInfo("End FoldersManager ApplyRulesOnFolders");
            }
        }

        /// <summary>
        /// Opens the folder by EntryID and StoreId, asks the mail manager for raw rows between
        /// startTime and endTime, and passes each qualifying row's entry id with the folder's store
        /// id to the rules manager. Exceptions are logged and swallowed, and the opened folder is
        /// released in finally.
        /// </summary>
        public void ApplyCurrentRulesToFolder(InternalFolder folder, DateTime startTime, DateTime endTime)
        {
            Folder oFolder = null;
            try
            {
                LogWriter.GetLogger().WriteInfo(string.Format("Begin FoldersManager ApplyCurrentRulesToFolder {0}", folder.ToString()));

                oFolder = (Folder)this._Application.Session.GetFolderFromID(folder.EntryID, folder.StoreId);
                object[,] results = _ParentAddInManager.MailManagerProp.RetrieveMailRawData(oFolder, startTime, endTime, null);
                if (results != null)
                {
                    // GetLength(0) is the number of rows; a null result means nothing to process.
                    for (int i = 0; i < results.GetLength(0); i++)
                    {
                        // Column 4 holds the message class and column 0 the entry id. Matching is
                        // exact and case-sensitive, so a class such as "IPM.Note.Custom" is not
                        // treated as "IPM.Note".
                        String itemClass = results[i, 4].ToString();
                        if (itemClass.Equals("IPM.Note") || itemClass.Equals("IPM.Schedule.Meeting.Request") || itemClass.Equals("IPM.TaskRequest"))
                        {
                            String currentEntryId = results[i, 0].ToString();
                            _ParentAddInManager.RulesManagerProp.ApplyRuleToMailItem(currentEntryId, folder.StoreId);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogWriter.GetLogger().WriteError("Failed FoldersManager ApplyCurrentRulesToFolder", e);
            }
            finally
            {
                LogWriter.GetLogger().WriteInfo(String.Format("End FoldersManager ApplyCurrentRulesToFolder"));
                if (oFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(oFolder);
                }
            }
        }
        /// <summary>
        /// Returns the dated folder under the deferred parent of the inbox (the account's, when one
        /// is given), creating the parent and the date folder when they are missing. Every call
        /// also registers the folder as deferred in _InternalMailFolders and persists it to the
        /// cache. Returns null on any failure.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.Folder FindOrCreateDefferedFolder(DateTime folderDate, InternalAccountInfo account = null)
        {
            // The account may be null; it is passed straight to GetAccountDefualtFolder, which
            // chooses the inbox.
            Folder inboxFolder = (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox, account);
            // first find or create the parent
            Folder parentFolder = null;
            try
            {
                if (inboxFolder.Folders.Count > 0)
                {
                    // look for parent
                    foreach (Folder f in inboxFolder.Folders)
                    {
                        // Matches on the localised resource name. The loop does not stop at a
                        // match, so if several subfolders share the name, the last one enumerated
                        // is used.
                        if (f.Name == ResourceManager.GetString(ResourcesStrings.INLOOK_DEFFERED_FOLDER_NAME))
                        {
                            parentFolder = f;

                        }
                    }
                }
                // still not found if parentFolder == null
                if (parentFolder == null)
                {
                    // Folders.Add with olFolderInbox creates a folder that holds mail items.
                    parentFolder = inboxFolder.Folders.Add(ResourceManager.GetString(ResourcesStrings.INLOOK_DEFFERED_FOLDER_NAME), OlDefaultFolders.olFolderInbox) as Folder;
                }
                // now find or create date folder
                string dateFolderName = folderDate.Date.ToShortDateString().Replace(@"/", @"-");
                if (parentFolder.Folders.Count > 0)
                {
                    foreach (Folder subF in parentFolder.Folders)
                    {
                        if (subF.Name == dateFolderName)
                        {
                            // Deferred folders get indent -1 rather than a tree depth, and a date
                            // at the start of the analysis window.
                            InternalFolder iF = new InternalFolder(subF, -1, DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays));
                            iF.IsDeffered = true;
                            if (!_InternalMailFolders.ContainsKey(subF.EntryID))
                            {
                                _InternalMailFolders.Add(iF.EntryID, iF);
                            }
                            // Persisted on every lookup, not only on creation, so the cache row
                            // exists even for folders created before this run.
                            _ParentAddInManager.CacheManagerProp.PersistFolder(iF);
                            return subF;
                        }
                    }
                }
                // not found, create one
                LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager FindOrCreateDefferedFolder Name {0}", dateFolderName));
                // A freshly created folder has a new EntryID, so it is added without a ContainsKey
                // check.
                Folder dateFolder = parentFolder.Folders.Add(dateFolderName, OlDefaultFolders.olFolderInbox) as Folder;
                // Shows the total item count in the folder list rather than only the unread count.
                dateFolder.ShowItemCount = OlShowItemCount.olShowTotalItemCount;
                InternalFolder internalFolder = new InternalFolder(dateFolder, -1, DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays));
                internalFolder.IsDeffered = true;
                _InternalMailFolders.Add(internalFolder.EntryID, internalFolder);


                _ParentAddInManager.CacheManagerProp.PersistFolder(internalFolder);
                return dateFolder;




            }
            catch (Exception e)
            {

                LogWriter.GetLogger().WriteError("Failed FoldersManager FindOrCreateDefferedFolder", e);
                return null;
            }
            finally
            {
                // Only the parent and inbox are released; the returned folder is left for the
                // caller to release.
                if (parentFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(parentFolder);
                }
                if (inboxFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                }
            }
        }
        /// <summary>
        /// Each pass does the following. While reindexing is under way it sleeps five minutes.
        /// Otherwise it first deletes empty deferred folders, then, if auto-move is off, sleeps
        /// five minutes. If auto-move is on, it takes every cached deferred folder whose name
        /// parses to a date on or before today, moves its items to the inbox marked unread, deletes
        /// the folder once it is empty, and sleeps an hour. An exception escaping a pass ends the
        /// loop for good.
        /// </summary>
        private void DefferedFolderManagerTimerCallback(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker thread = sender as BackgroundWorker;
            Folder inboxFolder = null;
            try
            {
                while (!thread.CancellationPending)
                {
                    if (AddInManager.Instance.IsReIndexing)
                    {
                        Thread.Sleep(TimeSpan.FromMinutes(5));
                        continue;
                    }

                    // Cleanup runs on every pass, so with auto-move off it repeats every five
                    // minutes.
                    CleanUnusedDeferredFolders();
                    if (!GlobalSettings.GeneralOptions.AutoMoveDeferredItemsToInbox)
                    {
                        Thread.Sleep(TimeSpan.FromMinutes(5));
                        continue;
                    }
                    LogWriter.GetLogger().WriteInfo("Begin FoldersManager DefferedFolderManagerTimerCallback Iteration");
                    // The default inbox is fetched on each pass as the move target.
                    inboxFolder = (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
                    //  - find out of the folders we have any whose date has expired and move their contents  to inbox

                    List<InternalFolder> deferredFolders = new List<InternalFolder>();
                    TorleRenDS.FoldersDataTable tblFolders = AddInManager.Instance.CacheManagerProp.GetDefferedFolders();
                    foreach (TorleRenDS.FoldersRow row in tblFolders)
                    {
                        // A null Description becomes an empty string, because the typed accessor
                        // throws on DBNull.
                        deferredFolders.Add(new InternalFolder(row.EntryID, row.Name, Convert.IsDBNull(row["Description"]) ? string.Empty : row.Description, row.FullFolderPath, (int)row.FolderType, row.StoreId, row.IsDeffered));
                    }
                    List<InternalFolder> deleted = new List<InternalFolder>();
                    foreach (InternalFolder folder in deferredFolders)
                    {
                        try
                        {
                            // Parses the folder name in the current culture. A name that does not
                            // parse throws, is logged by the per-folder catch, and leaves that
                            // folder untouched. A folder named for today is already due, because
                            // the test is <= today's date.
                            DateTime d = DateTime.Parse(folder.Name);
                            if (d <= DateTime.Now.Date)
                            {
                                Folder dueFolder = (Folder)_Application.Session.GetFolderFromID(folder.EntryID, folder.StoreId);
                                if (dueFolder != null)
                                {
                                    LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager DefferedFolderManagerTimerCallback Folder {0} is due with {1} items to move to Inbox", dueFolder.Name, dueFolder.Items.Count));
                                    int movedItemsCount = 0;
                                    Items dueItems = dueFolder.Items;
                                    // Runs backwards from Count to 1 because Items is 1-based and
                                    // each move shrinks the collection. A forward loop over 4
                                    // items would move items 1 and 3 and skip the ones that slide
                                    // into their places.
                                    for (int i = dueItems.Count; i >= 1; i--)
                                    {
                                        // This cast sits outside the inner try, so a non-mail item
                                        // throws to the per-folder catch and the rest of that
                                        // folder waits for the next pass.
                                        MailItem mItem = (MailItem)dueItems[i];
                                        try
                                        {
                                            // Marked unread before the move so the item shows up
                                            // as new in the inbox.
                                            mItem.UnRead = true;
                                            mItem.Move(inboxFolder);
                                            movedItemsCount++;
                                        }
                                        catch (Exception ex)
                                        {
                                            LogWriter.GetLogger().WriteError(String.Format("FoldersManager DefferedFolderManagerTimerCallback Failed to Move Mail Item with subject {0}", mItem.Subject), ex);
                                        }
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mItem);
                                    }
                                    LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager DefferedFolderManagerTimerCallback Folder {0} moved {1} items to Inbox", dueFolder.Name, movedItemsCount.ToString()));
                                    // The folder is deleted only once it is empty. Otherwise a
                                    // warning is logged and the folder stays cached, so the next
                                    // pass tries again.
                                    if (dueFolder.Items.Count == 0)
                                    {
                                        _ParentAddInManager.CacheManagerProp.DeleteFolder(folder.EntryID);
                                        deleted.Add(folder);
                                        dueFolder.Delete();
                                        LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager DefferedFolderManagerTimerCallback Deleted Folder {0}", dueFolder.Name));
                                    }
                                    else
                                    {
                                        LogWriter.GetLogger().WriteWarning(String.Format("FoldersManager DefferedFolderManagerTimerCallback Tried to move all items from Folder {0} but moved items index {1} and original count of items in folder {2} do not match", dueFolder.Name, movedItemsCount.ToString(), dueFolder.Items.Count.ToString()));
                                    }
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(dueFolder);
                                }
                                else
                                {
                                    // When the lookup yields no folder, only the cache row is
                                    // dropped, so the folder stops being retried.
                                    _ParentAddInManager.CacheManagerProp.DeleteFolder(folder.EntryID);
                                    deleted.Add(folder);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            LogWriter.GetLogger().WriteError(String.Format("Failed FoldersManager DefferedFolderManagerTimerCallback - Failed to move items from folder {0}", folder.FolderFullPath), ex);

                        }
                    }
                    // The shared map is updated under AddInManager.MainAppSyncObj, the same lock
                    // ApplyRulesOnFolders holds.
                    lock (AddInManager.MainAppSyncObj)
                    {
                        foreach (InternalFolder folder in deleted)
                        {
                            this._InternalMailFolders.Remove(folder.EntryID);
                        }
                    }
                    LogWriter.GetLogger().WriteInfo("End FoldersManager DefferedFolderManagerTimerCallback Iteration");
                    // After a full pass with auto-move enabled, the loop waits an hour before the
                    // next check.
                    Thread.Sleep(TimeSpan.FromMinutes(60));
                }
            }
            catch (Exception ex)
            {

                // This catch is outside the while loop, so reaching it stops the background
                // processing until the worker is started again.
                LogWriter.GetLogger().WriteError("Failed FoldersManager DefferedFolderManagerTimerCallback", ex);
            }
            finally
            {
                if (inboxFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                }
            }
        }
        /// <summary>
        /// Deletes every cached deferred folder that now has zero items, both in Outlook and in the
        /// cache, whatever date its name carries. An empty folder named for next week is removed as
        /// well. Entries in _InternalMailFolders are left in place.
        /// </summary>
        private void CleanUnusedDeferredFolders()
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager CleanUnusedDeferredFolders");
                // Both connectivity checks must pass before any folder is opened; failures only
                // log and return.
                if (!AddInManager.ConnectionExists())
                {
                    LogWriter.GetLogger().WriteError("Folders Manager CleanUnusedDeferredFolders ConnectionExists Failed");
                    return;
                }
                if (!AddInManager.CheckOutlookConnectiviy)
                {
                    LogWriter.GetLogger().WriteError("Folders Manager CleanUnusedDeferredFolders Failed - In exchange mode but not connected to exchange");
                    return;
                }
                List<InternalFolder> deferredFolders = new List<InternalFolder>();
                TorleRenDS.FoldersDataTable tblFolders = AddInManager.Instance.CacheManagerProp.GetDefferedFolders();
                foreach (TorleRenDS.FoldersRow row in tblFolders)
                {
                    deferredFolders.Add(new InternalFolder(row.EntryID, row.Name, Convert.IsDBNull(row["Description"]) ? string.Empty : row.Description, row.FullFolderPath, (int)row.FolderType, row.StoreId, row.IsDeffered));
                }
                foreach (InternalFolder folder in deferredFolders)
                {
                    try
                    {
                        // Each folder has its own handler, so one failing lookup does not stop the
                        // others.
                        Folder f = (Folder)_Application.Session.GetFolderFromID(folder.EntryID, folder.StoreId);
                        if (f != null)
                        {
                            if (f.Items.Count == 0)
                            {
                                LogWriter.GetLogger().WriteInfo(String.Format("Begin FoldersManager CleanUnusedDeferredFolders - Delete Folder {0}", folder.FolderFullPath));
                                // The Outlook folder is deleted before the cache row. If Delete
                                // throws, the row survives and the folder is tried again on the
                                // next pass.
                                f.Delete();
                                AddInManager.Instance.CacheManagerProp.DeleteFolder(folder.EntryID);
                            }
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(f);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.GetLogger().WriteError(String.Format("Failed FoldersManager CleanUnusedDeferredFolders Folder {0}", folder.FolderFullPath), ex);

                    }
                }
                // This end-of-method log line reuses the "Begin" text.
                LogWriter.GetLogger().WriteInfo("Begin FoldersManager CleanUnusedDeferredFolders");
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed FoldersManager CleanUnusedDeferredFolders", ex);
            }

        }
        /// <summary>
        /// Collects the mail items from cached deferred folders. With ShowOnlyPastdueDeferredItems
        /// on, only folders whose parsed name is strictly before today count, so a folder for today
        /// is excluded even though the worker already treats it as due. Unparsable names are
        /// skipped in that mode but included otherwise. The returned items are not released here;
        /// the caller holds them.
        /// </summary>
        public List<MailItem> GetCurrentDueDateDeferedItems()
        {
            List<MailItem> items = new List<MailItem>();
            List<InternalFolder> deferredFolders = new List<InternalFolder>();
            TorleRenDS.FoldersDataTable tblFolders = AddInManager.Instance.CacheManagerProp.GetDefferedFolders();
            foreach (TorleRenDS.FoldersRow row in tblFolders)
            {
                deferredFolders.Add(new InternalFolder(row.EntryID, row.Name, Convert.IsDBNull(row["Description"]) ? string.Empty : row.Description, row.FullFolderPath, (int)row.FolderType, row.StoreId, row.IsDeffered));
            }
            foreach (InternalFolder folder in deferredFolders)
            {
                if (GlobalSettings.GeneralOptions.ShowOnlyPastdueDeferredItems)
                {
                    try
                    {
                        DateTime d = DateTime.Parse(folder.Name);
                        if (d >= DateTime.Now.Date)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
                try
                {
                    Folder f = (Folder)_Application.Session.GetFolderFromID(folder.EntryID, folder.StoreId);
                    if (f != null)
                    {
                        LogWriter.GetLogger().WriteInfo(String.Format("FoldersManager DefferedFolderManagerTimerCallback Folder {0} is due with {1} items to move to Inbox", f.FolderPath, f.Items.Count));
                        // The typed foreach casts each item to MailItem outside the inner try. A
                        // non-mail item ends that folder's loop through the outer catch, and the
                        // items added before it stay in the list.
                        foreach (MailItem mItem in f.Items)
                        {
                            try
                            {
                                items.Add(mItem);
                            }
                            catch (Exception ex)
                            {
                                LogWriter.GetLogger().WriteError(String.Format("FoldersManager DefferedFolderManagerTimerCallback Failed to Move Mail Item with subject {0}", mItem.Subject), ex);
                            }
                        }

                        // The folder is released after its items have been added, and the items
                        // remain referenced from the list.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(f);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("Failed FoldersManager GetCurrentDueDateDeferedItems", ex);
                }

            }
            return items;

        }
        /// <summary>
        /// Reports whether the EntryID and StoreId still resolve to a folder. A null result or any
        /// exception gives false, with the exception logged. The folder is released immediately,
        /// since only its existence is reported.
        /// </summary>
        public bool CheckArchiveFolderExists(string folderEntryId, string folderStoreId)
        {
            try
            {
                Folder f = _Application.Session.GetFolderFromID(folderEntryId, folderStoreId) as Folder;
                if (f != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(f);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed FoldersManager CheckArchiveFolderExists", ex);
                return false;
            }
        }
        #region base class fields and execution logic
        private Application _Application;
        #region base class prop .ctor setting logic
        /// <summary>
        /// The owning add-in manager, used for the cache, mail and rules managers and for its
        /// InitDone event.
        /// </summary>
        private AddInManager _ParentAddInManager;

        /// <summary>
        /// Mail folders keyed by EntryID, filled by Refresh and FindOrCreateDefferedFolder; the
        /// worker thread removes deleted deferred folders from it.
        /// </summary>
        private Dictionary<String, InternalFolder> _InternalMailFolders = new Dictionary<String, InternalFolder>();

        private Dictionary<String, InternalFolder> _PrivateCalendarFolders = new Dictionary<String, InternalFolder>();

        private Dictionary<String, InternalFolder> _SharedCalendarFolders = new Dictionary<String, InternalFolder>();

        private object _FolderSyncObj = new object();
        /// <summary>
        /// EntryID of the sync-issues folder read in the constructor and compared in
        /// EnumerateInternalFolders.
        /// </summary>
        private String _ExchSyncFolderId = String.Empty;

        #endregion base class prop .ctor setting logic
        #endregion base class private fields and execution logic
    }

}
