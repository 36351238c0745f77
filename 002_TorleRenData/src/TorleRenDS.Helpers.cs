/*
 * Stores the program's data in SQLite through the typed dataset's table adapters: settings
 * sections as JSON rows keyed by name, folder lookups, a per-day inbox mail count, and the
 * recipients held in memory. Settings are read row by row into the GlobalSettings sections and
 * written back section by section with an update-then-insert step, under a lock on the settings
 * adapter. Recipients use the same update-then-insert step and are read back by ID, address or
 * name. Most helpers log a failure and return null or false, while the settings methods log it and
 * rethrow.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using TorleRen.Common;
using TorleRen.Utils;

namespace TorleRen.Data {
    public partial class TorleRenDS : global::System.Data.DataSet {

        #region Settings

        // Each GlobalSettings section is kept in tblSettings as JSON, under its PersistKeyName.
        internal void LoadSettings() {
            // A row is matched by reading each section's current PersistKeyName, so every
            // GlobalSettings section must already exist before loading. A row whose key matches no
            // section is skipped, and a section with no row keeps its current value.
            try {
                LogWriter.GetLogger().WriteInfo("Begin TorleRenDS LoadSettings");
                foreach (tblSettingsRow _Row in _SettingsAdapter.GetData().Rows) {
                    // The matched section is replaced by a newly deserialized object, not filled
                    // in place, so any reference still held to the old section object keeps the
                    // old values.
                    if (_Row.SettingsKey == GlobalSettings.GeneralOptions.PersistKeyName)
                        GlobalSettings.GeneralOptions = JsonConvert.DeserializeObject<GeneralSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.AccountAndStoresOptions.PersistKeyName)
                        GlobalSettings.AccountAndStoresOptions = JsonConvert.DeserializeObject<AccountAndStoresSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.LicensingOptions.PersistKeyName)
                        GlobalSettings.LicensingOptions = JsonConvert.DeserializeObject<LicenseSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.IndexingOptions.PersistKeyName)
                        GlobalSettings.IndexingOptions = JsonConvert.DeserializeObject<IndexingSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.AnalysisOptions.PersistKeyName)
                        GlobalSettings.AnalysisOptions = JsonConvert.DeserializeObject<AnalysisSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.InboxCleanerOptions.PersistKeyName)
                        GlobalSettings.InboxCleanerOptions = JsonConvert.DeserializeObject<InboxCleanerSettings>(_Row.SettingsValue);
                    else if (_Row.SettingsKey == GlobalSettings.OutlookMenuOptions.PersistKeyName)
                        GlobalSettings.OutlookMenuOptions = JsonConvert.DeserializeObject<OMenuSettings>(_Row.SettingsValue);
                }
                LogWriter.GetLogger().WriteInfo("End TorleRenDS LoadSettings");
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("LoadSettings failed", e);
                // Sections deserialized before the failing row stay loaded, and the caller still
                // sees the exception.
                throw;
            }
        }

        internal void SaveSettings() {
            try {
                LogWriter.GetLogger().WriteInfo("Begin TorleRenDS SaveSettings");
                // Sections are saved one at a time in this order. If one fails, the sections after
                // it are not written, and the exception reaches the caller after it is logged.
                SaveSetting(GlobalSettings.GeneralOptions.PersistKeyName, GlobalSettings.GeneralOptions);
                SaveSetting(GlobalSettings.AccountAndStoresOptions.PersistKeyName, GlobalSettings.AccountAndStoresOptions);
                SaveSetting(GlobalSettings.LicensingOptions.PersistKeyName, GlobalSettings.LicensingOptions);
                SaveSetting(GlobalSettings.IndexingOptions.PersistKeyName, GlobalSettings.IndexingOptions);
                SaveSetting(GlobalSettings.AnalysisOptions.PersistKeyName, GlobalSettings.AnalysisOptions);
                SaveSetting(GlobalSettings.InboxCleanerOptions.PersistKeyName, GlobalSettings.InboxCleanerOptions);
                SaveSetting(GlobalSettings.OutlookMenuOptions.PersistKeyName, GlobalSettings.OutlookMenuOptions);
                LogWriter.GetLogger().WriteInfo("End TorleRenDS SaveSettings");
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("SaveSettings failed", e);
                throw;
            }
        }

        // The indexing thread and the UI thread both save; the adapter's commands are shared.
        private void SaveSetting(string settingsKey, object settings) {
            // Serialization runs outside the lock, so only the database round trip is held under
            // it.
            string settingsValue = JsonConvert.SerializeObject(settings);
            lock (_SettingsAdapter) {
                // Update returns the number of rows changed, and zero means no row has this key
                // yet. For example, on the first save tblSettings is empty, Update returns 0 and
                // Insert adds the row; the next save finds that row and updates it.
                if (_SettingsAdapter.Update(settingsKey, settingsValue, settingsKey) == 0)
                    _SettingsAdapter.Insert(settingsKey, settingsValue);
            }
        }

        #endregion

        #region Folders

        internal FoldersDataTable GetCachedFolders() {
            try {
                return _FoldersAdapter.GetData();
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("GetCachedFolders failed", e);
                // Null means the query failed, so callers must tell it apart from an empty table.
                // The two methods below follow the same rule.
                return null;
            }
        }

        internal FoldersDataTable GetDefferedFolders() {
            try {
                return _FoldersAdapter.GetDefferedFolders();
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("GetDefferedFolders failed", e);
                return null;
            }
        }

        internal FoldersDataTable GetSearchedFolder(string partName) {
            try {
                return _FoldersAdapter.GetSearchedFolder(partName);
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("GetSearchedFolder failed", e);
                return null;
            }
        }

        #endregion

        // One row per day: the number of mails in the inbox, counted last at dtTimestamp.
        internal bool UpdateInboxMail(DateTime countTime, int count) {
            try {
                // The update is tried first, and a new row is inserted only when the update
                // touches no row. DateTime.Now is passed as the time of this count.
                int rowsAffected = _InboxMailsAdapter.Update(countTime, count, DateTime.Now, countTime);
                if (rowsAffected == 0)
                    rowsAffected = _InboxMailsAdapter.Insert(countTime, count, DateTime.Now);

                // The result is true when either the update or the insert changed a row, and false
                // when neither did or an exception was logged.
                if (rowsAffected > 0)
                    return true;

                return false;
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("UpdateInboxMail failed", e);
                return false;
            }
        }

        #region Cached Recipients

        // Writes the recipients held in memory back to CachedRecipients: a recipient already
        // stored (by ID, or by address when it has no ID) is updated, any other is inserted.
        internal void PersistCachedRecipients(RecipientsContainer cachedRecipients) {
            LogWriter.GetLogger().WriteInfo("Begin TorleRenDS PersistCachedRecipients");
            // Copies: a click on the UI thread may add recipients meanwhile.
            foreach (Hashtable recipients in new Hashtable[] { (Hashtable)cachedRecipients.RecipientsById.Clone(), (Hashtable)cachedRecipients.RecipientsByAddress.Clone() }) {
                foreach (DictionaryEntry recipEntry in recipients) {
                    // Each entry has its own try, so a value that fails to parse or to write is
                    // logged under its key and the remaining entries are still stored.
                    try {
                        string recipientInfo = recipEntry.Value.ToString();
                        InternalRecipient rcp = JsonConvert.DeserializeObject<InternalRecipient>(recipientInfo);
                        // An empty EntryId is passed as null, so the ID clause of the update
                        // matches nothing and the row is found by address alone. Zero rows changed
                        // means the recipient is new and gets inserted.
                        if (_CachedRecipientsAdapter.UpdateRecipientInfo(recipientInfo, rcp.Name, rcp.MailImportance, rcp.CalendarImportance,
                                string.IsNullOrEmpty(rcp.EntryId) ? null : rcp.EntryId, rcp.Address) == 0)
                            InsertCachedRecipient(rcp);
                    }
                    catch (Exception e) {
                        LogWriter.GetLogger().WriteError(string.Format("PersistCachedRecipients failed for {0}", recipEntry.Key), e);
                    }
                }
            }
            LogWriter.GetLogger().WriteInfo("End TorleRenDS PersistCachedRecipients");
        }

        // Either argument may be empty: the recipient is found by the other one.
        internal InternalRecipient GetRecipient(string id, string address) {
            try {
                // Empty strings become null, which the adapter sends as DBNull. When both
                // arguments are empty, no row matches and the result is null.
                return FirstRecipient(_CachedRecipientsAdapter.GetRecipient(string.IsNullOrEmpty(id) ? null : id, string.IsNullOrEmpty(address) ? null : address));
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("GetRecipient failed", e);
                return null;
            }
        }

        internal InternalRecipient GetRecipientByName(string name) {
            try {
                // The name is passed unchanged: null matches no row and gives null, while an empty
                // string is compared as it is.
                return FirstRecipient(_CachedRecipientsAdapter.GetRecipientByName(name));
            }
            catch (Exception e) {
                LogWriter.GetLogger().WriteError("GetRecipientByName failed", e);
                return null;
            }
        }

        // The recipient as stored in RecipientInfo, with the importance the columns hold now
        // (UpdateRecipientImportance changes only the columns).
        private InternalRecipient FirstRecipient(CachedRecipientsDataTable dt) {
            if (dt.Count == 0)
                return null;

            // Only the first row is used. A lookup by ID or address can match more than one row,
            // and any further rows are ignored.
            InternalRecipient rcp = JsonConvert.DeserializeObject<InternalRecipient>(dt[0].RecipientInfo);
            rcp.MailImportance = dt[0].MailImportance;
            rcp.CalendarImportance = dt[0].CalendarImportance;
            return rcp;
        }

        #endregion
    }
}
