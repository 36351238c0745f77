/*
 * Turns recipient and category text from rules into Outlook data through the Outlook COM object
 * model. ParseRecipients splits a semicolon list and passes each entry to the string
 * FillRpctDetails, which tries a cached mailing-list account first, then the cache manager by
 * name, and then resolves the text on a scratch mail item. Text that resolves goes to
 * FindResolvedRecip, which branches on the address entry type and, in background mode, expands
 * Exchange distribution lists member by member. Text that does not resolve goes to
 * FindNoneResolvedRecip, which reopens the stored item and matches its recipients by name. Both
 * write their results back into a static cache shared by all BaseManager subclasses, stored as
 * JSON keyed by address and by entry ID, and every COM object they obtain is released in a finally
 * block.
 */
using TorleRen.Common;
using TorleRen.Utils;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;

namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Entry point for getting the rules manager; it holds no state of its own.
    /// </summary>
    public class RuleManagerFactory
    {
        /// <summary>
        /// Hands back whatever RulesManager.Instance() returns, so every caller shares that
        /// object's lifetime.
        /// </summary>
        public static RulesManager GetRuleManager()
        {
            return RulesManager.Instance();
        }
    }

    /// <summary>
    /// Base for the managers. All three caches below are static, so every subclass and instance
    /// reads and writes the same data for the life of the process.
    /// </summary>
    public abstract class BaseManager
    {
        /// <summary>
        /// Null until assigned through CachedRecipients. The recipient methods dereference it with
        /// no null check, so it must be set before any of them runs.
        /// </summary>
        private static RecipientsContainer _CachedRecipients = null;
        /// <summary>
        /// Maps a distribution list's display name to the List&lt;InternalRecipient&gt; produced
        /// the first time it was expanded. Nothing shown here ever clears it.
        /// </summary>
        static Hashtable _AlreadyAnalyzedDistList = new Hashtable();

        /// <summary>
        /// Used as a set of address-entry names whose detail lookup threw a COMException; the
        /// stored values are always null. FindResolvedRecip returns an empty list for any name in
        /// it.
        /// </summary>
        static  Hashtable _DeleteUsers = new Hashtable();


        /// <summary>
        /// Values in both of the container's lookups are JSON strings. Each read therefore
        /// deserializes a fresh copy, and a caller can change IsOptional or Index without touching
        /// the cached entry.
        /// </summary>
        public static RecipientsContainer CachedRecipients
        {
            get { return _CachedRecipients; }
            set { _CachedRecipients = value; }
        }

        /// <summary>
        /// Null or empty input gives an empty list. Otherwise the text is split on commas and each
        /// piece is mapped to a category ID, keeping input order and any duplicates. Names with no
        /// matching category are dropped, so "Red, Nope" gives only Red's ID.
        /// </summary>
        protected List<string> ParseCategories(string categories, Application app)
        {
            List<string> categoriesIds = new List<string>();
            if (!string.IsNullOrEmpty(categories))
            {
                
                string[] originalCats = categories.Split(new string[] { ","}, StringSplitOptions.None);

                foreach(string cat in originalCats)
                {
                    // Trimming lets "Red, Blue" match despite the space after the comma, because
                    // the lookup is an exact, case-sensitive comparison.
                    string catId  = FindOCatgetory(cat.Trim(), app);
                    if(catId != string.Empty)
                    {
                        categoriesIds.Add(catId);
                    }
                }
                
            }
            return categoriesIds;
        }

        /// <summary>
        /// Scans the session's categories on every call with ordinal Equals. It returns
        /// string.Empty when nothing matches, and ParseCategories treats that value as "not found".
        /// </summary>
        private string FindOCatgetory(string cat, Application app)
        {
            string categoryId = string.Empty;
            foreach (Category item in app.Session.Categories)
            {
                try
                {
                    if(item.Name.Equals(cat))
                    {
                        categoryId = item.CategoryID;
                        break;
                    }
                }
                finally
                {
                    // Every enumerated Category is released, including the matched one: its ID
                    // string has already been copied, and break still runs this finally block.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                }
            }
            return categoryId;
        }

        /// <summary>
        /// Resolves each entry of a semicolon list, passing its position as the index, then removes
        /// duplicates by EntryId. For "a;b;a", indices 0, 1 and 2 are resolved, and the third is
        /// dropped if it yields the same EntryId as the first. Empty or null input returns an empty
        /// list.
        /// </summary>
        protected List<InternalRecipient> ParseRecipients(Folder fld, string storeId, string appEntryId, string list, bool isOptionalList, OlItemType itemType, bool isBackground)
        {
            List<InternalRecipient> recips = new List<InternalRecipient>();
            LogWriter.GetLogger().WriteTrace("Begin BaseManager ParseRecipients");

            if(string.IsNullOrEmpty(list))
            {
                return recips;
            }
            string[] separator = new string[] { ";" };
            Hashtable existingRecips = new Hashtable();

            string[] orgRecipList = list.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < orgRecipList.Length; i++)
            {
                // RemoveEmptyEntries keeps whitespace-only pieces such as " ", so they are skipped
                // here. The index i still counts them, which means indices can have gaps.
                if (!orgRecipList[i].Trim().Equals(string.Empty))
                {
                    // The trimmed text is passed both as the lookup text and as originalName, so
                    // SMTP entries keep the name exactly as written.
                    List<InternalRecipient> currentRecips = FillRpctDetails(fld, storeId, appEntryId, orgRecipList[i].Trim(), isOptionalList, i, itemType, isBackground, orgRecipList[i].Trim());

                    foreach (InternalRecipient recip in currentRecips)
                    {
                        // The first recipient seen for an EntryId wins. A person named twice, or
                        // also reached through an expanded distribution list, appears once.
                        if (!existingRecips.Contains(recip.EntryId))
                        {
                            existingRecips.Add(recip.EntryId, recip);
                        }
                    }
                }
            }

            // Output follows Hashtable enumeration order, which is not input order; each
            // recipient's Index still records where it appeared.
            foreach (InternalRecipient item in existingRecips.Values)
            {
                recips.Add(item);
            }
            LogWriter.GetLogger().WriteTrace("End BaseManager ParseRecipients");

            return recips;
        }

  



        /// <summary>
        /// Takes an existing COM Recipient. If it resolves, FindResolvedRecip handles it; otherwise
        /// its Name is matched against the stored item's recipients. The recipient is released in
        /// finally, so the caller must not use it after this call. Errors are logged, and whatever
        /// was gathered is returned.
        /// </summary>
        protected List<InternalRecipient> FillRpctDetails(Folder fld, string storeId, string appEntryId, Recipient recip, bool isOptional, int index, OlItemType itemType, bool isBackground, string originalName)
        {
            List<InternalRecipient> recips = new List<InternalRecipient>();
            LogWriter.GetLogger().WriteTrace("Begin BaseManager FillRpctDetails");
            try
            {
               

                if (recip.Resolve())
                {
                    recips.AddRange(FindResolvedRecip(fld, storeId, appEntryId, recip, isOptional, index, itemType, isBackground, originalName));
                }
                else
                {
                    recips.AddRange(FindNoneResolvedRecip(fld, storeId, appEntryId, recip.Name, isOptional, index, itemType, isBackground));
                    LogWriter.GetLogger().WriteInfo($"Failed to Resolve Recipient {recip}");
                }

                
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to Find Recipient in the recipients collection. Error: ", ex);
            }
            finally
            {
                if(recip != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(recip);
                }
            }
            LogWriter.GetLogger().WriteTrace("End BaseManager FillRpctDetails");

            return recips;
        }

        /// <summary>
        /// Looks the text up in order of cost: a mailing-list account with a cached entry, then the
        /// cache manager by name, then Outlook resolution. Each source returns as soon as it yields
        /// a recipient. Null or empty text returns an empty list.
        /// </summary>
        public List<InternalRecipient> FillRpctDetails(Folder fld, string storeId, string appEntryId, string recip, bool isOptional, int index, OlItemType itemType, bool isBackground, string originalName)
        {
            List<InternalRecipient> recips = new List<InternalRecipient>();
            MailItem dummyMail = null;
            Recipient recipient = null;
            try
            {
                if(string.IsNullOrEmpty(recip))
                {
                    return recips;
                }

                // First, Check if the user was cached and in the mailing list.
         
                string acc;
                // acc is the account reported by the check and is used as the key into the address
                // cache. A listed account with no cached entry falls through to the later lookups.
                if (AddInManager.Instance.CheckIfAccountExistsInMailingList(recip, out acc))
                {
                    InternalRecipient res = null;
                    if (CachedRecipients.RecipientsByAddress.Contains(acc))
                    {
                        res = JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsByAddress[acc].ToString());
                        // A cached copy is of this person; the position is this call's.
                        res.IsOptional = isOptional;
                        res.Index = index;
                        recips.Add(res);
                        return recips;
                    }
                }


               
                 // A hit from the cache manager is stamped with this call's optional flag and
                 // position before it is returned.
                 InternalRecipient resInternalRecipient = AddInManager.Instance.CacheManagerProp.GetRecipientByName(recip);
                if (resInternalRecipient != null)
                {            
                    LogWriter.GetLogger().WriteTrace($"BaseManager FillRpctDetails string recip = {((string.IsNullOrEmpty(recip)) ? "Empty Recip" : recip)} Resolved from DB");

                    resInternalRecipient.IsOptional = isOptional;
                    resInternalRecipient.Index = index;
                    recips.Add(resInternalRecipient);
                    return recips;
                }

                if (recips.Count == 0)
                {
                    LogWriter.GetLogger().WriteTrace($"Begin BaseManager FillRpctDetails string recip = {((string.IsNullOrEmpty(recip)) ? "Empty Recip" : recip)}");

                    // The mail item is only a host for a Recipient so that Outlook can resolve the
                    // text against its address books. It is not saved here, and it is released in
                    // finally.
                    dummyMail = (MailItem)OutlookUtils.OutlookApplication.CreateItem(OlItemType.olMailItem);
                    recipient = dummyMail.Recipients.Add(recip);



                    if (recipient.Resolve())
                    {
                        recips.AddRange(FindResolvedRecip(fld, storeId, appEntryId, recipient, isOptional, index, itemType, isBackground, originalName));

                    }
                    else
                    {
                        // Text that fails to resolve is looked up by name among the recipients of
                        // the item identified by appEntryId and storeId.
                        recips.AddRange(FindNoneResolvedRecip(fld, storeId, appEntryId, recip, isOptional, index, itemType, isBackground));
                    }
                    if (recips.Count == 0)
                    {
                        LogWriter.GetLogger().WriteInfo($"Failed to Resolve Recipient {recip}");
                    }
                    LogWriter.GetLogger().WriteTrace($"End BaseManager FillRpctDetails string recip = {((string.IsNullOrEmpty(recip)) ? "Empty Recip" : recip)}");
                }
                
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("Failed to Find Recipient in the recipients collection. Error: ", ex);
            }
            finally 
            {
                // These releases run on every exit path, including the early returns above.
                // Nothing is released when the scratch item was never created.
                if(dummyMail != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(dummyMail);
                }

                if(recipient != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(recipient);
                }
            }
            return recips;
        }


        /// <summary>
        /// Checks, in order, the skip set, the address cache and the entry-ID cache, and only then
        /// builds new recipients according to the address entry type. New results that have an
        /// address are written back into both caches. The address entry is released on every path.
        /// </summary>
        protected List<InternalRecipient> FindResolvedRecip(Folder fld, string storeId, string appEntryId, Recipient r, bool isOptional, int index, OlItemType itemType, bool isBackground, string originalName)
        {
            string entryId = "";
            string firstName = "";
            string lastName = "";
            string address = "";
            string name = "";
            string outlookAddress = "";
            AddressEntry ae = null;

            List<InternalRecipient> recips = new List<InternalRecipient>();

            try
            {
                LogWriter.GetLogger().WriteTrace("Begin BaseManager FindResolvedRecip");
                try
                {
              
                    ae = r.AddressEntry;
                    entryId = ae.ID;
                    // A name that failed before returns an empty list straight away, so the COM
                    // call that failed is not repeated.
                    if (_DeleteUsers.Contains(ae.Name))
                    {
                        return recips;
                    
                    }

                    // The address cache is checked before the ID cache. A cached copy gets the
                    // caller's optional flag and position.
                    if (!string.IsNullOrEmpty(ae.Address) && _CachedRecipients.RecipientsByAddress.Contains(ae.Address))
                    {
                        InternalRecipient tmp = JsonConvert.DeserializeObject<InternalRecipient>(_CachedRecipients.RecipientsByAddress[ae.Address].ToString());
                        tmp.IsOptional = isOptional;
                        tmp.Index = index;
                        recips.Add(tmp);
                        return recips;
                    }

                    if (!string.IsNullOrEmpty(entryId) && _CachedRecipients.RecipientsById.Contains(entryId))
                    {
                        InternalRecipient tmp = JsonConvert.DeserializeObject<InternalRecipient>(_CachedRecipients.RecipientsById[entryId].ToString());
                        tmp.IsOptional = isOptional;
                        tmp.Index = index;
                        recips.Add(tmp);
                        return recips;
                    }

                    OlAddressEntryUserType aEntryType = ae.AddressEntryUserType;

                    switch (aEntryType)
                    {
                        case OlAddressEntryUserType.olExchangeUserAddressEntry:
               
                            try
                            {
                                try
                                {
                                    name = ae.Name;
                                    // For Exchange users the address comes from a MAPI property
                                    // read through PropertyAccessor, not from ae.Address.
                                    outlookAddress = ae.PropertyAccessor.GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x39FE001E") as string;
                                    recips.Add(new InternalRecipient(entryId, name, outlookAddress, ae.DisplayType, isOptional, index));
                                }
                                catch (COMException ex)
                                {
                                    // On COMException the entry's name is added to the skip set,
                                    // so later lookups of the same name return an empty list
                                    // without calling Exchange again.
                                    if (!_DeleteUsers.Contains(ae.Name))
                                    {
                                        _DeleteUsers.Add(ae.Name, null);

                                    }
                                    LogWriter.GetLogger().WriteWarning($"Usertype was {ae.AddressEntryUserType.ToString()}, but we failed to get details, User Name: {ae.Name}", ex);

                                    GC.Collect();
                                }
                            }
                            catch (Exception ex)
                            {

                                LogWriter.GetLogger().WriteError($"Usertype was Exchange User, but we failed to get details, User Name: {ae.Name}", ex);
                            }
                            break;
                        case OlAddressEntryUserType.olOutlookContactAddressEntry:
                          
                            // The name is built as "First Last", so a contact with only a first
                            // name gets a trailing space. The address is Email1Address.
                            ContactItem cItem = null;
                            try
                            {
                                cItem = ae.GetContact();
                                if (cItem != null)
                                {
                                    firstName = cItem.FirstName;
                                    lastName = cItem.LastName;
                                    outlookAddress = cItem.Email1Address;
                                    recips.Add(new InternalRecipient(entryId, firstName + " " + lastName, outlookAddress, ae.DisplayType, isOptional, index));
                                }
                                else
                                {
                                    LogWriter.GetLogger().WriteInfo($"Usertype was Contact, but the Contact object is empty");
                                }
                            }
                            catch (Exception ex)
                            {
                                LogWriter.GetLogger().WriteError($"Usertype was Contact, but we failed to get its details", ex);

                            }
                            finally
                            {
                                if(cItem != null)
                                {
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(cItem);
                                }
                            }
                            break;
                        case OlAddressEntryUserType.olExchangeDistributionListAddressEntry:
                            // In background mode the list is expanded into its members; in the
                            // foreground branch below it stays a single recipient.
                            if (isBackground)
                            {
                                ExchangeDistributionList exdl = null;
                                AddressEntries exList = null;
                                try
                                {
                                    // A list expanded earlier returns the stored List object
                                    // itself. The finally blocks still run, so ae is released.
                                    if(_AlreadyAnalyzedDistList.Contains(ae.Name))
                                    {
                                        return _AlreadyAnalyzedDistList[ae.Name] as List<InternalRecipient>;
                                    }
                                    exdl = ae.GetExchangeDistributionList();
                                    exList = exdl.GetExchangeDistributionListMembers();
                                    foreach (AddressEntry entry in exList)
                                    {
                                        try
                                        {
                                            // Members with no cached ID entry are resolved by name
                                            // through the string FillRpctDetails, which can come
                                            // back here for nested lists. Members that are cached
                                            // are deserialized directly.
                                            if (!_CachedRecipients.RecipientsById.Contains(entry.ID))
                                            {
                                                try
                                                {
                                                    recips.AddRange(FillRpctDetails(fld, storeId, appEntryId, entry.Name, isOptional, index, itemType, isBackground, entry.Name));

                                                }
                                                catch(COMException ex)
                                                {
                                                    if (!_DeleteUsers.Contains(ae.Name))
                                                    {
                                                        _DeleteUsers.Add(ae.Name, null);

                                                    }
                                                    LogWriter.GetLogger().WriteWarning($"Usertype was Exchange User, but we failed to get details, User Name: {ae.Name}", ex);
                                                }
                                            }
                                            else
                                            {
                                                recips.Add(JsonConvert.DeserializeObject<InternalRecipient>(_CachedRecipients.RecipientsById[entry.ID].ToString()));
                                            }

                                          
                                        }
                                        catch(Exception ex)
                                        {
                                            LogWriter.GetLogger().WriteError($"Failed to extract Entry {entry.Name} from Dist list {exdl.Name}", ex);
                                        }
                                    }
                                    // The expansion is stored under the list's display name even
                                    // if some members failed and were only logged.
                                    if(!_AlreadyAnalyzedDistList.Contains(ae.Name))
                                    {
                                        _AlreadyAnalyzedDistList.Add(ae.Name, recips);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.GetLogger().WriteError($"Usertype was DistList named: {ae.Name}, but we failed to get its details", ex);

                                }
                                finally
                                {
                                    // The list object and its member collection are released
                                    // whether the expansion succeeded, failed or returned early.
                                    if(exdl != null)
                                    {
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(exdl);
                                    }

                                    if(exList != null)
                                    {
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(exList);
                                    }
                                }
                            }
                            else
                            {
                                // In the foreground the whole list becomes one recipient, with its
                                // address read the same way as for an Exchange user.
                                try
                                {
                                    name = ae.Name;
                                    outlookAddress = ae.PropertyAccessor.GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x39FE001E") as string;
                                    recips.Add(new InternalRecipient(entryId, name, outlookAddress, ae.DisplayType, isOptional, index));
                                }
                                catch(COMException ex)
                                {
                                    if (!_DeleteUsers.Contains(ae.Name))
                                    {
                                        _DeleteUsers.Add(ae.Name, null);

                                    }
                                    LogWriter.GetLogger().WriteError($"Usertype was {ae.AddressEntryUserType.ToString()}, but we failed to get details, User Name: {ae.Name}", ex);
                                }
                            }
                            break;
                        case OlAddressEntryUserType.olSmtpAddressEntry:
                            // The caller's original text is kept as the name, so a typed address
                            // stays as typed. The entry's own name is used only when originalName
                            // is exactly string.Empty.
                            string tmpName = originalName;
                            if (originalName == string.Empty)
                            {
                                tmpName = ae.Name;
                            }
                            outlookAddress = ae.Address;
                            recips.Add(new InternalRecipient(entryId, tmpName, outlookAddress, ae.DisplayType, isOptional, index));
                            break;
                        // Any other entry type takes its name and address straight from the
                        // address entry.
                        default:
                            firstName = ae.Name;
                            address = ae.Address;
                            recips.Add(new InternalRecipient(entryId, firstName, address, ae.DisplayType, isOptional, index));
                            break;
                    }
                 
                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("Failed to FindResolvedRecip", ex);
                }
                finally
                {
                    // This release also covers the early returns for the skip set, the cache hits
                    // and a previously expanded list.
                    if(ae != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(ae);
                    }
                }

                // Only recipients with a non-empty address are cached, and an existing key is
                // never overwritten. The stored JSON carries this call's flags, but every reader
                // above overwrites them.
                if (recips.Count > 0)
                {
                    foreach (InternalRecipient tmp in recips)
                    {
                        if (!string.IsNullOrEmpty(tmp.Address))
                        {
                            if (!_CachedRecipients.RecipientsByAddress.Contains(tmp.Address))
                            {
                                _CachedRecipients.RecipientsByAddress.Add(tmp.Address, JsonConvert.SerializeObject(tmp));
                            }

                            if (!_CachedRecipients.RecipientsById.Contains(tmp.EntryId))
                            {
                                _CachedRecipients.RecipientsById.Add(tmp.EntryId, JsonConvert.SerializeObject(tmp));
                            }
                        }
                       

                    }
                   
                   
                }
            }
            finally
            {
                LogWriter.GetLogger().WriteTrace("End BaseManager FindResolvedRecip");
            }

            return recips;
        }

        /// <summary>
        /// Reopens the stored appointment or mail item and looks for a recipient whose display name
        /// exactly equals recipName. A match is served from the caches or by FindResolvedRecip. If
        /// there is no match on a mail item, the sender-on-behalf name is tried. Errors are logged
        /// and give an empty list.
        /// </summary>
        private List<InternalRecipient> FindNoneResolvedRecip(Folder fld, string storeId, string appEntryId, string recipName, bool isOptional, int index, OlItemType itemType, bool isBackground)
        {
            AppointmentItem appItem = null;
            MailItem mItem = null;
            Recipients recipsTmp = null;

            List<InternalRecipient> recips = new List<InternalRecipient>();

            try
            {
                LogWriter.GetLogger().WriteTrace("Begin BaseManager FindNoneResolvedRecip");
                try
                {
                    if (itemType == OlItemType.olAppointmentItem)
                    {
                        // The as-cast gives null when the ID points to an item of a different
                        // type, and that returns an empty list.
                        appItem = fld.Session.GetItemFromID(appEntryId, storeId) as AppointmentItem;
                        if (appItem != null)
                        {
                            recipsTmp = appItem.Recipients;
                        }
                        else
                        {
                            return recips;
                        }

                    }
                    else if (itemType == OlItemType.olMailItem)
                    {
                        mItem = fld.Session.GetItemFromID(appEntryId, storeId) as MailItem;
                        if (mItem != null)
                        {
                            recipsTmp = mItem.Recipients;
                        }
                        else
                        {
                            return recips;
                        }
                    }

                    bool isMatch = false;
                    foreach (Recipient rp in recipsTmp)
                    {
                        // The comparison is exact and case-sensitive against the display name,
                        // with no trimming.
                        if (rp.Name.Equals(recipName))
                        {
                            isMatch = true;
                            if (!string.IsNullOrEmpty(rp.Address) && _CachedRecipients.RecipientsByAddress.Contains(rp.Address))
                            {
                                InternalRecipient cached = JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsByAddress[rp.Address].ToString());
                                cached.IsOptional = isOptional;
                                cached.Index = index;
                                recips.Add(cached);
                                // After a cache hit the scan continues, so several recipients with
                                // the same name can all be added. The FindResolvedRecip branch
                                // instead stops at the first match.
                                continue;
                            }
                            else if (!string.IsNullOrEmpty(rp.EntryID) && _CachedRecipients.RecipientsById.Contains(rp.EntryID))
                            {
                                InternalRecipient cached = JsonConvert.DeserializeObject<InternalRecipient>(CachedRecipients.RecipientsById[rp.EntryID].ToString());
                                cached.IsOptional = isOptional;
                                cached.Index = index;
                                recips.Add(cached);
                                continue;
                            }
                            else
                            {
                                // recipName is passed as originalName so that SMTP entries keep
                                // the name the caller used.
                                recips.AddRange(FindResolvedRecip(fld, storeId, appEntryId, rp, isOptional, index, itemType, isBackground, recipName));
                            }
                            break;
                        }
                        // Recipients that do not match are released as soon as they have been
                        // compared.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(rp);
                    }

                    // Runs only when no recipient's name matched.
                    if (!isMatch)
                    {
                        if (itemType == OlItemType.olAppointmentItem)
                        {
                            if (appItem.Organizer.Equals(recipName))
                            {

                            }
                        }
                        else if (itemType == OlItemType.olMailItem)
                        {
                            if (mItem.SentOnBehalfOfName.Equals(recipName))
                            {
                                // The sender gets a new GUID as its EntryId, so it never collides
                                // with another entry during deduplication. It is always added as
                                // not optional with index 0, whatever the caller passed.
                                recips.Add(new InternalRecipient(Guid.NewGuid().ToString(), mItem.SentOnBehalfOfName, mItem.SenderEmailAddress, OlDisplayType.olUser, false, 0));

                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogWriter.GetLogger().WriteError("Failed to FindNoneResolvedRecip from recipients collection. Error: ", ex);
                }
                finally
                {
                    // The item and its Recipients collection are released on every path, including
                    // the early returns for an item of the wrong type.
                    if(appItem != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(appItem);
                    }
                    if(mItem != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mItem);
                    }
                    if(recipsTmp != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(recipsTmp);
                    }
                }

                // Same write-back as in FindResolvedRecip. A sender entry with an address is
                // cached under its random GUID as well.
                if (recips.Count > 0)
                {
                    foreach (InternalRecipient tmp in recips)
                    {
                        if (!string.IsNullOrEmpty(tmp.Address))
                        {
                            if (!_CachedRecipients.RecipientsByAddress.Contains(tmp.Address))
                            {
                                _CachedRecipients.RecipientsByAddress.Add(tmp.Address, JsonConvert.SerializeObject(tmp));
                            }

                            if (!_CachedRecipients.RecipientsById.Contains(tmp.EntryId))
                            {
                                _CachedRecipients.RecipientsById.Add(tmp.EntryId, JsonConvert.SerializeObject(tmp));
                            }
                        }
                    }

                }
            }
            finally
            {
                LogWriter.GetLogger().WriteTrace("End BaseManager FindNoneResolvedRecip");
            }
            return recips;
        }
    }
}
