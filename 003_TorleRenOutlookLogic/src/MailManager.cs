/*
 * Reads the mail items of one Outlook folder whose creation time falls in a given window and turns
 * each row into an InternalEMailItem with sender, recipients and categories resolved.
 * RetrieveSpecificFolderMailItems resolves the folder from its entry and store IDs and gets the
 * rows from RetrieveMailRawData. RetrieveMailRawData queries an Outlook Table, narrowed when
 * needed by the condition BuildItemFilter builds from a rule. For each To/CC/BCC field,
 * FillMailingListRecipientsDetails looks in two recipient caches before parsing addresses through
 * Outlook. The folder, the table and any mail item opened directly are released with
 * FinalReleaseComObject once used, so the row data is fully copied into plain .NET objects before
 * the release.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.Linq;

using TorleRen.Common;
using TorleRen.Utils;

namespace TorleRen.Outlook.Logic
{
    public class MailManager : BaseManager
    {
        /// <summary>
        /// Outlook Application whose Session resolves folders by ID; set once by the constructor
        /// and never released here.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application _Application = null;

        public MailManager(Application application)
        {
            _Application = application;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Returns null when no raw data comes back (missing, non-Folder or empty folder, or a
        /// failed table query), an empty list when an exception is thrown here, and otherwise one
        /// item per IPM.Note row. When itemsFilter is given, sender, recipient and category parsing
        /// is skipped entirely, so those items carry empty recipient lists and a null sender.
        /// </summary>
        public List<InternalEMailItem> RetrieveSpecificFolderMailItems(string entryId, string storeId, DateTime startTime, DateTime endTime, RuleDefinition itemsFilter, bool isBackground)
        {
            Microsoft.Office.Interop.Outlook.Folder currentFolder = null;
            List<InternalEMailItem> mailItems = new List<InternalEMailItem>();

            // These lists are reused across rows: each is cleared at the start of a row, and most
            // are then replaced by the lists the resolver calls return.
            List<InternalRecipient> toRecipients = new List<InternalRecipient>();
            List<InternalRecipient> ccRecipients = new List<InternalRecipient>();
            List<InternalRecipient> bccRecipients = new List<InternalRecipient>();
            List<InternalRecipient> fromRecipients = new List<InternalRecipient>();

            List<String> parsedCategories = new List<string>();

            try
            {
                // The "as" cast yields null for an ID that doesn't resolve to a Folder;
                // RetrieveMailRawData then returns null and so does this method.
                currentFolder =
                    (((Microsoft.Office.Interop.Outlook._NameSpace)((Microsoft.Office.Interop.Outlook._Application)this._Application).Session).GetFolderFromID(entryId, storeId) as Microsoft.Office.Interop.Outlook.Folder)
                    as Microsoft.Office.Interop.Outlook.Folder;

                // Columns are read by position: the table's default columns come first (0 is the
                // EntryID, 4 the MessageClass), followed by the ones RetrieveMailRawData adds in
                // order, e.g. 5 To, 6 SentOnBehalfOfName, 14 CC, 15 BCC, 18 SenderEmailAddress.
                object[,] result = this.RetrieveMailRawData(currentFolder, startTime, endTime, itemsFilter);
                if (result != null)
                {
                    for (int i = 0; i < result.GetLength(0); ++i)
                    {
                        string messageClass = result[i, 4].ToString();
                        // Only plain mail messages are kept; items with any other message class
                        // are skipped without a trace in the result.
                        if (messageClass != "IPM.Note") continue;

                        if (itemsFilter == null)
                        {
                            toRecipients.Clear();
                            ccRecipients.Clear();
                            bccRecipients.Clear();
                            parsedCategories.Clear();
                            // fromRecipients is reassigned only when a sender string is found, so
                            // this Clear is what makes a row with no sender reach the continue
                            // below instead of reusing the previous row's sender.
                            fromRecipients.Clear();

                            // Parsing Sender from Outlook Table
                            string senderEmailAddress = result[i, 18] == null ? string.Empty : result[i, 18].ToString();
                            string senderFromOutlookTable = result[i, 6] == null ? string.Empty : result[i, 6].ToString();
                            // SenderEmailAddress is preferred when it looks like an SMTP address;
                            // otherwise the SentOnBehalfOfName display string is tried, and the
                            // display string is passed as the name in both cases.
                            if (HelperUtils.IsEmail(senderEmailAddress))
                            {
                                fromRecipients = FillRpctDetails(currentFolder, storeId, result[i, 0].ToString(), senderEmailAddress, false, 0, Microsoft.Office.Interop.Outlook.OlItemType.olMailItem, isBackground, senderFromOutlookTable);
                            }
                            else if (!string.IsNullOrEmpty(senderFromOutlookTable))
                            {
                                fromRecipients = FillRpctDetails(currentFolder, storeId, result[i, 0].ToString(), senderFromOutlookTable, false, 0, Microsoft.Office.Interop.Outlook.OlItemType.olMailItem, isBackground, senderFromOutlookTable);
                            }
                            if (fromRecipients == null || fromRecipients.Count == 0)
                                continue;  // No sender => Probably our of memory data.

                            // Background runs always parse every recipient. In the foreground,
                            // full parsing happens only when the sender is one of the configured
                            // accounts; otherwise only the user's own address is picked out of
                            // each list.
                            bool mailingListParseRecipients = isBackground;
                            if (!isBackground)
                            {
                                if (GlobalSettings.AccountAndStoresOptions.IsAccountExists(fromRecipients.First().Address))
                                {
                                    mailingListParseRecipients = true;
                                }
                            }

                            string checkedCachedRecs = result[i, 5] == null ? string.Empty : result[i, 5].ToString();
                            // The out parameter receives the list text actually parsed, which may
                            // be the full To string re-read from the item when the table value was
                            // cut short.
                            toRecipients = FillMailingListRecipientsDetails(result[i, 0].ToString(), currentFolder, storeId, checkedCachedRecs, Enums.ToEnumeration.To, mailingListParseRecipients, out checkedCachedRecs, isBackground);
                            string checkedCCRecs = result[i, 14] == null ? string.Empty : result[i, 14].ToString();
                            ccRecipients = FillMailingListRecipientsDetails(result[i, 0].ToString(), currentFolder, storeId, checkedCCRecs, Enums.ToEnumeration.CC, mailingListParseRecipients, out checkedCCRecs, isBackground);
                            string checkedBCCRecs = result[i, 15] == null ? string.Empty : result[i, 15].ToString();
                            bccRecipients = FillMailingListRecipientsDetails(result[i, 0].ToString(), currentFolder, storeId, checkedBCCRecs, Enums.ToEnumeration.BCC, mailingListParseRecipients, out checkedBCCRecs, isBackground);

                            string categories = result[i, 12] == null ? string.Empty : result[i, 12].ToString();
                            parsedCategories = ParseCategories(categories, this._Application);

                            // A message with no To, CC or BCC at all is treated as received by the
                            // user: the default Exchange account is added as a To recipient,
                            // unless the user is the sender.
                            if (toRecipients.Count == 0 && ccRecipients.Count == 0 && bccRecipients.Count == 0)
                            {
                                // Assumes as he received it by the way.
                                InternalAccountInfo defaultAccount = AddInManager.Instance.GetDefaultExchangeAccount();
                                string userExchangeEmailAddress = defaultAccount.AccountAddress;
                                if (!fromRecipients.First().Address.Equals(userExchangeEmailAddress))
                                {
                                    InternalRecipient userExchangeRecipient = null;
                                    // The user's recipient is looked up in the CacheManager, then
                                    // in the JSON strings of CachedRecipients.RecipientsByAddress,
                                    // and only then resolved through Outlook.
                                    userExchangeRecipient = CacheManager.GetCacheManager().GetRecipient(string.Empty, userExchangeEmailAddress);
                                    if (userExchangeRecipient == null)
                                    {
                                        if (CachedRecipients.RecipientsByAddress.Contains(userExchangeEmailAddress))
                                        {
                                            userExchangeRecipient = Newtonsoft.Json.JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsByAddress[userExchangeEmailAddress].ToString());
                                        }
                                        else
                                        {
                                            // When FillRpctDetails returns an empty list, no
                                            // recipient is added for this mail.
                                            userExchangeRecipient = FillRpctDetails(currentFolder, storeId, result[i, 0].ToString(), userExchangeEmailAddress, false, 0, Microsoft.Office.Interop.Outlook.OlItemType.olMailItem, isBackground, defaultAccount.AccountName).FirstOrDefault();
                                        }
                                    }
                                    // If all three lookups come up empty, the mail keeps its empty
                                    // recipient lists.
                                    if (userExchangeRecipient != null)
                                    {
                                        userExchangeRecipient.IsTo = true;
                                        toRecipients.Add(userExchangeRecipient);
                                    }
                                }
                            }
                        }

                        // The ConversationIndex column (16) feeds the internal message ID and the
                        // ConversationTopic column (17) feeds messageHeader.
                        string internalMessageId = result[i, 16] == null ? string.Empty : result[i, 16].ToString();
                        string messageHeader = result[i, 17] == null ? string.Empty : result[i, 17].ToString();

                        // fromRecipients is empty here only when itemsFilter was set, since rows
                        // without a sender were skipped above.
                        InternalRecipient fromRec = fromRecipients.Count > 0 ? fromRecipients.First() : null;
                        // Missing CreationTime, ReceivedTime and SentOn values become one day
                        // before DateTime.MaxValue, a missing Importance becomes normal, a missing
                        // UnRead becomes false and a missing Size becomes 0.
                        InternalEMailItem internalMailItem = new InternalEMailItem(result[i, 0].ToString(),
                                                                                   messageHeader,
                                                                                   result[i, 2] == null
                                                                                   ? DateTime.MaxValue.Subtract(
                                                                                       TimeSpan.FromDays(1))
                                                                                   : (DateTime)result[i, 2],
                                                                                   result[i, 4] == null
                                                                                   ? ""
                                                                                   : result[i, 4].ToString(),
                            // MessageClass
                                                                                   toRecipients, fromRec,
                                                                                   result[i, 7] == null
                                                                                   ? DateTime.MaxValue.Subtract(
                                                                                       TimeSpan.FromDays(1))
                                                                                   : (DateTime)result[i, 7],
                                                                                   result[i, 8] == null
                                                                                   ? Microsoft.Office.Interop.Outlook.OlImportance.olImportanceNormal
                                                                                   : (Microsoft.Office.Interop.Outlook.OlImportance)result[i, 8],
                                                                                   false,
                                                                                   result[i, 9] != null && (bool)result[i, 9],
                                                                                   result[i, 10] == null
                                                                                   ? 0
                                                                                   : (int)result[i, 10], result[i, 11] == null
                                                                                                         ? DateTime.MaxValue.Subtract(
                                                                                                             TimeSpan.FromDays(1))
                                                                                                         : (DateTime)result[i, 11],
                                                                                                         entryId,
                                                                                                         storeId,
                                                                                                         parsedCategories,
                                                                                                         ccRecipients,
                                                                                                         bccRecipients,
                                                                                                         internalMessageId,
                                                                                                         messageHeader);

                        mailItems.Add(internalMailItem);
                    }

                    return mailItems;
                }

                return null;
            }
            catch (System.Exception e)
            {
                LogWriter.GetLogger().WriteError("MailManager RetrieveSpecificFolderMailItems Failed", e);
                // The catch logs the error and returns an empty list for the whole folder,
                // dropping any items already built.
                return new List<InternalEMailItem>();
            }
            finally
            {
                // The folder is released here, after every resolver call that received it has
                // finished.
                if (currentFolder != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(currentFolder);
                }
            }
        }

        /// <summary>
        /// Resolves one To, CC or BCC string into recipients and flags each with its field. An
        /// empty or null input returns an empty list and hands the same input back through
        /// fullList. A string with ';' is treated as a list of several addresses, anything else as
        /// a single address.
        /// </summary>
        private List<InternalRecipient> FillMailingListRecipientsDetails(string itemEntryId, Microsoft.Office.Interop.Outlook.Folder tmpFolder, string storeId, string rawMailingList, Enums.ToEnumeration toEnum, bool parseRecipients, out string fullList, bool isBackground)
        {
            List<InternalRecipient> tmpRecipients = new List<InternalRecipient>();
            if (!String.IsNullOrEmpty(rawMailingList))
            {
                if (rawMailingList.Contains(";"))
                {
                    // Mailing list.
                    if (rawMailingList.Length == 255)
                    {
                        Microsoft.Office.Interop.Outlook.MailItem explicitMail = (Microsoft.Office.Interop.Outlook.MailItem)((Microsoft.Office.Interop.Outlook._NameSpace)((Microsoft.Office.Interop.Outlook.MAPIFolder)tmpFolder).Session).GetItemFromID(itemEntryId, storeId);
                        if (explicitMail != null)
                        {
                            switch (toEnum)
                            {
                                case Enums.ToEnumeration.To:
                                    rawMailingList = explicitMail.To;
                                    break;
                                case Enums.ToEnumeration.CC:
                                    rawMailingList = explicitMail.CC;
                                    break;
                                case Enums.ToEnumeration.BCC:
                                    rawMailingList = explicitMail.BCC;
                                    break;
                            }
                            // The opened item is released right after the string is copied out;
                            // rawMailingList keeps only the .NET string.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(explicitMail);
                        }
                    }
                    if (parseRecipients)
                    {
                        tmpRecipients = ParseRecipients(tmpFolder, storeId, itemEntryId, rawMailingList, false, OlItemType.olMailItem, isBackground);
                    }
                    else
                    {
                        // Parse just if the recipient is a user.
                        string singleEmailAddress = string.Empty;
                        if (AddInManager.Instance.CheckIfAccountExistsInMailingList(rawMailingList, out singleEmailAddress))
                        {
                            InternalRecipient ownRecipient = null;
                            ownRecipient = CacheManager.GetCacheManager().GetRecipient(string.Empty, singleEmailAddress);
                            if (ownRecipient == null)
                            {
                                if (CachedRecipients.RecipientsByAddress.Contains(singleEmailAddress))
                                {
                                    ownRecipient = Newtonsoft.Json.JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsByAddress[singleEmailAddress].ToString());
                                    tmpRecipients.Add(ownRecipient);
                                }
                                else
                                {
                                    // On a cache miss the whole list goes to ParseRecipients, so
                                    // other addresses in the list come back alongside the user's
                                    // own.
                                    tmpRecipients = ParseRecipients(tmpFolder, storeId, itemEntryId, rawMailingList, false, OlItemType.olMailItem, isBackground);
                                }
                            }
                            else
                            {
                                tmpRecipients.Add(ownRecipient);
                            }
                        }
                    }
                }
                else
                {
                    // Single.
                    string singleEmailAddress = string.Empty;
                    // A single address is resolved when it belongs to the user (cache first, then
                    // FillRpctDetails) or when parseRecipients is set; any other address returns
                    // an empty list.
                    if (AddInManager.Instance.CheckIfAccountExistsInMailingList(rawMailingList, out singleEmailAddress))
                    {
                        InternalRecipient ownRecipient = null;
                        ownRecipient = CacheManager.GetCacheManager().GetRecipient(string.Empty, singleEmailAddress);
                        if (ownRecipient == null)
                        {
                            if (CachedRecipients.RecipientsByAddress.Contains(singleEmailAddress))
                            {
                                ownRecipient = Newtonsoft.Json.JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsByAddress[singleEmailAddress].ToString());
                                tmpRecipients.Add(ownRecipient);
                            }
                            else
                            {
                                tmpRecipients = FillRpctDetails(tmpFolder, storeId, itemEntryId, rawMailingList, false, 0, Microsoft.Office.Interop.Outlook.OlItemType.olMailItem, isBackground, rawMailingList);
                            }
                        }
                        else
                        {
                            tmpRecipients.Add(ownRecipient);
                        }
                    }
                    else if (parseRecipients)
                    {
                        tmpRecipients = FillRpctDetails(tmpFolder, storeId, itemEntryId, rawMailingList, false, 0, Microsoft.Office.Interop.Outlook.OlItemType.olMailItem, isBackground, rawMailingList);
                    }
                }
                // Each recipient is marked with the field it came from, so To, CC and BCC
                // recipients can be told apart after merging.
                foreach (InternalRecipient singleRec in tmpRecipients)
                {
                    switch (toEnum)
                    {
                        case Enums.ToEnumeration.To: singleRec.IsTo = true; break;
                        case Enums.ToEnumeration.CC: singleRec.IsCC = true; break;
                        case Enums.ToEnumeration.BCC: singleRec.IsBCC = true; break;
                    }
                }
            }
            // fullList gets the expanded text when the truncated value was re-read, so callers see
            // what was actually parsed.
            fullList = rawMailingList;
            return tmpRecipients;
        }

        /// <summary>
        /// Returns a condition starting with " AND " so it can be appended straight to the date
        /// filter, or an empty string for ApplyRuleTo values other than Sender and Subject. Single
        /// quotes are doubled so a name like O'Neil stays inside the quoted filter literal.
        /// </summary>
        private string BuildItemFilter(RuleDefinition ruleFilter)
        {
            string filter = string.Empty;
            switch (ruleFilter.ApplyRuleTo)
            {
                case Enums.RuleApplyTo.Sender:
                    {
                        // An email-shaped sender name is matched on SenderEmailAddress, any other
                        // on SentOnBehalfOfName; both are exact, trimmed comparisons.
                        if (HelperUtils.IsEmail(ruleFilter.User.Name.Trim()))
                        {
                            filter = string.Format(" AND [SenderEmailAddress] = '{0}'", ruleFilter.User.Name.Trim().Replace("'", "''"));
                        }
                        else
                        {
                            filter = string.Format(" AND [SentOnBehalfOfName] = '{0}'", ruleFilter.User.Name.Trim().Replace("'", "''"));
                        }
                        break;
                    }
                case Enums.RuleApplyTo.Subject:
                    {
                        // Subject is matched exactly after trimming, not as a substring.
                        filter = string.Format(" AND [Subject] = '{0}'", ruleFilter.Subject.Trim().Replace("'", "''"));
                        break;
                    }
            }
            return filter;
        }

        /// <summary>
        /// Returns null for a null or empty folder or when the query throws (logged at info level),
        /// otherwise one row per matching item with the columns added below. The folder is not
        /// released here; the caller owns it.
        /// </summary>
        public object[,] RetrieveMailRawData(Microsoft.Office.Interop.Outlook.Folder tmpFolder, DateTime startTime, DateTime endTime, RuleDefinition itemsFilter)
        {
            object[,] retVal = null;
            Microsoft.Office.Interop.Outlook.Table outlookOutput = null;
            try
            {
                LogWriter.GetLogger().WriteInfo("Begin MailManager RetrieveMailRawData");

                if (tmpFolder == null || tmpFolder.Items.Count == 0)
                    return null;

                // Where filter
                string itemFilter = string.Empty;
                if (itemsFilter != null)
                    itemFilter = BuildItemFilter(itemsFilter);

                // Both bounds are inclusive and formatted with the "g" pattern, which drops
                // seconds and follows the current culture, so the window is compared only to the
                // minute.
                string filter = "[CreationTime] >= '" + startTime.ToString("g") + "' AND [CreationTime] <= '" +
                                endTime.ToString("g") + "'";

                if (!string.IsNullOrEmpty(itemFilter)) filter += itemFilter;

                // olUserItems leaves hidden items out; the rule condition, if any, has already
                // been appended to the date range.
                outlookOutput = tmpFolder.GetTable(filter, Microsoft.Office.Interop.Outlook.OlTableContents.olUserItems);
                // The order of these Columns.Add calls fixes the array indices read in
                // RetrieveSpecificFolderMailItems; adding, removing or reordering one shifts every
                // later index.
                outlookOutput.Columns.Add("To");
                outlookOutput.Columns.Add("SentOnBehalfOfName");
                outlookOutput.Columns.Add("ReceivedTime");
                outlookOutput.Columns.Add("Importance");
                outlookOutput.Columns.Add("UnRead");
                outlookOutput.Columns.Add("Size");
                outlookOutput.Columns.Add("SentOn");
                outlookOutput.Columns.Add("Categories");
                outlookOutput.Columns.Add("CreationTime");
                outlookOutput.Columns.Add("CC");
                outlookOutput.Columns.Add("BCC");
                outlookOutput.Columns.Add("ConversationIndex");
                outlookOutput.Columns.Add("ConversationTopic");
                outlookOutput.Columns.Add("SenderEmailAddress");
                // Sorting descending on CreationTime returns the newest items first.
                outlookOutput.Sort("[CreationTime]", true);
                // GetArray with Int32.MaxValue reads every remaining row in one call into a
                // rows-by-columns array.
                retVal = outlookOutput.GetArray(Int32.MaxValue) as object[,];
                LogWriter.GetLogger().WriteInfo(string.Format("MailManager RetrieveMailRawData for Folder {0} returned {1} results", tmpFolder.Name, retVal.GetLength(0).ToString()));

                return retVal;
            }
            catch (System.Exception e)
            {
                LogWriter.GetLogger().WriteInfo("MailManager RetrieveMailRawData Failed", e);
                return null;
            }
            finally
            {
                LogWriter.GetLogger().WriteInfo("End MailManager RetrieveMailRawData");
                if (outlookOutput != null)
                {
                    // The table is released on every path, including the early return for an empty
                    // folder, where it was never created and stays null.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(outlookOutput);
                }
            }
        }
    }

    /// <summary>
    /// Callback signature taking a flag for whether a connection was made or dropped.
    /// </summary>
    public delegate void OnConnectionEventDel(bool isConnect);
}
