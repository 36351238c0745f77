/*
 * Wraps one TorleRenDS data set behind a public API for folders, mail and appointment items,
 * recipients, categories, rules, archive folders and settings. The constructor creates and
 * initialises that data set before any other member can run, and every later call goes to that
 * same instance, so all state lives in TorleRenDS rather than in this class. Each method makes
 * exactly one call on the data set, so results, side effects and exceptions all come from
 * TorleRenDS. Dispose releases the data set through InternalDispose, and DatabaseConnection hands
 * callers the data set's SQLite connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Data
{
    /// <summary>
    /// Thin facade over a single TorleRenDS instance. Every call is forwarded unchanged, so return
    /// values and failure behaviour are whatever TorleRenDS gives.
    /// </summary>
    public class OutlookDataManager
    {
        /// <summary>
        /// One data set per manager. Everything read or written through this object goes to the
        /// same TorleRenDS, and nothing here shares it with other managers.
        /// </summary>
        private TorleRenDS outlookDsInfo = new TorleRenDS();

        /// <summary>
        /// Initialize runs once here, before any caller can reach the other members, so every
        /// forwarding method works on a data set that has already been initialised; if Initialize
        /// throws, the constructor fails and no manager exists.
        /// </summary>
        public OutlookDataManager()
        {
            outlookDsInfo.Initialize();
        }
        /// <summary>
        /// Nothing in this class catches exceptions, so a failure inside TorleRenDS reaches the
        /// caller directly instead of becoming a false return value.
        /// </summary>
        public bool InsertCachedRecipient(InternalRecipient r)
        {
            return outlookDsInfo.InsertCachedRecipient(r);    
        }
        public bool UpdateFolderLastIndexDate(string folderEntryId, DateTime lastIndexDate)
        {
            return outlookDsInfo.UpdateFolderLastIndexDate(folderEntryId, lastIndexDate);
        }
        public bool DeleteFolder (string entryId)
        {
            return outlookDsInfo.DeleteFolder(entryId);
        }
        /// <summary>
        /// The public name differs from the target: this calls InsertFolder, passing all ten
        /// arguments in the order they were received.
        /// </summary>
        public bool InsertFolderData(string EntryId, string name, string desc, string folderfullPath, int folderType, string storeId, bool isShared, string shareFolderName, DateTime lastIndexDate, bool isDeffered)
        {
            return outlookDsInfo.InsertFolder(EntryId, name, desc, folderfullPath, folderType, storeId, isShared, shareFolderName, lastIndexDate, isDeffered);
        }
        /// <summary>
        /// Forwards to InsertMailItem with all sixteen arguments in the same order; the categories
        /// list is handed over as the same reference the caller passed.
        /// </summary>
        public bool InsertMailData(string entryId,
                                      string subject,
                                      DateTime creationTime,
                                      string messageClass,
                                      string senderMailAddress,
                                      DateTime recievedTime,
                                      int importance,
                                      bool hasAttachments,
                                      bool unRead,
                                      int size,
                                      DateTime sentOn,
                                      string folderEntryId,
                                      string folderStoreId,
                                      List<string> categories,
                                      string conversationIndex,
                                      string conversationTopic
                                      )
        {
            return outlookDsInfo.InsertMailItem(entryId, subject, creationTime, messageClass, senderMailAddress, recievedTime, importance, hasAttachments, unRead, size, sentOn, folderEntryId, folderStoreId, categories, conversationIndex, conversationTopic);
        }
        /// <summary>
        /// Forwards to InsertAppointmentItem with all nineteen arguments in the order received,
        /// including busyStatus and sensitivity as short values.
        /// </summary>
        public bool InsertAppointmentData(string entryId,
											 string subject,
											 DateTime creationTime,
											 string messageClass,
											 bool isRecurring,
											 DateTime startTime,
											 DateTime endTime,
											 int duration,
                                             int importance,
											 string parentFolderEntryId,
											 string parentFolderStoreId,
											 string organizer,
											 int numOfOccurrences,
                                             short busyStatus,
                                             short sensitivity,
                                             List<string> categories,
                                             bool isAllDayEvent,
                                             string conversationIndex,
                                             string conversationTopic
                                             )
        {
            return outlookDsInfo.InsertAppointmentItem(entryId, subject, creationTime, messageClass, isRecurring, startTime, endTime, duration, importance, parentFolderEntryId, parentFolderStoreId, organizer, numOfOccurrences, busyStatus, sensitivity, categories, isAllDayEvent, conversationIndex, conversationTopic);
        }
        /// <summary>
        /// The class does not implement IDisposable, so a using block will not call this and
        /// callers must call it themselves. Afterwards the field still refers to the same data set,
        /// and nothing here prevents further calls on it.
        /// </summary>
        public void Dispose()
        {
            outlookDsInfo.InternalDispose();
        }
        /// <summary>
        /// Returns nothing, so callers learn of a failure only through an exception from
        /// TorleRenDS.
        /// </summary>
        public void ClearDataStores()
        {
           outlookDsInfo.ClearDataStores();
        }
        public void ClearCalendarDataStores()
        {
            outlookDsInfo.ClearCalendarDataStores();
        }
        /// <summary>
        /// The arguments are passed in a different order from this method's own parameter list:
        /// entryId goes before address, then itemType, isOptional, index and recipDispType. Any
        /// change to either signature must keep this mapping in step.
        /// </summary>
        public void InsertRecipient(string parrentEntryId,
                                      string name,
                                      string address,
                                      string entryId,
                                      bool isOptional,
                                      int recipDispType,
                                      int itemType,
                                      int index,
                                      DateTime appStartTime,
                                      bool isCC,
                                      bool isBCC,
                                      ToEnumeration toState)
        {
            outlookDsInfo.InsertRecipient(parrentEntryId, name, entryId, address, itemType, isOptional, index, recipDispType, appStartTime, isCC, isBCC, toState);
        }
        /// <summary>
        /// Void like the archive variants below, so results can only be read back through the query
        /// methods afterwards.
        /// </summary>
        public void AggregateResults()
        {
            outlookDsInfo.AggregateResults();
        }
        /// <summary>
        /// Returns the same RecipientsContainer type that PersistCachedRecipients accepts, so a
        /// caller can load the cache, change it and hand it back.
        /// </summary>
        public RecipientsContainer GetCachedRecipients()
        {
            return outlookDsInfo.GetCachedRecipients();
        }
        public bool ResetIgnoreUsers()
        {
            return outlookDsInfo.ResetIgnoreUsers();
        }
        public bool ResetIgnoredMeetingList()
        {
            return outlookDsInfo.ResetIgnoredMeetingList();
        }
        /// <summary>
        /// The returned table is a type nested inside TorleRenDS, so callers of this and the other
        /// table getters depend on that data set's types directly.
        /// </summary>
        public TorleRenDS.CachedRecipientsDataTable GetIgnoredUsersList()
        {
            return outlookDsInfo.GetIgnoredUsersList();
        }
        public bool UpdateAppointmentIgnoreState(string entryId, bool ignore)
        {
            return outlookDsInfo.UpdateAppointmentIgnoreState(entryId, ignore);
        }
        public bool UpdateDomainIgnoreState(string domain, bool ignore)
        {
            return outlookDsInfo.UpdateDomainIgnoreState(domain, ignore);
        }
        public TorleRenDS.CalendarIndexDataTable GetIgnoredAppointments()
        {
            return outlookDsInfo.GetIgnoredAppointments();
        }
        public TorleRenDS.tblDomainInfoDataTable GetIgnoredDomains()
        {
            return outlookDsInfo.GetIgnoredDomains();
        }
        public bool UpdateIgnoreRecipient(string recipId, bool ignore)
        {
            return outlookDsInfo.UpdateIgnoreRecipient(recipId, ignore);
        }
        /// <summary>
        /// This overload is selected by an AnalysisType and a mail address and sets one recipient's
        /// importance value.
        /// </summary>
        public bool UpdateRecipientImportance(AnalysisType anlysisType, string mailAddress, int importance)
        {
            return outlookDsInfo.UpdateRecipientImportance(anlysisType, mailAddress, importance);
        }
        /// <summary>
        /// This overload takes two ints and passes both to TorleRenDS, an old importance value and
        /// a new one; overload resolution chooses it whenever the first argument is an int rather
        /// than an AnalysisType.
        /// </summary>
        public bool UpdateRecipientImportance(int oldImportance, int importance)
        {
            return outlookDsInfo.UpdateRecipientImportance(oldImportance, importance);
        }
        public void PersistCachedRecipients(RecipientsContainer cachedRecipients)
        {
            outlookDsInfo.PersistCachedRecipients(cachedRecipients);
        }
        /// <summary>
        /// Calls GetCategories despite the different name; the non-generic Hashtable leaves keys
        /// and values untyped, so callers must cast entries.
        /// </summary>
        public Hashtable GetInstalledCategories()
        {
            return outlookDsInfo.GetCategories();
        }
        /// <summary>
        /// LoadSettings and SaveSettings take no arguments, so whatever settings state they use
        /// stays inside TorleRenDS.
        /// </summary>
        public void LoadSettings()
        {
            outlookDsInfo.LoadSettings();
        }
        public void SaveSettings()
        {
            outlookDsInfo.SaveSettings();
        }
        public bool InsertNewCategory(InternalCategory newCat)
        {
            return outlookDsInfo.InsertNewCategory(newCat);
        }
        public bool DeleteCategory(InternalCategory newCat)
        {
            return outlookDsInfo.DeleteCategory(newCat);
        }
        public bool UpdateCategory(string oldCatName, InternalCategory newCat)
        {
            return outlookDsInfo.UpdateCategory(oldCatName, newCat);
        }
        public InternalCategory GetCategoryById(string catId)
        {
            return outlookDsInfo.GetCategoryById(catId);
        }
        /// <summary>
        /// Takes a non-generic Hashtable, the same type GetRules returns, so a caller can read the
        /// rules, modify them and pass them back.
        /// </summary>
        public void UpdateRules(Hashtable installedRules)
        {
            outlookDsInfo.UpdateRules(installedRules);
        }
        public Hashtable GetRules()
        {
            return outlookDsInfo.GetRules();
        }
        public bool UpdateCategoryForMailItem(string catId, string mailItemId)
        {
            return outlookDsInfo.UpdateCategoryForMailItem(catId, mailItemId);
        }
        /// <summary>
        /// This and GetDefferedFolders both return a FoldersDataTable; only the TorleRenDS method
        /// called differs.
        /// </summary>
        public TorleRenDS.FoldersDataTable GetCachedFolders()
        {
            return outlookDsInfo.GetCachedFolders();
        }
        public TorleRenDS.FoldersDataTable GetDefferedFolders()
        {
            return outlookDsInfo.GetDefferedFolders();
        }
        public bool UpdateInboxMail(DateTime countTime, int count)
        {
            return outlookDsInfo.UpdateInboxMail(countTime, count);
        }
        /// <summary>
        /// itemType is passed as a plain int, so no check happens here that the value is
        /// meaningful.
        /// </summary>
        public bool InsertItemDomain(string entryId, string domain, int itemType)
        {
            return outlookDsInfo.InsertItemDomain(entryId, domain, itemType);
        }
        /// <summary>
        /// Both the id and the address go to TorleRenDS; this method applies no rule about which
        /// one is used.
        /// </summary>
        public InternalRecipient GetRecipient(string id, string address)
        {
            return outlookDsInfo.GetRecipient(id, address);
        }
        public InternalRecipient GetRecipientByName(string name)
        {
            return outlookDsInfo.GetRecipientByName(name);
        }
        public void UserArchiveAggregateResults()
        {
            outlookDsInfo.UserArchiveAggregateResults();
        }
        public void SubjectArchiveAggregateResults()
        {
            outlookDsInfo.SubjectArchiveAggregateResults();
        }
        /// <summary>
        /// Returns the archive folders for the given user address as a table nested inside
        /// TorleRenDS.
        /// </summary>
        public TorleRenDS.UserArchivedFoldersDataTable GetUserArchiveFolders(string userMailAddress)
        {
            return outlookDsInfo.GetUserArchiveFolders(userMailAddress);
        }
        public TorleRenDS.SubjectArchiveFoldersDataTable GetSubjectArchiveFolders(string subject)
        {
            return outlookDsInfo.GetSubjectArchiveFolders(subject);   
        }        
        public void UpdateUserArchiveInfo(string folderId, string storeId, string folderName, string userMailAddress)
        {
            outlookDsInfo.UpdateUserArchiveInfo(folderId, storeId, folderName, userMailAddress);
        }
        public void UpdateSubjectArchiveInfo(string folderId, string storeId, string folderName, string subject)
        {
            outlookDsInfo.UpdateSubjectArchiveInfo(folderId, storeId, folderName, subject);
        }
        /// <summary>
        /// Takes no arguments, so whatever rule decides which mail is affected sits inside
        /// TorleRenDS.
        /// </summary>
        public void MailRetentionOperation()
        {
            outlookDsInfo.MailRetentionOperation();
        }
        /// <summary>
        /// partName goes to TorleRenDS as given, with no trimming or validation here.
        /// </summary>
        public TorleRenDS.FoldersDataTable GetSearchedFolder(string partName)
        {
            return outlookDsInfo.GetSearchedFolder(partName);
        }
        /// <summary>
        /// There is no setter, and each read fetches TorleRenDS.DatabaseConnection again, so this
        /// manager never keeps a connection of its own.
        /// </summary>
        public SQLiteConnection DatabaseConnection
        {
            get
            {
                return outlookDsInfo.DatabaseConnection;
            }
        }
    }
}
