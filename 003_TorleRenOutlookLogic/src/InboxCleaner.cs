/*
 * Archives Outlook mail into a folder tree and can move mail back to the Inbox. A background
 * worker starts after the add-in's InitDone event and wakes every five minutes. Once the user has
 * been idle long enough and an hour has passed since the last archive, it cleans the default
 * Inbox: it reads old read and unread mail through a filtered Outlook Table, turns each mail into
 * a backslash-separated path built from up to three levels of archive modes, creates the missing
 * folders under the configured archive root and moves each mail there. Single-mail archiving and
 * the simulation reuse the same naming logic, while the manual methods move mail into a folder the
 * caller picks. Cleaning runs under AddInManager.MainAppSyncObj and is flagged by _IsCleaning, and
 * COM objects taken along the way are released with ComUtils.FinalReleaseComObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using TorleRen.Common;
using TorleRen.Utils;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Folder = Microsoft.Office.Interop.Outlook.Folder;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Keeps the Outlook application and the parent AddInManager for its whole life. Initialize
    /// must run before the manager raises InitDone, or the worker is never started. Settings are
    /// read from GlobalSettings at each call, so changed options take effect on the next archive
    /// run.
    /// </summary>
    public class InboxCleaner : BaseManager
    {
        #region Types

        /// <summary>
        /// Pairs a mail with the archive path computed for it, such as "2024 March\John". Archive
        /// splits this path on backslashes and maps each segment to a level.
        /// </summary>
        public class ArchiveRequestResult
        {
            #region Members

            private InternalEMailItem _MailItem;
            private string _FolderName;

            #endregion

            #region Ctor

            /// <summary>
            /// The first argument is the mail item itself, stored as is.
            /// </summary>
            public ArchiveRequestResult(InternalEMailItem entryID, string folderName)
            {
                _MailItem = entryID;
                _FolderName = folderName;
            }

            #endregion

            #region Properties

            public InternalEMailItem MailItem
            {
                get { return _MailItem; }
            }

            public string FolderName
            {
                get { return _FolderName; }
            }

            #endregion

            #region Overrided

            /// <summary>
            /// Shows the mail's subject, not an entry ID, next to the computed path.
            /// </summary>
            public override string ToString()
            {
                return string.Format("Mail Id = {0} Folder Name {1}", _MailItem.Subject, _FolderName);
            }

            #endregion
        }

        #endregion

        #region Consts

        /// <summary>
        /// Compared directly with GlobalSettings.GetIdleTime() in the worker loop, so this value of
        /// 300,000 must be in the unit that method returns.
        /// </summary>
        private const int MIN_IDLE_TIME = 5 * 60 * 1000; // 5 minutes

        #endregion

        #region Members

        /// <summary>
        /// This is a BackgroundWorker, not a timer. Its DoWork handler loops and sleeps five
        /// minutes between passes.
        /// </summary>
        private BackgroundWorker _InboxCleanerTimer;
        private Microsoft.Office.Interop.Outlook.Application _Application;
        private AddInManager _ParentAddInManager;
        /// <summary>
        /// True only while an InternalCleanInbox call is in progress. CleanFolder will not start a
        /// new thread while it is set.
        /// </summary>
        private bool _IsCleaning = false;

        #endregion

        #region Ctor

        public InboxCleaner(Microsoft.Office.Interop.Outlook.Application application, AddInManager parentAddInManager)
        {
            _Application = application;
            _ParentAddInManager = parentAddInManager;
        }

        #endregion

        #region Interface Implementation
        /// <summary>
        /// Only wires things up. The worker is created and subscribed here, but it starts later,
        /// from the parent's InitDone event.
        /// </summary>
        public void Initialize()
        {
            _InboxCleanerTimer = new BackgroundWorker();
            _InboxCleanerTimer.WorkerSupportsCancellation = true;
            _InboxCleanerTimer.DoWork += InboxCleanerTimerCallback;
            _ParentAddInManager.InitDone += _ParentAddInManager_InitDone;
        }

        private void _ParentAddInManager_InitDone()
        {
            // The instance is passed as the worker argument, but InboxCleanerTimerCallback reads
            // only the sender.
            _InboxCleanerTimer.RunWorkerAsync(this);
        }

        /// <summary>
        /// Archives specific email from the inbox folder
        /// </summary>
        /// <param name="email">The email to archive</param>
        public bool ManualArchiveSpecificMailItem(InternalEMailItem email, Folder archiveFolder)
        {
            // The size check comes first. When the archive store is a data file of 19 GB or more,
            // nothing is moved and the method still returns true; false means an exception was
            // thrown.
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin InboxCleaner ManualArchiveSpecificMailItem");

                int folderSize = -1;
                if (CheckFolderStoreSize(archiveFolder, out folderSize))
                {
                    // Fetches the live Outlook item by the entry and store IDs kept in the
                    // InternalEMailItem; the move is done on this COM object.
                    MailItem mailItem = (MailItem)_Application.Session.GetItemFromID(email.EntryId, email.ParentFolderStoreId);

                    if (mailItem != null)
                    {
                        // The sender address and the subject are recorded against the target
                        // folder before the move, so the cache is updated even if Move then
                        // throws.
                        AddInManager.Instance.CacheManagerProp.UpdateUserArchiveInfo(archiveFolder.EntryID, archiveFolder.StoreID, 
                            archiveFolder.Name, email.Sender.Address);
                        AddInManager.Instance.CacheManagerProp.UpdateSubjectArchiveInfo(archiveFolder.EntryID, archiveFolder.StoreID, 
                            archiveFolder.Name, email.Subject);

                        mailItem.Move(archiveFolder);

                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner ManualArchiveSpecificMailItem Mail Archived to Folder {0}", archiveFolder.Name)); 
                    // Releases the caller's folder object, so the caller must not use
                    // archiveFolder after this method returns.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(archiveFolder);
                }

                LogWriter.GetLogger().WriteInfo("End InboxCleaner ManualArchiveSpecificMailItem");
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner ManualArchiveSpecificMailItem Failed", ex);
                return false;
            }
        }

        /// <summary>
        /// Archives multiple emails from the inbox folder
        /// </summary>
        /// <param name="emails">The emails to archive</param>
        public bool ManualArchiveMultipleMailItems(List<InternalEMailItem> emails, Folder archiveFolder)
        {
            // Follows the single-mail flow, but each mail has its own try block. A failure is
            // logged, the loop goes on with the next mail, and the method still returns true.
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin InboxCleaner ManualArchiveMultipleMailItems");
                int folderSize = -1;
                if (CheckFolderStoreSize(archiveFolder, out folderSize))
                {
                    foreach (InternalEMailItem email in emails)
                    {
                        try
                        {
                            MailItem mailItem = (MailItem)_Application.Session.GetItemFromID(email.EntryId, email.ParentFolderStoreId);

                            if (mailItem != null)
                            {
                                AddInManager.Instance.CacheManagerProp.UpdateUserArchiveInfo(archiveFolder.EntryID, archiveFolder.StoreID, 
                                    archiveFolder.Name, email.Sender.Address);
                                AddInManager.Instance.CacheManagerProp.UpdateSubjectArchiveInfo(archiveFolder.EntryID, archiveFolder.StoreID,
                                    archiveFolder.Name, email.Subject);

                                mailItem.Move(archiveFolder);

                                TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                            }
                            LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner ManualArchiveMultipleMailItems Mail Archived to Folder {0}", archiveFolder.Name));
                        }
                        catch (Exception ex)
                        {
                            LogWriter.GetLogger().WriteError("InboxCleaner ManualArchiveSpecificMailItem one for the items Failed " + (email == null ? "" : email.ToString()), ex);
                        }
                    }

                }

                LogWriter.GetLogger().WriteInfo("End InboxCleaner ManualArchiveMultipleMailItems");
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner ManualArchiveSpecificMailItem Failed", ex);
                return false;
            }
            finally
            {
                // The caller's archiveFolder is released on every path, including when the size
                // check fails, so the caller must not reuse it.
                if (archiveFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(archiveFolder);
                }
            }
        }

        /// <summary>
        /// Simulates a put an email in an archive folder
        /// </summary>
        /// <param name="email">The email to simulate his archive position</param>
        public string SimulateArchiveFolder(InternalEMailItem email, InboxCleanerSettings settings)
        {
            // Any exception, including a RegexException from a level 1 Custom mode, becomes an
            // empty string here. Nothing is created or moved.
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin InboxCleaner SimulateArchiveFolder");
                return GetArchiveFolderSimulate(email, settings);
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner SimulateArchiveFolder failed", ex);
                return string.Empty;
            }
            finally
            {
                LogWriter.GetLogger().WriteInfo("End InboxCleaner SimulateArchiveFolder");
            }
        }

        /// <summary>
        /// Mirrors GetArchiveFolder(InternalEMailItem) but takes every mode, interval and regex
        /// from the given settings instead of GlobalSettings. This lets a path be computed for
        /// settings that are not the global ones. Exceptions from level 1 reach the caller.
        /// </summary>
        public string GetArchiveFolderSimulate(InternalEMailItem email, InboxCleanerSettings settings)
        {
            List<RegexWrapper> level1Regexs = new List<RegexWrapper>();
            List<RegexWrapper> level2Regexs = new List<RegexWrapper>();
            List<RegexWrapper> level3Regexs = new List<RegexWrapper>();

            // Custom regexes are split by Level so each level's Custom mode sees only its own
            // expressions. A wrapper with any other Level value is ignored.
            foreach (RegexWrapper regex in settings.CustomRegexLst)
            {
                switch (regex.Level)
                {
                    case ArchiveLevel.Level1:
                        level1Regexs.Add(regex);
                        break;

                    case ArchiveLevel.Level2:
                        level2Regexs.Add(regex);
                        break;

                    case ArchiveLevel.Level3:
                        level3Regexs.Add(regex);
                        break;
                    default:
                        break;
                }
            }

            // Get Folder Name By mode
            string folder = GetArchiveFolder(email, settings.ArchiveMode, settings.TimePeriodArchivingInterval, level1Regexs);
            LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolderSimulate for mail {0} mode: {1} indent: 1 Result: {2}", email, settings.ArchiveMode.ToString(), folder));

            // Levels join with a backslash. Example: level 1 ByTime Monthly gives "2024 March" and
            // level 2 ByPerson gives "John", so the path is "2024 March\John". If level 1 gave an
            // empty name, the level 2 name becomes the whole path.
            if (settings.IsLevel2Enabled)
            {
                try
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        folder += @"\" + GetArchiveFolder(email, settings.ArchiveModeLevel2, settings.TimePeriodArchivingIntervalLevel2, level2Regexs);
                    }
                    else
                    {
                        folder = GetArchiveFolder(email, settings.ArchiveModeLevel2, settings.TimePeriodArchivingIntervalLevel2, level2Regexs);
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolderSimulate for mail {0} mode: {1} indent: 2 Result: {2}", email, settings.ArchiveModeLevel2.ToString(),
                                                                  folder));
                }
                catch (RegexException)
                {
                    // A level 2 Custom mode with no matching regex throws. The level 1 path is
                    // returned as it is, and level 3 is not tried.
                    LogWriter.GetLogger().WriteWarning("couldnt find level 2 regex for email " + email);
                    return folder;                    
                }
            }
            // Level 3 follows the same rules and appends to whatever levels 1 and 2 produced.
            if (settings.IsLevel3Enabled)
            {
                try
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        folder += @"\" + GetArchiveFolder(email, settings.ArchiveModeLevel3, settings.TimePeriodArchivingIntervalLevel3, level3Regexs);
                    }
                    else
                    {
                        folder = GetArchiveFolder(email, settings.ArchiveModeLevel3, settings.TimePeriodArchivingIntervalLevel3, level3Regexs);
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolder for mail {0} mode: {1} indent: 3 Result: {2}", email, settings.ArchiveModeLevel3.ToString(), folder));
                }
                catch (RegexException)
                {
                    LogWriter.GetLogger().WriteWarning("couldnt find level 3 regex for email " + email);
                    return folder;
                }
            }

            return folder;
        }

        #region Clean

        /// <summary>
        /// Archives specific email from the inbox folder
        /// </summary>
        /// <param name="email">The email to archive</param>
        public bool ArchiveSpecificMailItem(InternalEMailItem email)
        {
            // Declared outside the try block so the finally block can release the archive root
            // whatever happens.
            Folder archiveFolder = null;

            try
            {
                LogWriter.GetLogger().WriteInfo("Begin InboxCleaner ArchiveSpecificMailItem");
                LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner ArchiveSpecificMailItem Archiving Mail: {0}", email));

                string archiveFolderName = string.Empty;
                // An empty name means the level 1 mode produced nothing, and the mail stays where
                // it is. A RegexException from a level 1 Custom mode lands in the catch, and the
                // method returns false.
                archiveFolderName = GetArchiveFolder(email);

                // The one-element list lets the mail go through the same Archive method that batch
                // cleaning uses.
                List<ArchiveRequestResult> archiveRequestResultList = new List<ArchiveRequestResult>();

                if (archiveFolderName != string.Empty)
                {
                    archiveRequestResultList.Add(new ArchiveRequestResult(email, archiveFolderName));
                }

                if (archiveRequestResultList.Count > 0)
                {
                    bool isPST = false;
                    // May return the store's archive subfolder instead of the configured root;
                    // isPST reports which case applied.
                    archiveFolder = GetOrCreateArchiveFolder(out isPST);

                    int folderSize = -1;
                    // If the store is at the size limit, the mail is skipped without notice and
                    // the method still returns true.
                    if (CheckFolderStoreSize(archiveFolder, out folderSize))
                    {
                        Archive(archiveFolder, archiveRequestResultList, isPST);
                        LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner ArchiveSpecificMailItem Mail Archived to Folder {0}", archiveFolder.Name));
                    }
                }

                LogWriter.GetLogger().WriteInfo("End InboxCleaner ArchiveSpecificMailItem");
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner ArchiveSpecificMailItem", ex);
                return false;
            }
            finally
            {
                if (archiveFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(archiveFolder);
                }
            }
        }

        /// <summary>
        /// Batch form of GetArchiveFolder. A mail whose lookup throws, or yields an empty path, is
        /// left out, so the returned list can be shorter than emails.
        /// </summary>
        private List<ArchiveRequestResult> GetArchiveFolder(List<InternalEMailItem> emails)
        {
            List<ArchiveRequestResult> archiveRequestResultList = new List<ArchiveRequestResult>();

            int processedEmails = 0;
            string archiveFolder = string.Empty;
            foreach (InternalEMailItem email in emails)
            {
                try
                {
                    archiveFolder = GetArchiveFolder(email);
                }
                catch
                {
                    archiveFolder = string.Empty;
                }

                if (archiveFolder != string.Empty)
                {
                    archiveRequestResultList.Add(new ArchiveRequestResult(email, archiveFolder));
                }
                processedEmails++;
            }

            return archiveRequestResultList;
        }

        /// <summary>
        /// Computes the full archive path for one mail from GlobalSettings.InboxCleanerOptions.
        /// Unlike levels 2 and 3, a level 1 Custom mode with no match is not caught here and throws
        /// RegexException to the caller.
        /// </summary>
        public string GetArchiveFolder(InternalEMailItem email)
        {
            List<RegexWrapper> level1Regexs = new List<RegexWrapper>();
            List<RegexWrapper> level2Regexs = new List<RegexWrapper>();
            List<RegexWrapper> level3Regexs = new List<RegexWrapper>();

            foreach (RegexWrapper regex in GlobalSettings.InboxCleanerOptions.CustomRegexLst)
            {
                switch (regex.Level)
                {
                    case ArchiveLevel.Level1:
                        level1Regexs.Add(regex);
                        break;

                    case ArchiveLevel.Level2:
                        level2Regexs.Add(regex);
                        break;

                    case ArchiveLevel.Level3:
                        level3Regexs.Add(regex);
                        break;
                    default:
                        break;
                }
            }

            // Get Folder Name By mode
            string folder = GetArchiveFolder(email, GlobalSettings.InboxCleanerOptions.ArchiveMode, GlobalSettings.InboxCleanerOptions.TimePeriodArchivingInterval, level1Regexs);
            LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolder for mail {0} mode: {1} indent: 1 Result: {2}", email, GlobalSettings.InboxCleanerOptions.ArchiveMode.ToString(), folder));
            
            // Levels join with a backslash. If a level returns empty while the path is not empty,
            // a trailing backslash remains, for example "2024 March\"; Archive drops it because it
            // splits with RemoveEmptyEntries.
            if (GlobalSettings.InboxCleanerOptions.IsLevel2Enabled)
            {
                try
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        folder += @"\" + GetArchiveFolder(email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2, GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel2, level2Regexs);
                    }
                    else
                    {
                        folder = GetArchiveFolder(email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2, GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel2, level2Regexs);
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolder for mail {0} mode: {1} indent: 2 Result: {2}", email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2.ToString(),
                                                                  folder));
                }
                catch (RegexException)
                {
                    // On a level 2 RegexException, the path built so far is returned and level 3
                    // is skipped.
                    LogWriter.GetLogger().WriteWarning("couldnt find level 2 regex for email " + email);
                    return folder;
                }
            }
            if (GlobalSettings.InboxCleanerOptions.IsLevel3Enabled)
            {
                try
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        folder += @"\" + GetArchiveFolder(email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel3, GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel3, level3Regexs);
                    }
                    else
                    {
                        folder = GetArchiveFolder(email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel3, GlobalSettings.InboxCleanerOptions.TimePeriodArchivingIntervalLevel3, level3Regexs);
                    }
                    LogWriter.GetLogger().WriteInfo(string.Format("GetArchiveFolder for mail {0} mode: {1} indent: 3 Result: {2}", email, GlobalSettings.InboxCleanerOptions.ArchiveModeLevel3.ToString(), folder));
                }
                catch (RegexException)
                {
                    LogWriter.GetLogger().WriteWarning("couldnt find level 3 regex for email " + email);
                    return folder;
                }
            }
           
            return folder;
        }

        /// <summary>
        /// Maps one mail to one folder name for a single level. Every mode except Custom returns an
        /// empty string when it finds nothing, which callers read as "not archived"; Custom throws
        /// RegexException instead. A non-empty result has its first character upper-cased.
        /// </summary>
        private string GetArchiveFolder ( InternalEMailItem email, Enums.AutoArchiveMode archiveMode , Enums.TimePeriodArchiving timePeriodArch, List<RegexWrapper> regexWrappers)
        {
            string subFolderName = string.Empty;
            switch (archiveMode)
            {
                case Enums.AutoArchiveMode.OneFolder:
                    // OneFolder always yields the resource name. Archive then puts the mail in the
                    // parent folder itself and creates no subfolder for this level.
                    subFolderName = ResourceManager.GetString(Enums.ResourcesStrings.ARCHIVE_FOLDER);
                    break;

                case Enums.AutoArchiveMode.ByTime:
                    subFolderName = GetTimeArhcivingFolderName(email, timePeriodArch);
                    break;

                case Enums.AutoArchiveMode.ByPriority:
                    subFolderName = GetPriorityForMailItem(email);
                    break;

                case Enums.AutoArchiveMode.ByPerson:
                    subFolderName = email.RawSenderName;
                    break;

                case Enums.AutoArchiveMode.ByDomain:
                    try
                    {
                        // A failure to parse the domain is only logged. The name stays empty, and
                        // this level does not archive the mail.
                        subFolderName = OutlookUtils.ParseDomain(email.Sender.Address);
                    }
                    catch (Exception ex)
                    {
                        LogWriter.GetLogger().WriteError("Inbox Cleaner GetArchiveFolder:ByDomain Failed", ex);
                    }

                    break;

                case Enums.AutoArchiveMode.ByDepartment:

                    // The Exchange lookup runs first. The local Contacts folder is used when
                    // Exchange mode is off or the lookup returned nothing.
                    if (AddInManager.IsExchangeMode)
                    {
                        subFolderName = getDepartmentForExchangeMode(email);
                    }
                    
                    if (String.IsNullOrEmpty(subFolderName))
                    {
                        subFolderName = GetDepartmentFromDefaultContactFolder(email);
                    }
                    break;

                case Enums.AutoArchiveMode.ByConversationSubject:
                    subFolderName = email.ConversationTopic;
                    break;

                case Enums.AutoArchiveMode.Custom:
                    // Only this level's regexes are passed in, and the first one that matches the
                    // subject decides the name.
                    subFolderName = GetCustomExpression(email, regexWrappers);
                    if (subFolderName == string.Empty)
                    {
                        throw new RegexException("Regex Returned Empty");
                    }
                    break;
                default:
                    break;
            }

            if (String.IsNullOrEmpty(subFolderName))
            {
                return string.Empty;
            }

            // Upper-cases only the first character, using the current culture, and keeps the rest;
            // "john" becomes "John" and "eBay" becomes "EBay".
            subFolderName = String.Concat(char.ToUpper(subFolderName[0]), subFolderName.Substring(1));

            return subFolderName;
        }

        /// <summary>
        /// Gets the custom expression.
        /// </summary>
        /// <param name="email">The email.</param>
        private string GetCustomExpression(InternalEMailItem email, List<RegexWrapper> regexWrappers)
        {
            // Each wrapper runs against a one-element list holding the subject. The first wrapper
            // whose result table is not empty wins, and its value keyed by the subject is
            // returned. With no wrappers, no match or an exception, the result is empty, which the
            // Custom case turns into a RegexException.
            try
            {                
                foreach (RegexWrapper regexWrapper in regexWrappers)
                {
                    List<string> dataToProcess = new List<string>();
                    dataToProcess.Add(email.Subject);
                    Hashtable resHash = RegexHelper.RunProcess(regexWrapper.Expression, dataToProcess, regexWrapper.MatchingResult);
                    if (resHash.Count > 0)
                    {
                        return resHash[email.Subject].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner GetCustomExpression Failed", ex);

            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the sender in the list named "Global Address List" by RawSenderName and returns
        /// that Exchange user's department. The entry counts only if its Name equals RawSenderName
        /// exactly; otherwise, or on any exception, the result is empty.
        /// </summary>
        private string getDepartmentForExchangeMode(InternalEMailItem email)
        {
            AddressList exchangeAddressList = null;
            AddressEntry exchangeAddressEntry = null;
            ExchangeUser exchangeUser = null;
            try
            {
                exchangeAddressList = OutlookUtils.OutlookApplication.Session.AddressLists["Global Address List"];
                exchangeAddressEntry = exchangeAddressList.AddressEntries[email.RawSenderName];
                if (exchangeAddressEntry.Name.Equals(email.RawSenderName))
                {
                    exchangeUser = exchangeAddressEntry.GetExchangeUser();
                    return exchangeUser.Department;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner getDepartmentForExchangeMode Failed", ex);
                return string.Empty;
            }
            finally
            {
                // Every COM object taken here is released in finally, whether or not the lookup
                // succeeded.
                if (exchangeAddressList != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(exchangeAddressList);
                }

                if (exchangeAddressEntry != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(exchangeAddressEntry);
                }

                if (exchangeUser != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(exchangeUser);
                }
            }
        }

        /// <summary>
        /// Reads every contact of the default Contacts folder through a Table and returns the
        /// department of the first contact whose e-mail address matches the sender. Any failure is
        /// logged and yields an empty string.
        /// </summary>
        private string GetDepartmentFromDefaultContactFolder(InternalEMailItem email)
        {
            Folder contactsFolder = null;
            Table oItems = null;

            List<InternalContact> allContacts = new List<InternalContact>();

            try
            {
                contactsFolder = (Folder)OutlookUtils.OutlookApplication.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                oItems = contactsFolder.GetTable();
                oItems.Columns.Add("FullName");
                oItems.Columns.Add("Department");
                oItems.Columns.Add("Email1Address");

                // GetArray(Int32.MaxValue) fetches every remaining row in one call, as a
                // two-dimensional array of rows by columns.
                Object[,] OL_Items_Result = oItems.GetArray(Int32.MaxValue) as Object[,];

                for (int i = 0; i < OL_Items_Result.GetLength(0); i++)
                {
                    // The three added columns are read at indexes 8, 9 and 10, after the Table's
                    // default columns. Changing the Columns.Add calls above means changing these
                    // indexes as well.
                    string contactName = OL_Items_Result[i, 8] as string;
                    string contactDepartment= OL_Items_Result[i, 9] as string;
                    string contactEmailAddress = OL_Items_Result[i, 10] as string;

                    // Contacts without an e-mail address are dropped, since they can never match a
                    // sender.
                    if (!String.IsNullOrEmpty(contactEmailAddress))
                    {
                        allContacts.Add(new InternalContact(contactName, contactEmailAddress, contactDepartment));
                    }
                }

                // Both addresses are lower-cased, so the match ignores case. With no match First()
                // throws, the catch below handles it, and the method returns an empty string.
                IEnumerable<InternalContact> matches = allContacts.Where(temp => temp.MailAddress.ToLower() == email.Sender.Address.ToLower());
                
                return matches.First().Department;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("InboxCleaner GetDepartmentFromDefaultContactFolder Failed", ex);
                return string.Empty;
            }
            finally
            {
                if (contactsFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(contactsFolder);
                }

                if (oItems != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(oItems);
                }
            }
        }

        /// <summary>
        /// Returns a category name to use as the folder name. With no category the result is empty.
        /// A single category is returned as is, without the installed-category lookup.
        /// </summary>
        private string GetPriorityForMailItem(InternalEMailItem email)
        {
            if (email.AssignedCategories.Count == 0)
            {
                return string.Empty;
            }
            else if(email.AssignedCategories.Count == 1)
            {
                return email.AssignedCategories.First();
            }
            else
            {
                // Of two categories with the same Importance the later one is kept. A category
                // missing from InstalledCategories throws; the cleaner passes installed ones only.
                SortedList categories = new SortedList();

                foreach (string category in email.AssignedCategories)
                {
                    InternalCategory temp = (InternalCategory)_ParentAddInManager.RulesManagerProp.InstalledCategories[category];
                    categories[temp.Importance] = temp;
                }

                // GetKey(0) is the smallest Importance value, because SortedList keeps its keys in
                // ascending order. Example: categories with Importance 2 and 1 give the name of
                // the one with 1.
                int highestPriority = (int)categories.GetKey(0);

                return ((InternalCategory)categories[highestPriority]).Name;
            }
        }

        /// <summary>
        /// Maps a mail to its time bucket. Every period uses the mail's
        /// ReceivedTime. An unknown period returns an empty string, which means the mail is not
        /// archived.
        /// </summary>
        private string GetTimeArhcivingFolderName(InternalEMailItem email, Enums.TimePeriodArchiving timePeriodArch)
        {
            switch (timePeriodArch)
            {
                case Enums.TimePeriodArchiving.Weekly:
                    {
                        // The week number follows the current culture's calendar, week rule and
                        // first day of week, so the same mail can fall in a different week under
                        // another culture. The result is the ReceivedTime calendar year, the WEEK
                        // resource string and the week number, separated by spaces.
                        Calendar myCal = CultureInfo.CurrentCulture.Calendar;
                        CalendarWeekRule myCWR = CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule;
                        DayOfWeek myFirstDOW = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                        int weekOfYear = myCal.GetWeekOfYear(email.ReceivedTime, myCWR, myFirstDOW);
                        return email.ReceivedTime.Year + " " + ResourceManager.GetString(Enums.ResourcesStrings.WEEK) + " " + weekOfYear;
                    }
                case Enums.TimePeriodArchiving.Monthly:
                    {
                        // Month names come from the current culture; under English cultures a mail
                        // received in March 2024 gives "2024 March".
                        return string.Format("{0:yyyy MMMM}", email.ReceivedTime);
                    }
                case Enums.TimePeriodArchiving.Quarterly:
                    {
                        // Months 1 to 3, 4 to 6, 7 to 9 and 10 to 12 map to Q1 to Q4, so a mail
                        // received in May 2024 gives "2024 Q2".
                        if ((email.ReceivedTime.Month >= 1) && (email.ReceivedTime.Month <= 3))
                        {
                            return email.ReceivedTime.Year + " Q1";
                        }

                        if ((email.ReceivedTime.Month >= 4) && (email.ReceivedTime.Month <= 6))
                        {
                            return email.ReceivedTime.Year + " Q2";
                        }

                        if ((email.ReceivedTime.Month >= 7) && (email.ReceivedTime.Month <= 9))
                        {
                            return email.ReceivedTime.Year + " Q3";
                        }

                        if ((email.ReceivedTime.Month >= 10) && (email.ReceivedTime.Month <= 12))
                        {
                            return email.ReceivedTime.Year + " Q4";
                        }

                        return string.Empty;
                    }
                case Enums.TimePeriodArchiving.Yearly:
                    {
                        return email.ReceivedTime.Year.ToString();
                    }
                case Enums.TimePeriodArchiving.FiscalYear:
                    {
                        string subFolderName = string.Empty;

                        // Like the other periods, the fiscal year is the one the mail was received
                        // in.
                        int emailDate = email.ReceivedTime.Month;
                        // Only the months of the configured start and end dates are used; their
                        // days and years are ignored. A start month equal to the end month counts
                        // as a fiscal year within the calendar year.
                        int fiscalStart = GlobalSettings.GeneralOptions.FiscalYearStartDate.Month;
                        int fiscalEnd = GlobalSettings.GeneralOptions.FiscalYearEndDate.Month;

                        // Example: the fiscal year starts in October and ends in September. A mail
                        // received in November 2023 goes to FY2024 with end-year numbering and
                        // FY2023 without it; one received in March 2024 goes to FY2024 with end-year
                        // numbering and FY2023 without it.
                        if (fiscalStart > fiscalEnd)     // Fiscal year cross calender year
                        {
                            if (emailDate >= fiscalStart)    // In the tail
                            {
                                if (GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering)
                                {
                                    subFolderName = "FY" + (email.ReceivedTime.Year + 1);
                                }
                                else
                                {
                                    subFolderName = "FY" + email.ReceivedTime.Year;
                                }
                            }
                            else    // In the head
                            {
                                if (GlobalSettings.GeneralOptions.FiscalYearUsesEndYearNumbering)
                                {
                                    subFolderName = "FY" + email.ReceivedTime.Year;
                                }
                                else
                                {
                                    subFolderName = "FY" + (email.ReceivedTime.Year - 1);
                                }
                            }
                        }
                        else    // Fiscal year within calendar year
                        {
                            // When the fiscal year sits inside the calendar year, the year is
                            // the mail's year, whatever the numbering setting is.
                            return "FY" + email.ReceivedTime.Year;
                        }

                        return subFolderName;
                    }

                default:
                    break;
            }

            return string.Empty;
        }
        #endregion

        #region Support Archiving Methods

        /// <summary>
        /// Cleans oFolder and all its subfolders on a new thread. Returns false without doing
        /// anything while a clean is flagged as running, and true once the thread is started. The
        /// lock in InternalCleanInbox keeps this clean and the worker loop from running at the same
        /// time.
        /// </summary>
        public bool CleanFolder(Folder oFolder)
        {
            if (_IsCleaning)
            {
                return false;
            }

            // A background thread does not keep the process alive when Outlook exits.
            Thread cleanerThread = new Thread(InternalCleanFolderRecursive);
            cleanerThread.Name = "TorleRen Inbox Cleaner";
            cleanerThread.IsBackground = true;
            cleanerThread.Start(oFolder);
            return true;
        }

        public void CleanDefaultInbox()
        {
            // The Inbox folder object is handed to the cleaning thread, which releases it when
            // done.
            Folder inboxFolder = (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
            CleanFolder(inboxFolder);
        }

        /// <summary>
        /// Cleans the folder, then each child depth-first, releasing each child after its subtree
        /// and the folder itself at the end. An exception stops the walk of the folders still left.
        /// It is logged and not rethrown, because an unhandled exception on a thread would end the
        /// process.
        /// </summary>
        private void InternalCleanFolderRecursive(object oFolderObj)
        {
            try
            {
                Folder inboxFolder = (Folder)oFolderObj;
                InternalCleanInbox(inboxFolder);
                if (inboxFolder.Folders.Count > 0)
                {
                    foreach (Folder f in inboxFolder.Folders)
                    {
                        InternalCleanFolderRecursive(f);
                        if (f != null)
                        {
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(f);
                        }
                    }
                }

                if (inboxFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner InternalCleanFolderRecursive", ex);
            }
        }

        /// <summary>
        /// Everything runs inside the lock on AddInManager.MainAppSyncObj, so the worker loop and
        /// CleanFolder threads never move mail at the same time.
        /// </summary>
        private void InternalCleanInbox(object oFolderObj)
        {
            Folder archiveFolder = null;
            Folder inboxFolder = null;

            try
            {
                lock (AddInManager.MainAppSyncObj)
                {
                    inboxFolder = (Folder)oFolderObj;

                    // Set inside the lock and cleared in finally, so it is true only while this
                    // one folder is cleaned; in a recursive clean it returns to false between
                    // folders.
                    _IsCleaning = true;

                    LogWriter.GetLogger().WriteInfo("Begin InboxCleaner CleanInbox");

                    DateTime archiveEMailsStartTime = DateTime.MinValue;
                    List<InternalEMailItem> readEmails = new List<InternalEMailItem>();
                    if (GlobalSettings.InboxCleanerOptions.ArchiveReadEmails)
                    {
                        // Example: with DaysToArchiveReadEmails = 30, read mail received on or
                        // before this moment 30 days ago is selected.
                        archiveEMailsStartTime = DateTime.Now.AddDays(-GlobalSettings.InboxCleanerOptions.DaysToArchiveReadEmails);
                        readEmails = RetrieveInboxMailRawData(inboxFolder, archiveEMailsStartTime, false);
                    }

                    // Unread mail uses its own age limit and is appended to the same list, so both
                    // kinds go through one archive pass.
                    if (GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails)
                    {
                        archiveEMailsStartTime = DateTime.Now.AddDays(-GlobalSettings.InboxCleanerOptions.DaysToArchiveUnreadEmails);
                        if (readEmails == null)
                        {
                            readEmails = RetrieveInboxMailRawData(inboxFolder, archiveEMailsStartTime, true);
                        }
                        else
                        {
                            readEmails.AddRange(RetrieveInboxMailRawData(inboxFolder, archiveEMailsStartTime, true));
                        }
                    }

                    if (readEmails != null && readEmails.Count > 0)
                    {
                        LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner Found {0} mails in Folder {1} to Archive", readEmails.Count.ToString(), inboxFolder.Name));

                        // Paths are computed before the archive root is opened, and mails without
                        // a path are dropped here.
                        List<ArchiveRequestResult> archiveRequestResultList = GetArchiveFolder(readEmails);
                        bool isPST = false;
                        archiveFolder = GetOrCreateArchiveFolder(out isPST);

                        if (archiveFolder != null)
                        {
                            LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner Mails will be archived from Folder {0} to folder {1}", inboxFolder.FullFolderPath,
                                                                          archiveFolder.FullFolderPath));
                            int folderSize = -1;
                            // When the store is at the size limit nothing moves, but
                            // LastArchiveDate is still updated below, so the worker waits another
                            // hour before trying again.
                            if (CheckFolderStoreSize(archiveFolder, out folderSize))
                            {
                                Archive(archiveFolder, archiveRequestResultList, isPST);
                            }
                            // Set only when mail was found and the archive root opened; otherwise
                            // the worker tries again on its next qualifying pass.
                            GlobalSettings.InboxCleanerOptions.LastArchiveDate = DateTime.Now;
                        }
                    }

                    LogWriter.GetLogger().WriteInfo("End InboxCleaner CleanInbox");
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner CleanInbox", ex);
            }
            finally
            {
                // inboxFolder is not released here; the callers release it.
                _IsCleaning = false;
                if (archiveFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(archiveFolder);
                }
            }
        }

        /// <summary>
        /// Reports the archive store's size in whole gigabytes and returns false once it reaches
        /// 19. Only data-file stores are measured; other stores, and files under 1 GB, give size -1
        /// and true. Example: a 20,401,094,656-byte file shifted right by 30 gives 19, so archiving
        /// is refused, while a 5.5 GB file gives 5 and true.
        /// </summary>
        public bool CheckFolderStoreSize(Folder archiveFolder, out int size)
        {
            string size1 = string.Empty;
            int size2 = -1;
            if (archiveFolder.Store.IsDataFileStore)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(archiveFolder.Store.FilePath);
                if (fi.Length >= (1024 * 1024 * 1024))
                {

                    // Shifting right by 30 divides by 2^30 and rounds down, so a 19.9 GB file
                    // still reports 19.
                    size1 = string.Format("{0} GB", fi.Length >> 30);
                    LogWriter.GetLogger().WriteInfo(string.Format("Archive PST folder {0} size: {1}", archiveFolder.Store.FilePath, size1));
                    size2 = (int)(fi.Length >> 30);
                    //check if the archive pst is beyond the 20Gb max size
                    size = size2;
                    if (size2 >= 19)
                    {
                        return false;
                    }
                }
            }

            size = size2;
            return true;
        }

        /// <summary>
        /// Runs on the worker thread until cancellation is requested. Each pass reads the idle time
        /// and the minutes since the last archive, cleans the default Inbox when both thresholds
        /// are passed, then sleeps five minutes. The try block sits outside the loop, so one
        /// exception ends the loop.
        /// </summary>
        private void InboxCleanerTimerCallback(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                while (!worker.CancellationPending)
                {
                    LogWriter.GetLogger().WriteInfo("Begin InboxCleaner InboxCleanerTimerCallback Iteration");
                    uint IdleTime = GlobalSettings.GetIdleTime();
                    uint TimeFromLastArchive = (uint)(DateTime.Now - GlobalSettings.InboxCleanerOptions.LastArchiveDate).TotalMinutes;

                    // Both conditions must hold: more than 60 minutes since LastArchiveDate and
                    // more idle time than MIN_IDLE_TIME. Example: a last archive 45 minutes ago
                    // skips the pass even if the user is idle.
                    if (TimeFromLastArchive > 60 && IdleTime > MIN_IDLE_TIME)
                    {
                        Folder inboxFolder = (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
                        if (GlobalSettings.InboxCleanerOptions.AutomaticArchivingEnabled)
                        {
                            AddInManager.Instance.SendTrayNotification(Enums.ResourcesStrings.NOT_CLEANER_STARTED, true);
                            InternalCleanInbox(inboxFolder);
                            AddInManager.Instance.SendTrayNotification(Enums.ResourcesStrings.NOT_CLEANER_ENDED, true);
                        }
                        // The Inbox item count is recorded for today's date on every qualifying
                        // pass, even when automatic archiving is off. It is read after cleaning,
                        // so it counts what is left.
                        _ParentAddInManager.CacheManagerProp.UpdateInboxMail(DateTime.Now.Date, inboxFolder.Items.Count);
                        LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner UpdateInboxMail reporting {0}", inboxFolder.Items.Count.ToString()));
                        if (inboxFolder != null)
                        {
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                        }
                    }
                    LogWriter.GetLogger().WriteInfo("End InboxCleaner InboxCleanerTimerCallback Iteration");
                    System.Threading.Thread.Sleep(TimeSpan.FromMinutes (5));
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner InboxCleanerTimerCallback", ex);
            }
        }

        /// <summary>
        /// Returns null when the folder has no items at all. Otherwise it returns a list, possibly
        /// empty, of mail rows received on or before startTime with the requested UnRead state,
        /// newest first. The rows come from a Table, so no item is opened here.
        /// </summary>
        private List<InternalEMailItem> RetrieveInboxMailRawData(Folder inboxFolder, DateTime startTime, bool isUnRead)
        {
            Object[,] olItemsResult = null;
            Table oItems = null;

            try
            {
                List<InternalEMailItem> mailsRawData = new List<InternalEMailItem>();

                if (inboxFolder.Items.Count > 0)
                {
                    // startTime is written in the current culture's "g" format and the bool as
                    // True or False, and Outlook parses both in the filter.
                    string filter = "[ReceivedTime] <= '" + startTime.ToString("g") + "' AND [UnRead] = " + isUnRead.ToString();
                    oItems = inboxFolder.GetTable(filter);
                    oItems.Columns.Add("ReceivedTime");
                    oItems.Columns.Add("UnRead");
                    oItems.Columns.Add("SentOnBehalfOfName");
                    oItems.Columns.Add("Categories");
                    // The second argument true sorts in descending order, so the newest matching
                    // mail comes first.
                    oItems.Sort("[ReceivedTime]", true);
                    olItemsResult = oItems.GetArray(Int32.MaxValue) as Object[,];

                    if (olItemsResult != null)
                    {
                        for (int i = 0; i < olItemsResult.GetLength(0); i++)
                        {
                            // Any column 4 value other than exactly IPM.Note skips the row,
                            // including longer values that start with it.
                            if (olItemsResult[i, 4].ToString() != "IPM.Note")
                                continue;

                            // The column 8 value is split on commas, and each trimmed piece is
                            // kept only if it is an installed category. Example: "Red, Unknown"
                            // keeps only Red when Unknown is not installed. GetPriorityForMailItem
                            // relies on this filtering when it looks categories up.
                            string itemSenderUserName = olItemsResult[i, 8] == null ? string.Empty : olItemsResult[i, 8].ToString();

                            List<string> assignedCategories = new List<string>();
                            if (!String.IsNullOrEmpty(itemSenderUserName))
                            {
                                string[] allCatergories = itemSenderUserName.Split(',');

                                foreach (string category in allCatergories)
                                {
                                    if (_ParentAddInManager.RulesManagerProp.InstalledCategories.Contains(category.Trim()))
                                    {
                                        assignedCategories.Add(category.Trim());
                                    }
                                }
                            }

                            List<InternalRecipient> recipients = new List<InternalRecipient>();
                            // Recipient details are fetched only when column 7 holds text, and
                            // only the first result reaches the mail item; otherwise null is
                            // passed.
                            if (!string.IsNullOrEmpty(olItemsResult[i, 7]as string))
                            {
                                recipients = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(inboxFolder, inboxFolder.StoreID, olItemsResult[i, 0].ToString(), olItemsResult[i, 7].ToString(), false, 0, OlItemType.olMailItem, false, olItemsResult[i, 7].ToString());
                            }
                            // A missing column 5 value becomes one day before DateTime.MaxValue
                            // instead of null.
                            InternalEMailItem mailItem = new InternalEMailItem(olItemsResult[i, 0].ToString(),
                                                                               string.IsNullOrEmpty(olItemsResult[i, 1] as string) ? "" : olItemsResult[i, 1].ToString(),
                                                                               olItemsResult[i, 5] != null ? (DateTime)olItemsResult[i, 5] : (DateTime.MaxValue.Subtract(TimeSpan.FromDays(1))),
                                                                               string.IsNullOrEmpty(olItemsResult[i, 7] as string) ? "" : olItemsResult[i, 7].ToString(),
                                                                               assignedCategories,
                                                                               recipients.Count > 0 ? recipients.First() : null
                                                                               );
                            mailsRawData.Add(mailItem);
                        }
                    }

                    return mailsRawData;
                }

                return null;
            }
            finally
            {
                if (oItems != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(oItems);
                }
            }
        }

        /// <summary>
        /// Opens the configured archive root by its entry and store IDs. If the root's name equals
        /// a store's display name, the mail goes into a child named by the ARCHIVE_FOLDER resource,
        /// created as a mail folder when absent, and isPST is true. Otherwise the root itself is
        /// returned.
        /// </summary>
        private Folder GetOrCreateArchiveFolder(out bool isPST)
        {
            Folder archiveFolder = (Folder)_Application.Session.GetFolderFromID(GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId, GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderStoreId);
            isPST = false;

            if (archiveFolder != null)
            {
                string archiveFolderName = archiveFolder.Name;
                // The check is by name only: IsPSTFolder compares the folder name with the display
                // names of the stores.
                if (IsPSTFolder(archiveFolder.Name))
                {
                    isPST = true;
                    Folder pstArchiveFolder = IsFolderExitst(archiveFolder, ResourceManager.GetString(Enums.ResourcesStrings.ARCHIVE_FOLDER));
                    if (pstArchiveFolder == null)
                    {
                        pstArchiveFolder = (Folder)archiveFolder.Folders.Add(ResourceManager.GetString(Enums.ResourcesStrings.ARCHIVE_FOLDER), OlDefaultFolders.olFolderInbox);
                    }
                    return pstArchiveFolder;
                }
                
                return archiveFolder;
            }

            return null;
        }

        /// <summary>
        /// Check if the folder is a PST folder
        /// </summary>
        public bool IsPSTFolder(string folderName)
        {
            //Loop through the stores in the current folder.
            for (int i = 1; i <= _Application.Session.Stores.Count; i++)
            {
                // The Stores collection is 1-based, so the loop runs from 1 to Count.
                // Public-folder stores never match, and Exchange mailboxes are skipped unless the
                // add-in is connected to Exchange. Any other store matches when its DisplayName
                // equals folderName exactly, case included. A failure on one store is logged and
                // the loop moves on.
                try
                {
                    Store store = _Application.Session.Stores[i];

                    //Check for only the PST stores and active (if in Exchange mode)
                    if (store.ExchangeStoreType != OlExchangeStoreType.olExchangePublicFolder)
                    {
                        if (store.ExchangeStoreType == OlExchangeStoreType.olExchangeMailbox || store.ExchangeStoreType == OlExchangeStoreType.olPrimaryExchangeMailbox)
                        {
                            if (!AddInManager.IsConnectedToExchange)
                            {
                                continue;
                            }
                        }
                        if (folderName.Equals(store.DisplayName))
                        {
                            return true;
                        }
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(store);
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("InboxCleaner IsPSTFolder specifc store failed", ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Searches only the direct children of rootFolder, compares names in lower case, and
        /// returns the first match or null.
        /// </summary>
        private Folder IsFolderExitst(Folder rootFolder, string folderToFind)
        {

            if (rootFolder.Folders.Count > 0)
            {
                foreach (Folder folder in rootFolder.Folders)
                {
                    if (folder.Name.ToLower().Equals(folderToFind.ToLower()))
                    {
                        return folder;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Moves each mail into the folder tree named by its path under f, creating folders as
        /// needed. Path segments map to levels by position, and levels 2 and 3 apply only when they
        /// are enabled and present. Most failures are logged and the next mail is tried; an
        /// AccessViolationException stops the whole run.
        /// </summary>
        private void Archive(Folder f, List<ArchiveRequestResult> archiveMailRules, bool isPST)
        {
            Folder subFolder = null;
            foreach (ArchiveRequestResult archRule in archiveMailRules)
            {
                try
                {
                    LogWriter.GetLogger().WriteInfo(string.Format("Creating Folder structure {0}", archRule.FolderName));
                    // Example: "2024 Q1\John" splits into two segments, and empty segments from a
                    // trailing backslash are dropped.
                    string[] folders = archRule.FolderName.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    subFolder = GetArchiveFolderByArchiveMode(f, folders[0], GlobalSettings.InboxCleanerOptions.ArchiveMode);

                    if (GlobalSettings.InboxCleanerOptions.IsLevel2Enabled && folders.Length > 1)
                    {
                        subFolder = GetArchiveFolderByArchiveMode(subFolder, folders[1], GlobalSettings.InboxCleanerOptions.ArchiveModeLevel2);
                    }

                    if (GlobalSettings.InboxCleanerOptions.IsLevel3Enabled && folders.Length > 2)
                    {
                        subFolder = GetArchiveFolderByArchiveMode(subFolder, folders[2], GlobalSettings.InboxCleanerOptions.ArchiveModeLevel3);
                    }

                    if (subFolder != null)
                    {
                        LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner Archive archFolder = {0}", subFolder.FullFolderPath));
                        // The cache is updated with the target folder before the mail is fetched
                        // and moved.
                        AddInManager.Instance.CacheManagerProp.UpdateUserArchiveInfo(subFolder.EntryID, subFolder.StoreID, subFolder.Name, archRule.MailItem.Sender.Address);
                        AddInManager.Instance.CacheManagerProp.UpdateSubjectArchiveInfo(subFolder.EntryID, subFolder.StoreID, subFolder.Name, archRule.MailItem.Subject);
                        MailItem mailItem = (MailItem)_Application.Session.GetItemFromID(archRule.MailItem.EntryId, archRule.MailItem.ParentFolderStoreId);
                        if (mailItem != null)
                        {
                            mailItem.Move(subFolder);
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                        }

                        TorleRen.Utils.ComUtils.FinalReleaseComObject(subFolder);
                    }
                }
                catch (AccessViolationException addr)
                {
                    LogWriter.GetLogger().WriteError("Failed InboxCleaner Archive AccessViolationException",addr);
                    return;
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("Failed InboxCleaner Archive", ex);
                }
            }
        }

        /// <summary>
        /// Returns the child of f named newFolderName, creating it as a mail folder that shows its
        /// unread count. In OneFolder mode the name is ignored and f itself is returned, so that
        /// level adds no folder.
        /// </summary>
        private Folder GetArchiveFolderByArchiveMode(Folder f, string newFolderName, Enums.AutoArchiveMode autoMode)
        {
            Folder subFolder = null;
            if (autoMode != Enums.AutoArchiveMode.OneFolder)
            {
                if ((subFolder = IsFolderExitst(f, newFolderName)) == null)
                {
                    LogWriter.GetLogger().WriteInfo(string.Format("InboxCleaner Archive - Creating Folder {0}", newFolderName));
                    subFolder = (Folder)f.Folders.Add(newFolderName, OlDefaultFolders.olFolderInbox);
                    subFolder.ShowItemCount = OlShowItemCount.olShowUnreadItemCount;
                }
            }
            else
            {
                subFolder = f;
            }

            return subFolder;
        }

        /// <summary>
        /// Moves the mail of sourceFolder and its subfolders back to the default Inbox. sourceFolder
        /// is released afterwards, so the caller must not reuse it.
        /// </summary>
        public void ReturnItemsToInbox(Folder sourceFolder)
        {
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin InboxCleaner ReturnItemsToInbox");
                // Mail is moved from sourceFolder's tree into the account's default Inbox, and the
                // Inbox object is released after the move.
                Folder inboxFolder = (Folder)AddInManager.Instance.GetAccountDefualtFolder(OlDefaultFolders.olFolderInbox);
                InternalMoveItemsToInboxFolder(sourceFolder, inboxFolder);

                if (inboxFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
                }

                LogWriter.GetLogger().WriteInfo("End InboxCleaner ReturnItemsToInbox");
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner ReturnItemsToInbox", ex);
            }
            finally
            {
                if (sourceFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(sourceFolder);
                }
            }
        }

        /// <summary>
        /// Walks the child folders first. A child whose DefaultItemType is mail has its items moved
        /// and its own subtree processed; a child of any other type is skipped together with
        /// everything below it. Each child is released after its turn. One try block covers the
        /// whole walk, so the first error stops it.
        /// </summary>
        private void InternalMoveItemsToInboxFolder(Folder f, Folder targetFolder)
        {
            try
            {
                if (f.Folders.Count > 0)
                {
                    foreach (Folder folder in f.Folders)
                    {
                        if (folder.DefaultItemType == OlItemType.olMailItem)
                        {
                            // The mail subfolder's own items, then its subfolders through the
                            // recursion.
                            foreach (var item in folder.Items.Cast<object>().ToList())
                            {
                                // The items are copied to a list before moving, so a move does not
                                // change the collection being enumerated. Items that are not mail
                                // stay where they are but are still released.
                                if (item is MailItem)
                                {
                                    ((MailItem)item).Move(targetFolder);
                                }
                                if (item != null)
                                {
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                                }
                                
                            }

                            InternalMoveItemsToInboxFolder(folder, targetFolder);
                        }
                        
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(folder);
                    }
                }

                // The folder's own mail is moved too; items that are not mail stay.
                foreach (var item in f.Items.Cast<object>().ToList())
                {
                    if (item is MailItem)
                    {
                        ((MailItem)item).Move(targetFolder);
                    }
                    if (item != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                    }
                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed InboxCleaner InternalMoveItemsToInboxFolder", ex);
            }
        }

        #endregion
        #endregion
    }
}
