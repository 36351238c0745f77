using System;
using System.Collections;
using System.Collections.Generic;

namespace TorleRen.Data {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("TorleRenDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class TorleRenDS : global::System.Data.DataSet {
        private global::TorleRen.Data.TorleRenDSTableAdapters.FoldersTableAdapter _FoldersAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.MailIndexTableAdapter _MailIndexAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.CalendarIndexTableAdapter _CalendarIndexAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.RecipientsTableAdapter _RecipientsAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.CachedRecipientsTableAdapter _CachedRecipientsAdapter;

        private CachedRecipientsDataTable _RecipsTbl;

        private global::TorleRen.Data.TorleRenDSTableAdapters.CategoriesTableAdapter _CategoriesAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblAggregatedMeetingsTableAdapter _AggregatedMeetingsAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblAggregatedEmailsTableAdapter _AggregatedEmailsAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblSettingsTableAdapter _SettingsAdapter;

        private global::System.Data.SQLite.SQLiteConnection conn;

        private CategoriesDataTable _TblCat;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblMailItemsCategoriesTableAdapter _MailItemsCategoriesAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblRuleTableAdapter _RuleAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.InboxMailsTableAdapter _InboxMailsAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.DomainItemsTableAdapter _DomainItemsAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.tblDomainInfoTableAdapter _DomainInfoAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.UserArchivedFoldersTableAdapter _UserArchivedFoldersAdapter;

        private global::TorleRen.Data.TorleRenDSTableAdapters.SubjectArchiveFoldersTableAdapter _SubjectArchiveFoldersAdapter;

        private CachedRecipientsDataTable tableCachedRecipients;

        private CalendarIndexDataTable tableCalendarIndex;

        private CategoriesDataTable tableCategories;

        private DomainItemsDataTable tableDomainItems;

        private FoldersDataTable tableFolders;

        private InboxMailsDataTable tableInboxMails;

        private tblRuleDataTable tabletblRule;

        private UserArchivedFoldersDataTable tableUserArchivedFolders;

        private tblDomainInfoDataTable tabletblDomainInfo;

        private tblMailItemsCategoriesDataTable tabletblMailItemsCategories;

        private tblAggregatedMeetingsDataTable tabletblAggregatedMeetings;

        private tblAggregatedEmailsDataTable tabletblAggregatedEmails;

        private SubjectArchiveFoldersDataTable tableSubjectArchiveFolders;

        private tblSettingsDataTable tabletblSettings;

        private MailIndexDataTable tableMailIndex;

        private RecipientsDataTable tableRecipients;

        internal void Initialize() {
            try {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo("Begin TorleRenDS Initialize");
                this._FoldersAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.FoldersTableAdapter();
                this._MailIndexAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.MailIndexTableAdapter();
                this._CalendarIndexAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.CalendarIndexTableAdapter();
                this._RecipientsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.RecipientsTableAdapter();
                this._CachedRecipientsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.CachedRecipientsTableAdapter();
                this._CategoriesAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.CategoriesTableAdapter();
                this._AggregatedMeetingsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblAggregatedMeetingsTableAdapter();
                this._SettingsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblSettingsTableAdapter();
                this._MailItemsCategoriesAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblMailItemsCategoriesTableAdapter();
                this._AggregatedEmailsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblAggregatedEmailsTableAdapter();
                this._RuleAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblRuleTableAdapter();
                this._InboxMailsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.InboxMailsTableAdapter();
                this._DomainItemsAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.DomainItemsTableAdapter();
                this._DomainInfoAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.tblDomainInfoTableAdapter();
                this._UserArchivedFoldersAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.UserArchivedFoldersTableAdapter();
                this._SubjectArchiveFoldersAdapter = new global::TorleRen.Data.TorleRenDSTableAdapters.SubjectArchiveFoldersTableAdapter();

                this.conn = new System.Data.SQLite.SQLiteConnection(Utils.PluginCustomConfiguration.ConnectionString);

                _FoldersAdapter.Connection = conn;
                _MailIndexAdapter.Connection = conn;
                _CalendarIndexAdapter.Connection = conn;
                _RecipientsAdapter.Connection = conn;
                _CachedRecipientsAdapter.Connection = conn;
                _CategoriesAdapter.Connection = conn;
                _AggregatedMeetingsAdapter.Connection = conn;
                _SettingsAdapter.Connection = conn;
                _MailItemsCategoriesAdapter.Connection = conn;
                _AggregatedEmailsAdapter.Connection = conn;
                _RuleAdapter.Connection = conn;
                _InboxMailsAdapter.Connection = conn;
                _DomainItemsAdapter.Connection = conn;
                _DomainInfoAdapter.Connection = conn;
                _UserArchivedFoldersAdapter.Connection = conn;
                _SubjectArchiveFoldersAdapter.Connection = conn;
               
                _FoldersAdapter.Connection.Open();

                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo("End TorleRenDS Initialize");
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("TorleRenDS Initialize Failed", e);
            }
        }

        // Single instance of the DatabaseConnection
        public global::System.Data.SQLite.SQLiteConnection DatabaseConnection {
            get {
                return this.conn;
            }
        }
        #region Clean References to Old Records

        internal void MailRetentionOperation() {
            try {
                //do delete for items in this table also
                _DomainItemsAdapter.DeleteMoreThan2MonthsQuery();
                //clean categories table for references that are more than two months old
                _MailItemsCategoriesAdapter.DeleteMoreThan2MonthsQuery();
                //clean recipients
                _RecipientsAdapter.DeleteMoreThan2MonthQuery();
                //do cleaning for emails last 
                _MailIndexAdapter.DeleteMoreThan2MonthsQuery();

            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("TorleRenDS RetentionOperation Failed", e);
            }
        }


        #endregion



        #region Folders Helper Methods
        internal bool UpdateFolderLastIndexDate(string folderEntryId,System.DateTime lastIndexDate) {
            try {
                int rowsAffected = _FoldersAdapter.UpdateFolderLastIndexDate(lastIndexDate,folderEntryId);
                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateFolderLastIndexDate failed", e);
                return false;
            }
        }

        internal bool DeleteFolder(string entryId) {
            try {
                int rowsAffected = _FoldersAdapter.Delete(entryId);

                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("DeleteFolder failed", e);
                return false;
            }
        }
        internal bool InsertFolder(string EntryId, string name, string desc, string folderfullPath, int folderType, string storeId, bool isShared, string shareFolderName,DateTime lastIndexDate,bool isDeffered) {
            try {
                int rowsAffected = 0;

                if (int.Parse(_FoldersAdapter.CheckFolderExists(EntryId).ToString()) > 0) {
                    rowsAffected = _FoldersAdapter.Update(EntryId, name, desc, folderfullPath, (short)folderType, storeId, isShared, shareFolderName, lastIndexDate, isDeffered,EntryId);
                    return true;
                }
                else {
                    rowsAffected = _FoldersAdapter.Insert(EntryId, name, desc, folderfullPath, (short)folderType, storeId, isShared, shareFolderName, lastIndexDate,isDeffered);
                    if (rowsAffected > 0)
                        return true;
                }

                

            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertFolder failed", e);
            }

            return false;
        }

        #endregion

        #region Recipients

        public Common.RecipientsContainer GetCachedRecipients() {
            Common.RecipientsContainer cachedRecipients = new global::TorleRen.Common.RecipientsContainer();
            
            try {
                _RecipsTbl = this._CachedRecipientsAdapter.GetData();
                foreach (CachedRecipientsRow _Row in _RecipsTbl.Rows) {
                    if (!Convert.IsDBNull(_Row["MailAddress"])) {
                        if (!cachedRecipients.RecipientsByAddress.Contains(_Row.MailAddress))
                            cachedRecipients.RecipientsByAddress.Add(_Row.MailAddress, _Row.RecipientInfo);
                    }

                    if (!cachedRecipients.RecipientsById.Contains(_Row.ID))
                        cachedRecipients.RecipientsById.Add(_Row.ID, _Row.RecipientInfo);
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetCachedRecipients failed", e);
            }
            return cachedRecipients;
        }

        public bool UpdateIgnoreRecipient(string recipId, bool ignore) {
            try {
                int rowsAffected = _CachedRecipientsAdapter.UpdateIgnoreRecipient(ignore,recipId);
                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateIgnoreRecipient failed", e);
                return false;
            }
        }

        public bool UpdateRecipientImportance(Utils.Enums.AnalysisType anlysisType, string mailAddress,int importance) {
            int rowsAffectedMail = 0;
            int rowsAffectedCalendar = 0;
            try {

                if (anlysisType == Utils.Enums.AnalysisType.Email)
                    rowsAffectedMail = _CachedRecipientsAdapter.UpdateUserMailImportance(importance, mailAddress);
                else if (anlysisType == Utils.Enums.AnalysisType.Calendar)
                    rowsAffectedCalendar = _CachedRecipientsAdapter.UpdateUserCalendarImportance(importance, mailAddress);

                if (rowsAffectedMail > 0 || rowsAffectedCalendar > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateRecipientImportance failed", e);
                return false;
            }
        }

        public bool UpdateRecipientImportance(int oldImportance, int importance) {
            try {
                int rowsAffectedMail = _CachedRecipientsAdapter.UpdateExistingMailImportanceQuery(importance, oldImportance);
                int rowsAffectedCalendar = _CachedRecipientsAdapter.UpdateExistingCalendarImportanceQuery(importance, oldImportance);

                if (rowsAffectedMail > 0 || rowsAffectedCalendar > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateRecipientImportance failed", e);
                return false;
            }
        }

        public bool ResetIgnoreUsers() {
            try {
                _CachedRecipientsAdapter.ResetIgnoreList(); 
                return true;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("ResetIgnoredList failed", e);
                return false;
            }
        }

        public bool ResetIgnoredMeetingList() {
            try {
                _CalendarIndexAdapter.ResetIgnoredMeetings();
                _AggregatedMeetingsAdapter.ResetIgnoredMeetings();
                return true;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("ResetIgnoredMeetingList failed", e);
                return false;
            }
        }

        public CachedRecipientsDataTable GetIgnoredUsersList() {
            CachedRecipientsDataTable dataTable = null;
            try {
                dataTable = _CachedRecipientsAdapter.GetIgnoredList();
                return dataTable;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetIgnoredList failed", e);
                return null;
            }
        }

        #endregion


        #region Mail Items Helpers


        internal bool InsertMailItem(string entryId, string subject, DateTime creationTime,
            string messageClass, string senderMailAddress, DateTime recievedTime, 
            int importance, bool hasAttachments, bool unRead, int size, 
            DateTime sentOn, string folderEntryId, string folderStoreId, List<string> categories,string conversationIndex, string conversationTopic) {
            try {

                if (int.Parse(_MailIndexAdapter.CheckIfMailItemExists(subject, recievedTime, senderMailAddress).ToString()) > 0)
                    return false;

                int rowsAffected = _MailIndexAdapter.Insert(entryId, subject, creationTime, messageClass, recievedTime, size, unRead, senderMailAddress, hasAttachments, folderEntryId, folderStoreId, sentOn, importance, conversationIndex, conversationTopic);

                if (rowsAffected > 0) {
                    foreach (string catId in categories) {
                        CategoriesDataTable dt = _CategoriesAdapter.GetCategoryById(catId);
                        if (dt.Rows.Count > 0) {
                            if (int.Parse(_MailItemsCategoriesAdapter.CheckMailItemCategoryExists(catId,entryId).ToString()) == 0)
                                _MailItemsCategoriesAdapter.Insert(catId,entryId);
                            break; //ignore if more than a category match this email
                        }
                        else
                            continue;
                    }                 

                    return true;
                }

            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertMailItem failed", e);
            }

            return false;
        }

        internal bool UpdateCategoryForMailItem(string catId, string mailItemId) {
            try {
                _MailItemsCategoriesAdapter.DeleteMailItemCategory(mailItemId);
                if (!catId.Equals("NoSelection") && !catId.Equals("Ignore"))
                    _MailItemsCategoriesAdapter.Insert(catId, mailItemId);
                return true;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateCategoryForMailItem failed", e);
                return false;
            }
        }
        #endregion


        #region Calendar Appt Items Helpers

        internal bool InsertAppointmentItem(string entryId, string subject, DateTime creationTime,
            string messageClass, bool isRecurring, DateTime startTime, DateTime endTime, 
            int duration, int importance, string parentFolderEntryId, string parentFolderStoreId,
            string organizer, int numOfOccurrences, short busyStatus, short sensitivity, List<string> categories,
            bool allDayEvent, string conversationIndex, string conversationTopic) {
            try {

                if (int.Parse(_CalendarIndexAdapter.CheckIfAppointmentExists(entryId,startTime).ToString()) > 0)
                    return false;

                int rowsAffected = _CalendarIndexAdapter.Insert(entryId, subject, creationTime, messageClass, isRecurring, startTime,
                    endTime, duration, importance, parentFolderEntryId, parentFolderStoreId, organizer,
                    numOfOccurrences, busyStatus, sensitivity, allDayEvent,false, conversationIndex, conversationTopic);

                if (rowsAffected > 0) {
                    foreach (string catId in categories) {
                        CategoriesDataTable dt = _CategoriesAdapter.GetCategoryById(catId);
                        if (dt.Rows.Count > 0) {
                            if (int.Parse(_MailItemsCategoriesAdapter.CheckMailItemCategoryExists(catId, entryId).ToString()) == 0)
                                _MailItemsCategoriesAdapter.Insert(catId, entryId);
                            break;
                        }
                        else
                            continue;
                    }                 

                    return true;
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertAppointmentItem failed", e);
                return false;
            }

            return false;
        }



        internal bool UpdateAppointmentIgnoreState(string entryId, bool ignore) {
            try {
                int rowsAffected = _CalendarIndexAdapter.UpdateIgnoreStateForAppointment(ignore,entryId);
                rowsAffected = _AggregatedMeetingsAdapter.UpdateIgnoreStateForAppointment(entryId);

                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateAppointmentIgnoreState failed", e);
                return false;
            }
        }

        internal bool UpdateDomainIgnoreState(string domain, bool ignore) {
            try {
                int rowsAffected = 0;

                if (int.Parse(_DomainInfoAdapter.IsDomainExists(domain).ToString()) > 0) {
                    rowsAffected = _DomainInfoAdapter.UpdateDomainIgnoreStatus(ignore, domain);
                }
                else {
                    rowsAffected = _DomainInfoAdapter.Insert(domain, ignore);
                }


                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateDomainIgnoreState failed", e);
                return false;
            }
        }

        internal CalendarIndexDataTable GetIgnoredAppointments() {
            try {
                return _CalendarIndexAdapter.GetIgnoredAppointments();
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetIgnoredAppointments failed", e);
                return null;
            }
        }

        internal tblDomainInfoDataTable GetIgnoredDomains() {
            try {
                return _DomainInfoAdapter.GetIgnoredDomains();
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetIgnoredDomains failed", e);
                return null;
            }
        }
        #endregion


        #region Recipient Helpers

        internal void InsertRecipient(string parentEntryId, string name, string entryId, string address, int parentType, bool isOptional, int index, int dispType, DateTime appStartTime, bool isCC, bool isBCC, global::TorleRen.Utils.Enums.ToEnumeration toState) {
            try {
                if (_RecipientsAdapter.FindByPK(entryId, parentEntryId, appStartTime).Rows.Count == 0)
                    _RecipientsAdapter.Insert(entryId, name, (short)dispType, address, (short)parentType, parentEntryId, (decimal)index, isOptional, appStartTime, isCC, isBCC,Convert.ToInt32(toState));
            }
            catch (Exception) {
                throw;
            }
        }
        #endregion


        #region Categories Helper Methods

        internal Hashtable GetCategories() {
            Hashtable retVal = new Hashtable();
            try {
                _TblCat = _CategoriesAdapter.GetData();
                foreach (CategoriesRow _Row in this._TblCat) {
                    retVal.Add(_Row.Name, new global::TorleRen.Common.InternalCategory(_Row.CategoryId,_Row.Name, _Row.Color, _Row.ShortcutKey, _Row.Importance));
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetCategories failed", e);
            }
            return retVal;
        }



        internal bool InsertNewCategory(global::TorleRen.Common.InternalCategory newCat) {
            int rowsAffected = 0;
            try {
                rowsAffected = _CategoriesAdapter.Insert(newCat.CategoryId,newCat.Name.Trim(), Convert.ToInt32(newCat.Color), Convert.ToInt32(newCat.ShortcutKey), newCat.Importance);
                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertNewCategory failed", e);
                return false;
            }
        }

        internal bool DeleteCategory(global::TorleRen.Common.InternalCategory deleteCat) {
            int rowsAffected = 0;
            try {
                rowsAffected = _CategoriesAdapter.Delete(deleteCat.Name);
                this.UpdateRecipientImportance(deleteCat.Importance, 999);

                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("DeleteNewCategory failed", e);
                return false;
            }
        }

        internal bool UpdateCategory(string oldCatName, global::TorleRen.Common.InternalCategory newCat) {
            int rowsAffected = 0;
            try {
                CategoriesRow _Row = this._CategoriesAdapter.GetData().FindByName(oldCatName);
                if (_Row != null) {
                    _Row.Name = newCat.Name; 
                    _Row.CategoryId = newCat.CategoryId; 
                    _Row.Color = Convert.ToInt32(newCat.Color);
                    _Row.ShortcutKey = Convert.ToInt32(newCat.ShortcutKey);
                    _Row.Importance = newCat.Importance;
                    rowsAffected = _CategoriesAdapter.Update(_Row);
                }

                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("DeleteNewCategory failed", e);
                return false;
            }
        }

        internal global::TorleRen.Common.InternalCategory GetCategoryById(string catId) {
            try {
                CategoriesDataTable dt = _CategoriesAdapter.GetCategoryById(catId);
                if (dt.Rows.Count > 0) {
                    CategoriesRow catRow = (dt.Rows[0] as CategoriesRow);
                    return new global::TorleRen.Common.InternalCategory(catRow.CategoryId, catRow.Name, catRow.Color, catRow.ShortcutKey, catRow.Importance);
                }
            }
            catch (Exception) {
                _CategoriesAdapter.GetCategoryById(catId);
            }
            return null;
        }
        #endregion


        internal void ClearDataStores() {
            try {
                _FoldersAdapter.DeleteAllQuery();
                _MailIndexAdapter.DeleteAllQuery();
                _CalendarIndexAdapter.DeleteAllQuery();
                _RecipientsAdapter.DeleteAllQuery();
                _MailItemsCategoriesAdapter.DeleteAllQuery();
                _DomainItemsAdapter.DeleteAllQuery();
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("ClearDataStores failed", e);
            }
        }

        internal void ClearCalendarDataStores() {
            try {
                _CalendarIndexAdapter.DeleteAllQuery();
                _RecipientsAdapter.DeleteCalendarRecipients();
                _DomainItemsAdapter.DeleteAllCalendarItems();
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("ClearCalendarDataStores failed", e);
            }
        }

        internal bool InsertItemDomain(string entryId, string domain, int itemType) {
            try {
                int rowsAffected = 0;
                if (string.IsNullOrEmpty(domain))
                    return false;

                if (int.Parse(_DomainItemsAdapter.CheckIfDomainForItemExists(entryId,domain).ToString()) == 0)
                    rowsAffected = _DomainItemsAdapter.Insert(entryId, domain, (short)itemType);

                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertItemDomain failed", e);
                return false;
            }
        }

        internal void UpdateRules(Hashtable installedRules) {
            try {
                this._RuleAdapter.DeleteAllQuery();

                global::TorleRen.Common.InternalRule rule = null;
                string serializedRule, compressedRule;
                foreach (System.Collections.DictionaryEntry ruleEntry in installedRules) {

                    rule = null;
                    try {
                        rule = (global::TorleRen.Common.InternalRule)ruleEntry.Value;
                        foreach (global::TorleRen.Common.InternalRecipient __recip in rule.FromRecipients) {
                            __recip.EntryId = string.Empty;
                        }

                        serializedRule = Newtonsoft.Json.JsonConvert.SerializeObject(rule);
                        compressedRule = global::TorleRen.Utils.DataUtil.Compress(serializedRule);
                        _RuleAdapter.Insert(rule.GetDisplayName(), compressedRule);
                    }
                    catch (Exception e) {
                        global::TorleRen.Utils.LogWriter.GetLogger().WriteError(string.Format("UpdateRule specifc failed", rule.GetDisplayName()), e);
                    }
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateRules failed", e);
            }
        }

        internal Hashtable GetRules() {
            Hashtable installedRules = new Hashtable();
            try {
                global::TorleRen.Data.TorleRenDS.tblRuleDataTable dt = this._RuleAdapter.GetData();
                string decompressedRule;
                global::TorleRen.Common.InternalRule rule;
                foreach (TorleRenDS.tblRuleRow row in dt.Rows) {
                    decompressedRule = global::TorleRen.Utils.DataUtil.Decompress(row.RuleContent);
                    rule = Newtonsoft.Json.JsonConvert.DeserializeObject<global::TorleRen.Common.InternalRule>(decompressedRule);

                    installedRules.Add(rule.GetDisplayName(), rule);
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetRules failed", e);
            }
            return installedRules;
        }

        public void InternalDispose() {
            try {

                if (this.conn != null && this.conn.State == System.Data.ConnectionState.Open) {
                    this.conn.Close();
                }
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InternalDispose failed", e);
            }
        }


        internal void AggregateResults() {
            int rowsAffected = 0;
            try {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo("Begin TorleRenDS AggregateResults");

                this._AggregatedMeetingsAdapter.DeleteAllQuery();
                this._AggregatedEmailsAdapter.DeleteAllQuery();
                rowsAffected = this._AggregatedMeetingsAdapter.InsertAggregateMeetingResults();
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo(string.Format("Aggregate Meetings Results succeeded with {0} results", rowsAffected));

                rowsAffected = this._AggregatedEmailsAdapter.InsertAggregatedEmailsResults();
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo(string.Format("Aggregate Mails Results succeeded with {0} results", rowsAffected));


            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("AggregateResults failed", e);
            }
        }

        internal void UserArchiveAggregateResults() {
            int rowsAffected = 0;
            try {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo("Begin TorleRenDS UserArchiveAggregateResults");
                this._UserArchivedFoldersAdapter.DeleteAllQuery();

                rowsAffected = this._UserArchivedFoldersAdapter.AggregateUserArchiveInfo();
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo(string.Format("User Archive Aggregate Results succeeded with {0} results", rowsAffected));
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UserArchiveAggregateResults failed", e);
            }
        }

        internal void SubjectArchiveAggregateResults() {
            int rowsAffected = 0;
            try {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo("Begin TorleRenDS SubjectArchiveAggregateResults");
                this._SubjectArchiveFoldersAdapter.DeleteAllQuery();

                rowsAffected = this._SubjectArchiveFoldersAdapter.AggregateSubjectArchiveInfo();
                global::TorleRen.Utils.LogWriter.GetLogger().WriteInfo(string.Format("Subject Archive Aggregate Results succeeded with {0} results", rowsAffected));
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("SubjectArchiveAggregateResults failed", e);
            }
        }


        internal UserArchivedFoldersDataTable GetUserArchiveFolders(string userMailAddress) {
            try {
                return this._UserArchivedFoldersAdapter.GetUserArchiveFolderByMail(userMailAddress);
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UserArchiveAggregateResults failed", e);
                return null;
            }
        }


        internal SubjectArchiveFoldersDataTable GetSubjectArchiveFolders(string subject) {
            try {
                return this._SubjectArchiveFoldersAdapter.GetArchiveFolderBySubject(subject);
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("GetSubjectArchiveFolders failed", e);
                return null;
            }
        }

        internal void UpdateUserArchiveInfo(string folderId, string storeId, string folderName, string userMailAddress) {
            try {
                UserArchivedFoldersDataTable dt = this._UserArchivedFoldersAdapter.GetUserSpecificArchiveInfo(folderId, storeId, userMailAddress);
                if (dt.Rows.Count > 0) {
                    int _NumOfEmails = (int)(dt.Rows[0] as UserArchivedFoldersRow).NumberOfEmails;
                    this._UserArchivedFoldersAdapter.Update(_NumOfEmails + 1, folderId, folderName, userMailAddress, DateTime.Now, storeId, folderId, userMailAddress, storeId);
                }
                else 
                    this._UserArchivedFoldersAdapter.Insert(1, folderId, folderName, userMailAddress, DateTime.Now, storeId);
                   
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateUserArchiveInfo failed", e);
            }
        }

        internal void UpdateSubjectArchiveInfo(string folderId, string storeId, string folderName, string subject) {
            try {
                SubjectArchiveFoldersDataTable dt = this._SubjectArchiveFoldersAdapter.GetSubjectSpecificArchiveInfo(folderId, storeId, subject);
                if (dt.Rows.Count > 0) {
                    int _NumOfEmails = (int)(dt.Rows[0] as SubjectArchiveFoldersRow).NumberOfEmails;
                    this._SubjectArchiveFoldersAdapter.Update(folderId, subject, storeId, _NumOfEmails + 1, folderName, DateTime.Now, folderId, subject, storeId);
                }
                else 
                    this._SubjectArchiveFoldersAdapter.Insert(folderId, subject, storeId, 1, folderName, DateTime.Now);
                   
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("UpdateSubjectArchiveInfo failed", e);
            }
        }

        public bool InsertCachedRecipient(Common.InternalRecipient rcp) {
            int rowsAffected = 0;
            try {
                string parseDomain = global::TorleRen.Utils.OutlookUtils.ParseDomain(rcp.Address);
                rowsAffected = _CachedRecipientsAdapter.Insert(rcp.EntryId,Newtonsoft.Json.JsonConvert.SerializeObject(rcp),rcp.Name,rcp.Address,false,rcp.MailImportance,rcp.CalendarImportance,parseDomain);

                if (rowsAffected > 0)
                    return true;
            }
            catch (Exception e) {
                global::TorleRen.Utils.LogWriter.GetLogger().WriteError("InsertCachedRecipient failed", e);
            }

            return false;
        }
    }
}
