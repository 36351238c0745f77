/*
 * Keeps a local SQLite cache of mail, calendar, folder and recipient data, and exposes it through
 * one shared instance that most callers reach via GetCacheManager. On first use the instance
 * copies the database file into the user folder if it is missing, builds its upgrade and data
 * managers, and loads settings. Most members hand straight off to the data manager; the persist
 * methods add filtering, category-based importance updates and per-item error handling. Response
 * time, mail importance and retention run their SQL directly against the data manager's
 * connection. Recipient importance is kept both in the shared BaseManager cache, as JSON text, and
 * in the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using TorleRen.Common;
using TorleRen.Data;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using static TorleRen.Utils.GlobalSettings;
using Newtonsoft.Json;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Shared cache front end; Dispose releases the underlying data manager, which owns the
    /// database connection.
    /// </summary>
    public class CacheManager : IDisposable
    {
        /// <summary>
        /// Created in Initialize and used by nearly every member, so members must not run before
        /// the constructor finishes.
        /// </summary>
        private OutlookDataManager _OutlookDataManager;
        /// <summary>
        /// Also created in Initialize; only CopyDataFromMSCompact uses it.
        /// </summary>
        private DBUpgrade _DBUpgradeManager;
        /// <summary>
        /// Lazily created single instance; stays null until the first GetCacheManager call.
        /// </summary>
        private static CacheManager _CacheManager;
        /// <summary>
        /// The first call runs the private constructor, including the file copy and settings load;
        /// later calls return the same object. Dispose does not clear this field, so after Dispose
        /// the disposed instance is still returned.
        /// </summary>
        public static CacheManager GetCacheManager()
        {
            if (_CacheManager == null)
            {
                _CacheManager = new CacheManager();  
            }
            return _CacheManager;     
        }

        /// <summary>
        /// When the user special folder check passes, the database file is copied there if absent
        /// and ConnectionString is set to that folder path; Initialize always runs afterward,
        /// whether or not the check passed.
        /// </summary>
        private CacheManager()
        {
            LogWriter.GetLogger().WriteInfo("Begin CacheManager Constructor");
            if (HelperUtils.CheckSpecialFolder())
            {
                string specialFolder =
                   HelperUtils.UserSpecialFolderPath;
                LogWriter.GetLogger().WriteInfo(string.Format("CacheManager Constructor specialFolder={0}", specialFolder));
                // The copy only runs when the target file does not exist, so an existing user
                // database is never replaced even though the overwrite flag is true.
                if (!File.Exists(specialFolder + PluginCustomConfiguration._DBFileName))
                {
                    File.Copy(PluginCustomConfiguration.ApplicationPath + PluginCustomConfiguration._DBFileName, specialFolder + PluginCustomConfiguration._DBFileName, true);
                }
                // The value assigned is the folder path itself, not a full file path; the file
                // name is not appended here.
                PluginCustomConfiguration.ConnectionString = specialFolder;
            }

            
            // The copy and ConnectionString assignment happen before Initialize creates the data
            // managers.
            Initialize();
            LogWriter.GetLogger().WriteInfo("End CacheManager Constructor");

        }

        /// <summary>
        /// The data manager must exist before LoadSettings, because LoadSettings only forwards to
        /// it.
        /// </summary>
        private void Initialize()
        {
            LogWriter.GetLogger().WriteInfo("Begin CacheManager Initialize");
            _DBUpgradeManager = new DBUpgrade();
            _OutlookDataManager = new OutlookDataManager();

            LoadSettings();
            LogWriter.GetLogger().WriteInfo("End CacheManager Initialize");
        }
        /// <summary>
        /// Forwards to the upgrade manager created in Initialize.
        /// </summary>
        public void CopyDataFromMSCompact()
        {
            _DBUpgradeManager.CopyDataFromMSCompact();
        }
        public bool InsertCachedRecipient(InternalRecipient r)
        {
            return _OutlookDataManager.InsertCachedRecipient(r);
        }
        public RecipientsContainer GetCachedRecipients()
        {
            return _OutlookDataManager.GetCachedRecipients();
        }
        public void AggregateResults()
        {
            _OutlookDataManager.AggregateResults();
        }

        /// <summary>
        /// Forwards to ClearDataStores, with start and end entries in the log.
        /// </summary>
        public void Reset()
        {
            LogWriter.GetLogger().WriteInfo("Cache Manager Clearing Data Stores started");
            _OutlookDataManager.ClearDataStores();
            LogWriter.GetLogger().WriteInfo("Cache Manager Clearing Data Stores Ended");
        }

        /// <summary>
        /// Only the calendar stores are cleared here; Reset forwards to ClearDataStores instead.
        /// </summary>
        public void ClearCalendarDataStores()
        {
            LogWriter.GetLogger().WriteInfo("Cache Manager ClearCalendarDataStores started");
            _OutlookDataManager.ClearCalendarDataStores();
            LogWriter.GetLogger().WriteInfo("Cache Manager ClearCalendarDataStores Ended");

        }

        public bool UpdateFolderLastIndexDate(string folderEntryId, DateTime lastIndexDate)
        {
            return _OutlookDataManager.UpdateFolderLastIndexDate(folderEntryId, lastIndexDate);
        }

        public bool DeleteFolder(string entryId)
        {
            return _OutlookDataManager.DeleteFolder(entryId);
        }
        /// <summary>
        /// Flattens the folder into its fields, casting FolderItemType to int, and returns the data
        /// manager's insert result. Any exception is logged and turned into false, and the end
        /// entry is logged on every path.
        /// </summary>
        public bool PersistFolder(InternalFolder folder)
        {
            try
            {
                LogWriter.GetLogger().WriteInfo(string.Format("Begin CacheManager PersistFolder {0}", folder.ToString()));
                return _OutlookDataManager.InsertFolderData(
                    folder.EntryID,
                    folder.Name,
                    folder.Desc,
                    folder.FolderFullPath,
                    (int)folder.FolderItemType,
                    folder.StoreId,
                    folder.IsSharedFolder,
                    folder.ShareFolderName,
                    folder.LastFolderIndexDate,
                    folder.IsDeffered);

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError(string.Format("PersistFolder failed for folder {0}", folder.ToString()), ex);
                return false;
            }
            finally
            {
                LogWriter.GetLogger().WriteInfo("End CacheManager PersistFolder");

            }
        }

        /// <summary>
        /// Returns how many mails the data manager reported as inserted; the count is only raised
        /// on a true insert result. Mails with no sender or an empty sender address are skipped
        /// without any log entry. Exceptions are caught per mail, so one failed mail does not stop
        /// the rest. The recipient, domain and importance steps run only after a successful mail
        /// insert.
        /// </summary>
        public int PersistMailsItemsInFolder(List<InternalEMailItem> mails)
        {
            int count = 0;
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin CacheManager PersistMailsItemsInFolder");
                foreach (InternalEMailItem mail in mails)
                {
                    // Both sender checks are needed because the sender address is used for the
                    // insert, the cache lookup and the domain comparison below.
                    if (mail.Sender != null && !string.IsNullOrEmpty(mail.Sender.Address))
                    {
                        try
                        {
                            if (_OutlookDataManager.InsertMailData(
                                mail.EntryId,
                                mail.Subject,
                                mail.CreationTime,
                                mail.MessageClass,
                                mail.Sender.Address,
                                mail.ReceivedTime,
                                (int)mail.Importance,
                                mail.HasAttachments,
                                mail.UnRead,
                                mail.Size,
                                mail.SentOn,
                                mail.ParentFolderEntryId,
                                mail.ParentFolderStoreId,
                                mail.AssignedCategories,
                                mail.ConversationIndex,
                                mail.ConversationTopic
                                ))
                            {
                                // The count rises before the follow-up inserts, so a mail still
                                // counts even if a later domain insert throws.
                                count++;
                                LogWriter.GetLogger().WriteInfo(string.Format("Persisted Mail Item: {0}", mail.ToString()));
                                // calculate recipient importance - begin
                                InternalCategory cat;
                                InternalRecipient cachedRecipient;

                                // Each assigned category id is looked up; ids with no matching
                                // category are ignored. When several categories match, each one
                                // overwrites MailImportance in turn, so the last matching category
                                // in the list decides the stored value.
                                foreach (string categoryId in mail.AssignedCategories)
                                {
                                    cat = _OutlookDataManager.GetCategoryById(categoryId);
                                    if (cat != null)
                                    {
                                        cachedRecipient = null;
                                        // Senders in the shared cache are updated only in memory:
                                        // the JSON text is deserialized, changed and serialized
                                        // back under the recipient's own Address. The database is
                                        // not updated on this path.
                                        if (BaseManager.CachedRecipients.RecipientsByAddress.Contains(mail.Sender.Address))
                                        {
                                            cachedRecipient = JsonConvert.DeserializeObject<InternalRecipient>(BaseManager.CachedRecipients.RecipientsByAddress[mail.Sender.Address].ToString());
                                            cachedRecipient.MailImportance = cat.Importance;
                                            BaseManager.CachedRecipients.RecipientsByAddress[cachedRecipient.Address] = JsonConvert.SerializeObject(cachedRecipient);
                                        }
                                        else
                                        {
                                            // Senders not in the cache are looked up by display
                                            // name. The database update runs only when a recipient
                                            // is found and its importance actually differs, which
                                            // avoids a write for every mail from the same sender.
                                            cachedRecipient = GetRecipientByName(mail.Sender.Name);
                                            if (cachedRecipient != null && cachedRecipient.MailImportance != cat.Importance)
                                            {
                                                cachedRecipient.MailImportance = cat.Importance;
                                                UpdateRecipientImportance(AnalysisType.Email, mail.Sender.Address, cat.Importance);
                                            }
                                        }
                                    }
                                }
                                // calculate recipient importance - end

                                foreach (InternalRecipient recipient in mail.Recipients)
                                {
                                    try
                                    {
                                        // Here 0 marks a mail recipient; the appointment paths
                                        // pass 1. The mail's ReceivedTime is stored as the
                                        // recipient's time.
                                        _OutlookDataManager.InsertRecipient(
                                            mail.EntryId,
                                            recipient.Name,
                                            recipient.Address,
                                            recipient.EntryId,
                                            false,
                                            (int)recipient.RecipDispType,
                                            0,
                                            recipient.Index,
                                            mail.ReceivedTime,
                                            recipient.IsCC,
                                            recipient.IsBCC,
                                            CalcRecipientToState(recipient)    // To/CC/BCC for Mails.
                                            );
                                        LogWriter.GetLogger().WriteInfo(string.Format("Persisted Mail Item recipient: {0}", recipient.ToString()));

                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.GetLogger().WriteError(string.Format("Persist Mail {0} With Recip {1} Faild", mail.ToString(), recipient.ToString()), ex);
                                    }
                                }

                                // Domain rows are written with item type 0 for mail.
                                foreach (string domain in mail.Domains)
                                {
                                    _OutlookDataManager.InsertItemDomain(mail.EntryId, domain, 0);
                                }

                                // in case the message is sent from another mailbox that the user is delegated as a manager of, adding the mail's domain to the domain table, otherwise the received mails from this delegated person will be lacking a domain
                                if (!AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress.Equals(mail.Sender.Address))
                                {
                                    _OutlookDataManager.InsertItemDomain(mail.EntryId, mail.Sender.Domain, 0);
                                }

                            }
                        }

                        catch (Exception ex)
                        {
                            LogWriter.GetLogger().WriteError("Persist Mail Failed", ex);
                        }

                    }

                }
                
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("PersistMailsItemsInFolder failed", ex);

            }
            LogWriter.GetLogger().WriteInfo("End CacheManager PersistMailsItemsInFolder");
            return count;
        }

        /// <summary>
        /// Picks the first flag that is set, in the order To, CC, BCC. A recipient with both IsCC
        /// and IsBCC set gets CC, and one with no flag set falls back to To.
        /// </summary>
        private ToEnumeration CalcRecipientToState(InternalRecipient r)
        {
            if (r.IsTo)
                return ToEnumeration.To;
            else if (r.IsCC)
                return ToEnumeration.CC;
            else if (r.IsBCC)
                return ToEnumeration.BCC;
            else
                return ToEnumeration.To;
        }

        /// <summary>
        /// Returns the number of appointment rows inserted, where each child occurrence of a
        /// recurring item counts separately. Each item runs in its own try block, so a failure is
        /// logged and the loop moves on. Unlike the mail path, there is no outer try around the
        /// whole loop.
        /// </summary>
        public int PersistAppointmentItemsInFolder(List<InternalAppointmentItem> appointments)
        {
            int count = 0;
            LogWriter.GetLogger().WriteInfo("Begin CacheManager PersistAppointmentItemsInFolder");
            InternalCategory cat;
            InternalRecipient recipient;

            foreach (InternalAppointmentItem item in appointments)
            {
                try
                {
                    // if meeting is private, and private meetings should not be included - skip
                    if (item.Sensitivity == Microsoft.Office.Interop.Outlook.OlSensitivity.olPrivate && !AnalysisOptions.IncludePrivateMeetings)
                        continue;
                    
                    //OR Free/Tentative appointments from other users that are not categorized and does not have an "Organizer" (sent to the "Free/Busy" public folder)
                    if(item.BusyStatus != Microsoft.Office.Interop.Outlook.OlBusyStatus.olFree && !AnalysisOptions.IncludeOutOfOfficeMeetings)
                    {
                        if (item.Organizer == null || string.IsNullOrEmpty(item.Organizer.Address))
                            continue;
                    }

                    //calculate recipient importance - begin
                    foreach (string categoryId in item.AssignedCategories)
                    {
                        cat = _OutlookDataManager.GetCategoryById(categoryId);
                        // An organizer can be null here when the item was not skipped above;
                        // such an item has no organizer to rate.
                        if (cat != null && item.Organizer != null)
                        {
                            recipient = null;
                            if (BaseManager.CachedRecipients.RecipientsByAddress.Contains(item.Organizer.Address))
                            {
                                recipient = JsonConvert.DeserializeObject<InternalRecipient>(BaseManager.CachedRecipients.RecipientsByAddress[item.Organizer.Address].ToString());
                                recipient.CalendarImportance = cat.Importance;
                                BaseManager.CachedRecipients.RecipientsByAddress[recipient.Address] = JsonConvert.SerializeObject(recipient);
                            }
                            else
                            {
                                recipient = GetRecipientByName(item.Organizer.Name);
                                if (recipient != null && recipient.CalendarImportance != cat.Importance)
                                {
                                    recipient.CalendarImportance = cat.Importance;
                                    UpdateRecipientImportance(AnalysisType.Calendar, item.Organizer.Address, cat.Importance);
                                }

                            }
                        }

                    }
                    //calculate recipient importance - end

                    if (item.ChildRecurrances.Count > 0)
                    {
                        foreach (InternalAppointmentItem recItem in item.ChildRecurrances)
                        {
                            // Each child is inserted with the parent's organizer address, or an
                            // empty string when the parent has none, while the organizer domain
                            // check below uses the child's own Organizer.
                            if (_OutlookDataManager.InsertAppointmentData(
                                recItem.EntryId,
                                recItem.Subject,
                                recItem.CreationTime,
                                recItem.MessageClass,
                                recItem.IsRecurring,
                                recItem.StartTime,
                                recItem.EndTime,
                                recItem.Duration,
                                (int)recItem.Importance,
                                recItem.ParentFolderEntryId,
                                recItem.ParentFolderStoreId,
                                item.Organizer == null ? string.Empty : item.Organizer.Address,
                                recItem.NumOfOccurrences,
                                (short)recItem.BusyStatus,
                                (short)recItem.Sensitivity,
                                recItem.AssignedCategories,
                                recItem.AllDayEvent,
                                recItem.ConversationIndex,
                                recItem.ConversationTopic
                                ))
                            {
                                count++;
                                LogWriter.GetLogger().WriteInfo(string.Format("Persisted recurrance appointment: {0}", recItem.ToString()));


                                // Here 1 marks an appointment recipient, and the occurrence
                                // StartTime is stored as the recipient time; CC and BCC are always
                                // false and the state always To.
                                foreach (InternalRecipient rec in recItem.Recipients.Values)
                                {
                                    try
                                    {
                                        _OutlookDataManager.InsertRecipient(
                                            recItem.EntryId,
                                            rec.Name,
                                            rec.Address,
                                            rec.EntryId,
                                            rec.IsOptional,
                                            (int)rec.RecipDispType,
                                            1,
                                            rec.Index,
                                            recItem.StartTime,
                                            false,
                                            false,
                                            ToEnumeration.To
                                            );
                                        LogWriter.GetLogger().WriteInfo(string.Format("Persisted recurrance appointment recipient: {0}", rec.ToString()));
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.GetLogger().WriteError(string.Format("PersistAppointmentItemsInFolder {0} With Recip {1} Faild", recItem.ToString(), rec.ToString()), ex);
                                    }

                                }
                                // These domain inserts are not wrapped in their own try block, so
                                // a failure here ends this item's processing and the outer catch
                                // logs it.
                                foreach (string domain in recItem.Domains)
                                {
                                    _OutlookDataManager.InsertItemDomain(recItem.EntryId, domain, 1);
                                }
                                // The organizer domain is written with item type 0, while the
                                // domain list above uses 1.
                                if (recItem.Organizer != null && !AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress.Equals(recItem.Organizer.Address))
                                {
                                    _OutlookDataManager.InsertItemDomain(recItem.EntryId, recItem.Organizer.Domain, 0);
                                }

                            }

                        }
                        continue;
                    }
                    // Reached only for items without child occurrences, whether or not they are
                    // recurring masters.
                    if (_OutlookDataManager.InsertAppointmentData(
                                item.EntryId,
                                item.Subject,
                                item.CreationTime,
                                item.MessageClass,
                                item.IsRecurring,
                                item.StartTime,
                                item.EndTime,
                                item.Duration,
                                (int)item.Importance,
                                item.ParentFolderEntryId,
                                item.ParentFolderStoreId,
                                item.Organizer == null ? string.Empty : item.Organizer.Address,
                                item.NumOfOccurrences,
                                (short)item.BusyStatus,
                                (short)item.Sensitivity,
                                item.AssignedCategories,
                                item.AllDayEvent,
                                item.ConversationIndex,
                                item.ConversationTopic))
                    {
                        LogWriter.GetLogger().WriteInfo(string.Format("Persisted Master appointment: {0}", item.ToString()));
                        count++;
                        // Same recipient handling as for occurrences, using the master's EntryId
                        // and StartTime.
                        foreach (InternalRecipient rec in item.Recipients.Values)
                        {
                            try
                            {
                                _OutlookDataManager.InsertRecipient(
                                    item.EntryId,
                                    rec.Name,
                                    rec.Address,
                                    rec.EntryId,
                                    rec.IsOptional,
                                    (int)rec.RecipDispType,
                                    1,
                                    rec.Index,
                                    item.StartTime,
                                    false,
                                    false,
                                    ToEnumeration.To
                                    );
                                LogWriter.GetLogger().WriteInfo(string.Format("Persisted Master appointment recipient: {0}", rec.ToString()));
                            }
                            catch (Exception ex)
                            {

                                LogWriter.GetLogger().WriteError(string.Format("Master appointment {0} With Recip {1} Faild", item.ToString(), rec.ToString()), ex);
                            }
                        }
                        foreach (string domain in item.Domains)
                        {
                            _OutlookDataManager.InsertItemDomain(item.EntryId, domain, 1);
                        }

                        // Same check against the default account as in the mail path; it is
                        // skipped when there is no organizer.
                        if (item.Organizer != null && !AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress.Equals(item.Organizer.Address))
                        {
                            _OutlookDataManager.InsertItemDomain(item.EntryId, item.Organizer.Domain, 0);
                        }

                    }
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("PersistAppointmentItemsInFolder failed", ex);

                }
            }
            LogWriter.GetLogger().WriteInfo("End CacheManager PersistAppointmentItemsInFolder");
            return count;
        }


        /// <summary>
        /// Forwards the whole container to the data manager for storage.
        /// </summary>
        internal void PersistCachedRecipients(RecipientsContainer cachedRecipients)
        {
            _OutlookDataManager.PersistCachedRecipients(cachedRecipients);
        }

        public bool UpdateIgnoreRecipient(string recipId, bool ignore)
        {
            return _OutlookDataManager.UpdateIgnoreRecipient(recipId, ignore);
        }
        /// <summary>
        /// Sets the importance for one address, either mail or calendar depending on analysisType;
        /// the persist methods call it for recipients found by name.
        /// </summary>
        public bool UpdateRecipientImportance(AnalysisType anlysisType, string mailAddress, int importance)
        {
            return _OutlookDataManager.UpdateRecipientImportance(anlysisType, mailAddress, importance);
        }
     
        /// <summary>
        /// Overload that changes importance by old value rather than by address; the data manager
        /// decides which rows match oldImportance.
        /// </summary>
        public bool UpdateRecipientImportance(int oldImportance, int importance)
        {
            return _OutlookDataManager.UpdateRecipientImportance(oldImportance, importance);
        }
        public bool ResetIgnoreUsers()
        {
            return _OutlookDataManager.ResetIgnoreUsers();
        }
        public bool ResetIgnoredMeetingList()
        {
            return _OutlookDataManager.ResetIgnoredMeetingList();
        }
        public TorleRenDS.CachedRecipientsDataTable GetIgnoredUsersList()
        {
            return _OutlookDataManager.GetIgnoredUsersList();
        }
        public bool UpdateAppointmentIgnoreState(string entryId, bool ignore)
        {
            return _OutlookDataManager.UpdateAppointmentIgnoreState(entryId, ignore);
        }
        public bool UpdateDomainIgnoreState(string domain, bool ignore)
        {
            return _OutlookDataManager.UpdateDomainIgnoreState(domain, ignore);
        }
        public TorleRenDS.CalendarIndexDataTable GetIgnoredAppointments()
        {
            return _OutlookDataManager.GetIgnoredAppointments();
        }
        public TorleRenDS.tblDomainInfoDataTable GetIgnoredDomains()
        {
            return _OutlookDataManager.GetIgnoredDomains();
        }
        public Hashtable GetInstalledCategories()
        {
            return _OutlookDataManager.GetInstalledCategories();
        }

        public void UpdateRules(Hashtable installedRules)
        {
            _OutlookDataManager.UpdateRules(installedRules);
        }
        public Hashtable GetRules()
        {
            return _OutlookDataManager.GetRules();
        }

        /// <summary>
        /// Initialize also calls this during construction, so settings are loaded before
        /// GetCacheManager first returns.
        /// </summary>
        public void LoadSettings()
        {
            _OutlookDataManager.LoadSettings();
        }

        public void SaveSettings()
        {
            _OutlookDataManager.SaveSettings();
        }

        public bool InsertNewCategory(InternalCategory newCat)
        {
            return _OutlookDataManager.InsertNewCategory(newCat);
        }

        public bool DeleteCategory(InternalCategory newCat)
        {
            return _OutlookDataManager.DeleteCategory(newCat);
        }
        public bool UpdateCategory(string oldCatName, InternalCategory newCat)
        {
            return _OutlookDataManager.UpdateCategory(oldCatName, newCat);
        }
        public bool UpdateCategoryForMailItem(string catId, string mailItemId)
        {
            return _OutlookDataManager.UpdateCategoryForMailItem(catId, mailItemId);
        }

        public TorleRenDS.FoldersDataTable GetCachedFolders()
        {
            return _OutlookDataManager.GetCachedFolders();
        }
        /// <summary>
        ///     Returns all folders marked as "deffered".
        /// </summary>
        public TorleRenDS.FoldersDataTable GetDefferedFolders()
        {
            return _OutlookDataManager.GetDefferedFolders();
        }

        public bool UpdateInboxMail(DateTime countTime, int count)
        {
            return _OutlookDataManager.UpdateInboxMail(countTime, count);
        }

        /// <summary>
        /// Calculates and persists the response time of emails sent by the user.
        /// </summary>
        /// <remarks>
        /// Updating the ResponseTime in the database using the conversationTopic field doesn't work because the field is not unique
        /// enough to identify a thread, there can be many emails with this value. Using the ConversationIndex is also not reliable
        /// since some fields of emails in 2010 are missing (branch index for example).
        /// </remarks>
        public void CalculateResponseTime(DateTime dtFrom, DateTime dtTo)
        {
            // The work runs on the shared singleton's connection, not on this instance's data
            // manager directly.
            DataSet ds = new DataSet();
            string sqlString;

            try
            {
                //Get all the email entries that need calculation
                sqlString = "SELECT     EntryID, ReceivedTime, SenderEmailAddress, SentOn, substr(ConversationIndex, 0, 44) AS TruncatedConversationIndex " +
                                  "FROM       MailIndex " +
                                  "WHERE     (ConversationIndex <> '') AND " +
                                  "ReceivedTime >= @dtFrom AND " +
                                  "ReceivedTime <= @dtTo " +
                                  "ORDER BY TruncatedConversationIndex, ReceivedTime";

                SQLiteDataAdapter sda = new SQLiteDataAdapter(sqlString, CacheManager.GetCacheManager().DatabaseConnection);
                // Both bounds are formatted with the same format constant and bound as parameters,
                // and the range is inclusive at both ends.
                sda.SelectCommand.Parameters.AddWithValue("@dtFrom", dtFrom.ToString(Consts.UNIFIED_FORMAT));
                sda.SelectCommand.Parameters.AddWithValue("@dtTo", dtTo.ToString(Consts.UNIFIED_FORMAT));
                sda.Fill(ds);

                // With no rows nothing is changed; one row also changes nothing, because the loop
                // needs a next row.
                if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    //Create the response time column
                    ds.Tables[0].Columns.Add("ResponseTime", typeof(TimeSpan));

                    // These hold values from the current pair only; they are reset for each pair
                    // inside the loop.
                    string conversationIndex = "";
                    string nextConversationIndex = "";
                    TimeSpan timeSpan = TimeSpan.MinValue;
                    DateTime receivedDate = DateTime.MinValue;
                    DateTime nextRecievedDate = DateTime.MinValue;

                    //Loop over all the emails and calcualte the response time.
                    //This can belower the performance if used in large databases, due to the calculations that was added 
                    //to the data access layer query.
                    int i;
                    // Stops one row early because each row is compared with the row after it.
                    for (i = 0; i < ds.Tables[0].Rows.Count - 1; i++)
                    {
                        conversationIndex = (string)ds.Tables[0].Rows[i]["TruncatedConversationIndex"];
                        nextConversationIndex = (string)ds.Tables[0].Rows[i + 1]["TruncatedConversationIndex"];

                        //Compare the conversationIndex
                        if (conversationIndex == nextConversationIndex)
                        {
                            receivedDate = (DateTime)ds.Tables[0].Rows[i]["ReceivedTime"];
                            nextRecievedDate = (DateTime)ds.Tables[0].Rows[i + 1]["ReceivedTime"];

                            timeSpan = nextRecievedDate.Subtract(receivedDate);
                            // Rebuilding the span from days, hours, minutes and seconds drops the
                            // milliseconds. For example, 10:00:00.500 to 10:25:30.900 gives
                            // 00:25:30.400, which becomes 00:25:30.
                            timeSpan = new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

                            // Wrapping the address in quotes, then removing the first and last
                            // characters, leaves the address unchanged.
                            string emailAddress = ("'" + AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress + "'").Substring(1);
                            emailAddress = emailAddress.Remove(emailAddress.Length - 1);

                            //The response time is only calulcated when the response is being sent by the user.
                            if ((string)ds.Tables[0].Rows[i + 1]["SenderEmailAddress"] == emailAddress)                            
                            {
                                ds.Tables[0].Rows[i + 1]["ResponseTime"] = timeSpan;        
                            }
                        }
                    }

                    //Select the results that has response time and where sent by the user
                    sqlString = " ResponseTime is not NULL";
                    // DataTable.Select filter that keeps only the rows given a response time,
                    // newest first.
                    DataRow[] drRows = ds.Tables[0].Select(sqlString, "ReceivedTime DESC");

                    if (drRows.Length > 0)
                    {
                        //Create a dataset to merge to
                        DataSet dsMerge = new DataSet();
                        // Merges the selected rows into a separate DataSet; the update loop below
                        // reads from drRows.
                        dsMerge.Merge(drRows);

                        //Update the database with the response time
                        SQLiteCommand cmd = new SQLiteCommand("", CacheManager.GetCacheManager().DatabaseConnection);
                        foreach (DataRow dr in drRows)
                        {
                            // The stored value is whole minutes, cut toward zero. For example,
                            // 00:25:30 has TotalMinutes 25.5 and is stored as 25.
                            sqlString = "UPDATE    MailIndex " +
                                     "SET ResponseTime = " + ((int)((TimeSpan)dr["ResponseTime"]).TotalMinutes).ToString() + " " +
                                     "WHERE EntryID = @entryId";

                            cmd.CommandText = sqlString;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@entryId", ((string)dr["EntryID"]).ToString());
                            cmd.ExecuteScalar();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to calculate email response time", ex);
            }
        }


        /// <summary>
        /// Rebuilds MailImportance from scratch: first every row is deleted, then importance 1 is
        /// inserted for mails sent from the default account that have a recipient whose cached
        /// MailImportance is 1 or 2. Any failure is logged, and rows already deleted stay deleted.
        /// </summary>
        public void CalculateMailImportance()
        {
            try
            {
                string sqlString = "DELETE FROM MailImportance";
                SQLiteCommand cmd = new SQLiteCommand(sqlString, CacheManager.GetCacheManager().DatabaseConnection);
                cmd.ExecuteScalar();

                sqlString = @"INSERT INTO MailImportance
                           SELECT     T1.EntryID, 1 AS Importance
                           FROM         MailIndex AS T1 INNER JOIN
                           Recipients AS T2 ON T1.EntryID = T2.ParentEntryId INNER JOIN
                           CachedRecipients AS T3 ON T2.Address = T3.MailAddress AND T3.MailImportance IN (1, 2)
                           WHERE     SenderEmailAddress = @senderAddress";
                cmd.CommandText = sqlString;
                cmd.Parameters.AddWithValue("@senderAddress", AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress);
                // The same command object runs the insert; only the text changes and
                // @senderAddress is added.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to calculate email importance", ex);
            }
        }



        /// <summary>
        /// Public access to the same domain insert the persist methods use; itemType is 0 for mail
        /// and 1 for appointments in this class.
        /// </summary>
        public bool InsertItemDomain(string entryId, string domain, int itemType)
        {
            return _OutlookDataManager.InsertItemDomain( entryId,  domain,  itemType);
        }
        public InternalRecipient GetRecipient(string id, string address)
        {
            return _OutlookDataManager.GetRecipient(id, address);
        }

        /// <summary>
        /// Used by both persist methods when a sender or organizer is not in the shared address
        /// cache.
        /// </summary>
        public InternalRecipient GetRecipientByName(string name)
        {
            return _OutlookDataManager.GetRecipientByName( name);
        }

        public void UserArchiveAggregateResults()
        {
            _OutlookDataManager.UserArchiveAggregateResults(); 
        }
        public TorleRenDS.UserArchivedFoldersDataTable GetUserArchiveFolders(string userMailAddress)
        {
            return _OutlookDataManager.GetUserArchiveFolders(userMailAddress);
        }
        public TorleRenDS.SubjectArchiveFoldersDataTable GetSubjectArchiveFolders(string subject)
        {
            return _OutlookDataManager.GetSubjectArchiveFolders(subject);
        }
        public void SubjectArchiveAggregateResults()
        {
            _OutlookDataManager.SubjectArchiveAggregateResults();
        }

        public void UpdateUserArchiveInfo(string folderId, string storeId, string folderName, string userMailAddress)
        {
            _OutlookDataManager.UpdateUserArchiveInfo(folderId, storeId, folderName, userMailAddress);
        }
        public void UpdateSubjectArchiveInfo(string folderId, string storeId, string folderName, string subject)
        {
            _OutlookDataManager.UpdateSubjectArchiveInfo(folderId, storeId, folderName, subject);
        }

        /// <summary>
        /// Deletes mail older than AnalyzeDurationInDays days. Dependent rows in DomainItems,
        /// tblMailItemsCategories and Recipients go first, and MailIndex last. The order matters
        /// because each dependent delete finds its rows through a subquery on MailIndex; deleting
        /// MailIndex first would leave those rows behind.
        /// </summary>
        public void MailRetentionOperation()
        {
            SQLiteCommand cmd = null;
            try
            {
                //--delete related data
               
                // -- delete mail items from domain items table--
                int keepData = AnalysisOptions.AnalyzeDurationInDays; 
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation Start DELETE FROM DomainItems");
                // The cutoff is SQLite's date('now', '-N days'). For example, a setting of 30
                // gives the date 30 days back from now, and mail received before it is removed.
                string delString = "DELETE FROM DomainItems " +
                               "WHERE (EntryId IN(SELECT EntryID FROM MailIndex WHERE (ReceivedTime < date('now','-" + keepData + " days'))))";

                cmd = new SQLiteCommand(delString, CacheManager.GetCacheManager().DatabaseConnection);
                cmd.ExecuteScalar();
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation End DELETE FROM DomainItems");

                //--delete mail items from categories table--
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation Start DELETE FROM tblMailItemsCategories");
                delString = "DELETE FROM tblMailItemsCategories " +
                                  "WHERE (MailItemId IN " +
                                  "(SELECT EntryID FROM MailIndex WHERE (ReceivedTime < DATE ('now', '-" + keepData + " days'))))";
                cmd = new SQLiteCommand(delString, CacheManager.GetCacheManager().DatabaseConnection);
                cmd.ExecuteScalar();
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation end DELETE FROM tblMailItemsCategories");


                //--delete mail recipients from Recipients table--
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation Start DELETE FROM Recipients");
                // Recipients are matched through ParentEntryId; with no MailIndex filter on item
                // type, this only reaches recipient rows whose parent id is one of the old mail
                // ids.
                delString = "DELETE FROM Recipients " +
                                 "WHERE(ParentEntryId IN " +
                                 "(SELECT EntryID FROM MailIndex WHERE  (ReceivedTime < DATE ('now', '-" + keepData + " days'))))";
                cmd = new SQLiteCommand(delString, CacheManager.GetCacheManager().DatabaseConnection);
                cmd.ExecuteScalar();
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation end DELETE FROM Recipients");


                //--delete mail items--
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation Start DELETE FROM MailIndex");
                // Runs last; if any earlier delete throws, the catch logs it and the remaining
                // steps, including this one, are skipped.
                delString = "DELETE FROM MailIndex WHERE (ReceivedTime < DATE ('now', '-" + keepData + " days'))";

                cmd = new SQLiteCommand(delString, CacheManager.GetCacheManager().DatabaseConnection);
                cmd.ExecuteScalar();
                LogWriter.GetLogger().WriteInfo("MailRetentionOperation end DELETE FROM MailIndex");
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("MailRetentionOperation failed", ex);
                
            }

         
        }
        public TorleRenDS.FoldersDataTable GetSearchedFolder(string partName)
        {
            return _OutlookDataManager.GetSearchedFolder(partName);
        }
        /// <summary>
        /// Exposes the data manager's connection, which the direct SQL methods in this class use.
        /// </summary>
        public SQLiteConnection DatabaseConnection
        {
            get
            {
                return _OutlookDataManager.DatabaseConnection;
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Only the data manager is disposed; the upgrade manager is not touched here.
        /// </summary>
        public void Dispose()
        {
            _OutlookDataManager.Dispose();
        }
        #endregion
    }
}
