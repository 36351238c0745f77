/*
 * Reads the appointments of one Outlook calendar folder within a time range, turns them into
 * InternalAppointmentItem objects, and then adds computed free slots within working hours.
 * RetrieveSpecificFolderAppointmentItems drives the flow. RetrieveAppointmentsRawData restricts a
 * column-limited Outlook table to a row array. Each row is then filtered and has its recipients
 * and categories resolved, and recurring rows are expanded through BuildRecurranceInfo and
 * GetAppointmentInternalItem. The finished items go through BuildDailyAppointments into
 * BuildFreeTimeSlots and GetListOfFreeSlots. The only instance state is the Outlook Application
 * given to the constructor. Folders, tables, patterns and items fetched along the way are released
 * with ComUtils.FinalReleaseComObject after use.
 */
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using TorleRen.Common;
using TorleRen.Data;
using TorleRen.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Exception = System.Exception;
namespace TorleRen.Outlook.Logic
{
    /// <summary>
    /// Turns Outlook calendar data into InternalAppointmentItem lists, including synthetic
    /// free-slot items. It reads cached recipients through BaseManager.CachedRecipients and calls
    /// the recipient and category helpers FillRpctDetails, ParseRecipients, FindResolvedRecip and
    /// ParseCategories.
    /// </summary>
    public class CalendarManager : BaseManager
    {
        #region Private members
        /// <summary>
        /// Every Session lookup of folders and items goes through this Application. Its Version
        /// also selects the working-days and working-hours configuration used for free slots.
        /// </summary>
        private Application _Application;
        #endregion
        public CalendarManager(Application application)
        {
            _Application = application;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Groups appointments by the calendar day of their start time. The SortedList keys are
        /// DateTime values at midnight and are kept in ascending order. Each value is a
        /// List&lt;InternalAppointmentItem&gt; holding every item, parent or child occurrence, that
        /// starts on that day. BuildFreeTimeSlots reads this list by day, and a day with no entry
        /// is treated as a day with no appointments.
        /// </summary>
        private SortedList BuildDailyAppointments(List<InternalAppointmentItem> appointments)
        {
            SortedList sortedDates = new SortedList();

            foreach (InternalAppointmentItem item in appointments)
            {
                // StartTime.Date strips the time of day, so all items starting on the same date
                // land under a single key, whatever their hour.
                if (!sortedDates.Contains(item.StartTime.Date))
                {
                    List<InternalAppointmentItem> newList = new List<InternalAppointmentItem>();
                    newList.Add(item);
                    sortedDates.Add(item.StartTime.Date, newList);
                }
                else
                {
                    ((List<InternalAppointmentItem>)sortedDates[item.StartTime.Date]).Add(item);
                }


                //Build sorted list for ITEM with child recurrances 
                //Note: ITEMs with child recurrances in Appointment is ALWAYS THE PARENT item. Only the parent will have child recurrances; and he itself is an INDIVIDUAL PART of its own recurrance.
                //Note: Individual recurrance ITEMs found in Appointment object will ALWAYS have NO child recurrances. 
                if (item.ChildRecurrances.Count > 0)
                {
                    // Each child occurrence is filed under its own start date rather than under
                    // the parent's. A weekly series therefore adds one entry to each day on which
                    // an occurrence falls.
                    foreach (InternalAppointmentItem cr in item.ChildRecurrances)
                    {
                        if (!sortedDates.Contains(cr.StartTime.Date))
                        {
                            List<InternalAppointmentItem> newList = new List<InternalAppointmentItem>();
                            newList.Add(cr);
                            sortedDates.Add(cr.StartTime.Date, newList);
                        }
                        else
                        {
                            ((List<InternalAppointmentItem>)sortedDates[cr.StartTime.Date]).Add(cr);
                        }
                    }
                }
            }

            return sortedDates;
        }

        /// <summary>
        /// Returns the folder's appointments between startTime and endTime, followed by generated
        /// free slots. It returns null in three cases: when the folder cannot be opened, when a
        /// background run is interrupted, and when an unhandled error occurs. Callers can therefore
        /// tell "nothing found" (an empty list) from "not produced" (null). With itemsFilter set,
        /// no recipients or categories are resolved and no free slots are added. With
        /// isSharedFolder set, recurring rows are not expanded and no free slots are added.
        /// </summary>
        public List<InternalAppointmentItem> RetrieveSpecificFolderAppointmentItems(string entryId,
                                                                                    string storeId,
                                                                                    DateTime startTime,
                                                                                    DateTime endTime,
                                                                                    bool isSharedFolder,
                                                                                    RuleDefinition itemsFilter,
                                                                                    bool isBackground)
        {
            Folder fld = null;
            List<InternalAppointmentItem> internalAppointmentItems = new List<InternalAppointmentItem>();
            List<InternalAppointmentItem> freeSlots = new List<InternalAppointmentItem>();
            List<InternalRecipient> requiredRecipientList = new List<InternalRecipient>();
            List<InternalRecipient> internalOptionalList = new List<InternalRecipient>();
            List<InternalRecipient> internalOrganizer = new List<InternalRecipient>();
            List<string> internalCategories = new List<string>();
            try
            {
                // Only items whose start and end both fall inside the range come back, in the
                // column order set up by RetrieveAppointmentsRawData. The row indices read below
                // depend on that order.
                object[,] rawItemsData = RetrieveAppointmentsRawData(entryId, storeId, startTime, endTime, itemsFilter);
                if (rawItemsData != null)
                {
                    // This folder handle is opened separately from the one inside
                    // RetrieveAppointmentsRawData. It serves item and recipient lookups for every
                    // row and is released in the finally block.
                    fld = _Application.Session.GetFolderFromID(entryId, storeId) as Folder;
                    for (int i = 0; i < rawItemsData.GetLength(0); i += 1)
                    {
                        if (isBackground)
                        {
                            // The idle time is checked before every row, so a background pass
                            // stops at the first row where the user has been idle less than the
                            // threshold.
                            uint currentIdleTime = GlobalSettings.GetIdleTime();
                            if (currentIdleTime < 900000)
                            {
                                LogWriter.GetLogger().WriteInfo("Background Delta ReIndex for Calendar Interupted by the User");
                                // Returning null here drops every row already converted in this
                                // call. No partial result reaches the caller.
                                return null;
                            }
                        }

                        // Stays 0 for non-recurring rows, for shared folders, and when the
                        // recurrence lookup fails before BuildRecurranceInfo sets it.
                        int globalNumOfOcc = 0;

                        // The comparison is an exact string match, so only rows whose class is
                        // exactly IPM.Appointment are converted. Rows with any other class,
                        // including longer names that start with it, are skipped.
                        if (rawItemsData[i, 4].ToString() == "IPM.Appointment")
                        {
                            String meetingStatus = rawItemsData[i, 22] == null ? String.Empty : rawItemsData[i, 22].ToString();
                            if (meetingStatus != String.Empty)
                            {
                                // Enum.Parse accepts either the member name or its numeric text. A
                                // value that matches neither throws and aborts the whole call
                                // through the outer catch.
                                OlMeetingStatus olMeetStatus = (OlMeetingStatus)Enum.Parse(typeof(OlMeetingStatus), rawItemsData[i, 22].ToString());
                                if (olMeetStatus == OlMeetingStatus.olMeetingCanceled)
                                {
                                    continue;
                                }
                            }

                            List<InternalAppointmentItem> recurrances = null;
                            // The cast of column 7 throws on a null cell, which also ends in the
                            // outer catch and a null result. Shared folders never get their
                            // occurrences expanded.
                            if ((bool)rawItemsData[i, 7] == true && !isSharedFolder)
                            {
                                try
                                {
                                    AppointmentItem myItem = null;
                                    
                                    // The row's entry ID is resolved to a full AppointmentItem
                                    // because the recurrence pattern is only available on the
                                    // item, not in the table row.
                                    myItem = fld.Session.GetItemFromID(rawItemsData[i, 0].ToString(), storeId) as AppointmentItem;
                                    
                                    if (myItem != null)
                                    {
                                        // BuildRecurranceInfo releases myItem in its finally
                                        // block, so myItem must not be used after this call. On
                                        // failure it returns null, and the row is still added,
                                        // just without occurrences.
                                        recurrances = BuildRecurranceInfo(fld,
                                                                          myItem,
                                                                          startTime,
                                                                          endTime,
                                                                          entryId,
                                                                          storeId,
                                                                          out globalNumOfOcc,
                                                                          itemsFilter,
                                                                          isBackground);

                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }

                            // itemsFilter is the same for every row of the call. When it is set,
                            // this block never runs, the recipient and category lists stay empty
                            // for every row, and the organizer passed on is null.
                            if (itemsFilter == null)
                            {
                                requiredRecipientList.Clear();
                                internalOptionalList.Clear();
                                internalOrganizer.Clear();
                                internalCategories.Clear();

                                // Column 15 is passed both as the raw recipient text and as the
                                // display text. The first resolved entry is later used as the
                                // organizer.
                                if (rawItemsData[i, 15] != null)
                                {
                                    if (!String.IsNullOrEmpty(rawItemsData[i, 15].ToString()))
                                    {
                                        requiredRecipientList = FillRpctDetails(fld, storeId, rawItemsData[i, 0].ToString(),
                                                                        rawItemsData[i, 15].ToString(), false, 0,
                                                                        OlItemType.olAppointmentItem,
                                                                        isBackground, rawItemsData[i, 15].ToString());
                                    }
                                }

                                // Without a filter, a row whose organizer cannot be resolved is
                                // skipped. Such rows do not appear in the result or count toward
                                // free-slot computation.
                                if (requiredRecipientList == null || requiredRecipientList.Count == 0)
                                {
                                    continue;
                                }
                                //This is the case where we never want to use any mailing list lookup for this appointment because there are attendees found
                                bool isNoExternalLookupFeatureAllowed = isBackground;
                                // In the foreground, the flag becomes true only when the resolved
                                // organizer's address is one of the configured accounts. Otherwise
                                // it stays false and only a lookup for a configured account inside
                                // the list is done.
                                if (!isBackground)
                                {
                                    if (GlobalSettings.AccountAndStoresOptions.IsAccountExists(requiredRecipientList.First().Address))
                                    {
                                        isNoExternalLookupFeatureAllowed = true;
                                    }
                                }

                                string rawMailingList = rawItemsData[i, 13] == null ? string.Empty : rawItemsData[i, 13].ToString();
                                // The text from column 13 goes in with ToEnumeration.Required, so
                                // each recipient it yields gets IsReqruired set. The resulting
                                // list is passed as the twelfth constructor argument.
                                internalOptionalList = FillMailingListRecipientsDetails(rawItemsData[i, 0].ToString(),
                                                                                        fld,
                                                                                        storeId,
                                                                                        rawMailingList,
                                                                                        Enums.ToEnumeration.Required,
                                                                                        isNoExternalLookupFeatureAllowed,
                                                                                        out rawMailingList,
                                                                                        isBackground);

                                string rawReqMailingList = rawItemsData[i, 14] == null ? string.Empty : rawItemsData[i, 14].ToString();
                                // The text from column 14 goes in with ToEnumeration.Optional, so
                                // each recipient it yields gets IsOptional set. The resulting list
                                // is passed as the thirteenth constructor argument.
                                internalOrganizer = FillMailingListRecipientsDetails(rawItemsData[i, 0].ToString(),
                                                        fld,
                                                        storeId,
                                                        rawReqMailingList,
                                                        Enums.ToEnumeration.Optional,
                                                        isNoExternalLookupFeatureAllowed,
                                                        out rawReqMailingList,
                                                        isBackground);
                                string rawCategories = rawItemsData[i, 18] == null ? "" : rawItemsData[i, 18].ToString();
                                // A null cell in column 18 becomes an empty string before parsing,
                                // so ParseCategories always receives a non-null string here.
                                internalCategories = ParseCategories(rawCategories, _Application);
                            }

                            // Only a boolean true in column 19 marks the item private. A null cell
                            // counts as not private, and a non-boolean value would throw on the
                            // cast.
                            bool isPrivateItem = (rawItemsData[i, 19] != null && (bool)rawItemsData[i, 19] == true);
                            string conversationIndex = (rawItemsData[i, 20] == null ? string.Empty : rawItemsData[i, 20].ToString());
                            string conversationTopic = (rawItemsData[i, 21] == null ? string.Empty : rawItemsData[i, 21].ToString());

                            // The organizer is the first entry resolved from column 15. It can
                            // only be null when a filter is set, because unfiltered rows without
                            // one were skipped above.
                            InternalRecipient internalOrg = requiredRecipientList.Count > 0 ? requiredRecipientList.First() : null;
                            // Nullable cells get defaults: empty strings, olImportanceNormal, -1
                            // for column 8, olBusy, olNormal, and one day before DateTime.MaxValue
                            // for column 2. Columns 5 and 6 are cast directly and must hold dates,
                            // because they become the item's start and end used for free slots.
                            var internalItem = new InternalAppointmentItem(
                                                        rawItemsData[i, 0].ToString(),
                                                        rawItemsData[i, 1] == null ? "" : rawItemsData[i, 1].ToString(),
                                                        rawItemsData[i, 2] == null ? DateTime.MaxValue.Subtract(TimeSpan.FromDays(1)) : (DateTime)rawItemsData[i, 2],
                                                        rawItemsData[i, 4] == null ? "" : rawItemsData[i, 4].ToString(),
                                                        (bool)rawItemsData[i, 7],
                                                        rawItemsData[i, 11] == null ? OlImportance.olImportanceNormal : (OlImportance)rawItemsData[i, 11],
                                                        rawItemsData[i, 8] == null ? -1 : (int)rawItemsData[i, 8],
                                                        (DateTime)rawItemsData[i, 5],
                                                        (DateTime)rawItemsData[i, 6],
                                                        entryId,
                                                        storeId,
                                                        internalOptionalList,
                                                        internalOrganizer,
                                                        internalOrg,
                                                        globalNumOfOcc,
                                                        rawItemsData[i, 16] == null ? OlBusyStatus.olBusy : (OlBusyStatus)rawItemsData[i, 16],
                                                        recurrances,
                                                        rawItemsData[i, 17] == null ? OlSensitivity.olNormal : (OlSensitivity)rawItemsData[i, 17],
                                                        internalCategories,
                                                        isPrivateItem,
                                                        conversationIndex,
                                                        conversationTopic);
                            internalAppointmentItems.Add(internalItem);
                            if (recurrances != null)
                            {
                                recurrances.Clear();
                            }
                        }
                    }

                    try
                    {

                        // Free slots are only computed for the user's own unfiltered folder and
                        // only when at least one appointment was converted. An empty day range
                        // therefore yields no free slots at all.
                        if (!isSharedFolder && internalAppointmentItems.Count > 0 && itemsFilter == null)
                        {
                            // The grouping includes child occurrences held in each item's
                            // ChildRecurrances, so recurring series block time on every day they
                            // occur.
                            SortedList byDaySortedItems = BuildDailyAppointments(internalAppointmentItems);
                            freeSlots = BuildFreeTimeSlots(startTime.Date, endTime.Date, byDaySortedItems, entryId, storeId);
                            if (freeSlots.Count > 0)
                            {
                                // Free slots are appended after all real appointments, so callers
                                // see appointments first and then generated slots in day order.
                                internalAppointmentItems.AddRange(freeSlots);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    // A failure while computing free slots is swallowed, and the appointments are
                    // still returned without any slots.
                    return internalAppointmentItems;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a COM error from RetrieveAppointmentsRawData or a bad
                // cell cast, is logged here and leads to the null return below.
                LogWriter.GetLogger().WriteError("CalendarManager RetrieveSpecificFolderAppointmentItems Failed", ex);
            }
            finally
            {
                if (fld != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(fld);
                }
            }
            return null;
        }

        /// <summary>
        /// Produces an extra clause that starts with " AND " and is appended to the date
        /// restriction. Any ApplyRuleTo value other than Sender or Subject yields an empty string,
        /// which leaves the date-only filter.
        /// </summary>
        private string BuildItemFilter(RuleDefinition ruleFilter)
        {
            string sqlFilter = string.Empty;
            switch (ruleFilter.ApplyRuleTo)
            {
                case Enums.RuleApplyTo.Sender:
                    // Single quotes are doubled so the value stays inside the quoted literal. A
                    // name like It's becomes 'It''s', giving [Organizer] = 'It''s'.
                    sqlFilter = string.Format(" AND [Organizer] = '{0}'", ruleFilter.User.Name.Trim().Replace("'", "''"));
                    break;
                case Enums.RuleApplyTo.Subject:
                    sqlFilter = string.Format(" AND [Subject]= '{0}'", ruleFilter.Subject.Trim().Replace("'", "''"));
                    break;
            }
            return sqlFilter;
        }

        /// <summary>
        /// Returns every table row in the folder whose Start and End both lie within the range,
        /// optionally narrowed by itemsFilter, as a row-by-column object array. It returns null
        /// when the folder cannot be opened. COM errors are not caught here and propagate to the
        /// caller.
        /// </summary>
        public object[,] RetrieveAppointmentsRawData(string entryId, string storeId, DateTime startTime, DateTime endTime, RuleDefinition itemsFilter)
        {
            Folder fld = null;
            try
            {
                fld = _Application.Session.GetFolderFromID(entryId, storeId) as Folder;
                if (fld != null)
                {
                    string sqlFilter = string.Empty;
                    if (itemsFilter != null)
                    {
                        sqlFilter = BuildItemFilter(itemsFilter);
                    }

                    // The short general date format of the current culture is used, without
                    // seconds. A range from 08:00 to 18:00 on one day only returns items that
                    // start at or after 08:00 and end at or before 18:00, so an item crossing
                    // either boundary is excluded.
                    string filter = "[Start] >= '" + startTime.ToString("g") + "' AND [End] <= '" + endTime.ToString("g") + "'";
                    if (!String.IsNullOrEmpty(sqlFilter))
                    {
                        filter += sqlFilter;
                    }

                    // RetrieveSpecificFolderAppointmentItems reads these columns by fixed index,
                    // for example 13 and 14 for attendee text and 22 for meeting status. Adding,
                    // removing or reordering any Columns.Add call shifts those indices.
                    Microsoft.Office.Interop.Outlook.Table tbl = fld.GetTable(String.Empty);
                    tbl.Columns.Add("Duration");
                    tbl.Columns.Add("Start");
                    tbl.Columns.Add("End");
                    tbl.Columns.Add("Importance");
                    tbl.Columns.Add("IsRecurring");
                    tbl.Columns.Add("RequiredAttendees");
                    tbl.Columns.Add("OptionalAttendees");
                    tbl.Columns.Add("Organizer");
                    tbl.Columns.Add("BusyStatus");
                    tbl.Columns.Add("Sensitivity");
                    tbl.Columns.Add("Categories");
                    tbl.Columns.Add("AllDayEvent");
                    tbl.Columns.Add("ConversationIndex");
                    tbl.Columns.Add("ConversationTopic");
                    tbl.Columns.Add("MeetingStatus");

                    // The second argument requests descending order, so rows come back latest
                    // start first.
                    tbl.Sort("[Start]", true);

                    // Restrict returns a separate table, so both tblR and tbl are COM objects that
                    // have to be released on their own.
                    var tblR = tbl.Restrict(filter);
                    // GetArray with int.MaxValue asks for all remaining rows in one call. The
                    // first index is the row and the second is the column.
                    var results = tblR.GetArray(int.MaxValue) as object[,];

                    // The array is already a managed copy, so both tables can be released before
                    // returning it.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tblR);
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(tbl);
                    
                    return results;
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (fld != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(fld);
                }
            }
        }

        /// <summary>
        /// Resolves one attendee text field of an appointment into InternalRecipient objects and
        /// marks each as required or optional according to toEnum. With parseRecipients true, the
        /// whole list is resolved. With parseRecipients false, it only looks for a configured
        /// account in the list and returns that one recipient, if any. fullList returns the text
        /// actually used, which may be longer than rawMailingList. On error, the recipients
        /// gathered so far are returned and fullList stays empty.
        /// </summary>
        private List<InternalRecipient> FillMailingListRecipientsDetails(string itemEntryId,
                                                                         Folder tmpFolder,
                                                                         string storeId,
                                                                         string rawMailingList,
                                                                         Enums.ToEnumeration toEnum,
                                                                         bool parseRecipients,
                                                                         out string fullList,
                                                                         bool isBackground)
        {
            List<InternalRecipient> recipients = new List<InternalRecipient>();
            fullList = string.Empty;

            try
            {
                // Empty or null attendee text produces an empty list. fullList is then set to that
                // same empty or null value.
                if (!String.IsNullOrEmpty(rawMailingList))
                {
                    // A semicolon means several attendees. Text without one is handled as a single
                    // attendee in the else branch, through FillRpctDetails instead of
                    // ParseRecipients.
                    if (rawMailingList.Contains(';'))
                    {
                        if (rawMailingList.Length == 255) //Outlook > Items really sucks. it will cut the raw list after 255 ignoring the special fields, and no exception is thrown
                        {
                            // The item is opened by its entry ID only to re-read the matching
                            // attendee property in full. It is released right after the value is
                            // copied.
                            AppointmentItem myItem = tmpFolder.Session.GetItemFromID(itemEntryId, storeId) as AppointmentItem;
                            if (myItem != null)
                            {
                                switch (toEnum)
                                {
                                    case Enums.ToEnumeration.Optional:
                                        rawMailingList = myItem.OptionalAttendees;
                                        break;
                                    case Enums.ToEnumeration.Required:
                                        rawMailingList = myItem.RequiredAttendees;
                                        break;
                                }
                                TorleRen.Utils.ComUtils.FinalReleaseComObject(myItem);
                            }
                        }

                        // This path resolves every entry in the possibly re-read list. Background
                        // runs and foreground runs for a configured organizer account take it.
                        if (parseRecipients)
                        {
                            recipients = ParseRecipients(tmpFolder, storeId, itemEntryId, rawMailingList, false, OlItemType.olAppointmentItem, isBackground);
                        }
                        else
                        {
                            string foundAddress = string.Empty;
                            // foundAddress is the configured account address found in the list.
                            // When there is none, this branch leaves recipients empty.
                            if (AddInManager.Instance.CheckIfAccountExistsInMailingList(rawMailingList, out foundAddress))
                            {
                                InternalRecipient ownerrec = null;
                                // The lookup order is CacheManager first, then the JSON strings in
                                // BaseManager.CachedRecipients.RecipientsByAddress. A full
                                // ParseRecipients of the list is done only when neither cache
                                // knows the address.
                                ownerrec = CacheManager.GetCacheManager().GetRecipient(string.Empty, foundAddress);
                                if (ownerrec == null)
                                {
                                    if (BaseManager.CachedRecipients.RecipientsByAddress.Contains(foundAddress))
                                    {
                                        // Entries in RecipientsByAddress are stored as serialized
                                        // JSON, so they are deserialized into a new
                                        // InternalRecipient on each hit.
                                        ownerrec = JsonConvert.DeserializeObject<InternalRecipient>(BaseManager.CachedRecipients.RecipientsByAddress[foundAddress].ToString());
                                        recipients.Add(ownerrec);
                                    }
                                    else
                                    {
                                        recipients = ParseRecipients(tmpFolder, storeId, itemEntryId, rawMailingList, false, OlItemType.olAppointmentItem, isBackground);
                                    }
                                }
                                else
                                {
                                    recipients.Add(ownerrec);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The single-attendee case checks for a configured account first, even
                        // when parseRecipients is true. When one is found, only that account is
                        // returned.
                        string foundAddress = string.Empty;
                        if (AddInManager.Instance.CheckIfAccountExistsInMailingList(rawMailingList, out foundAddress))
                        {
                            InternalRecipient ownerrec = null;
                            ownerrec = CacheManager.GetCacheManager().GetRecipient(string.Empty, foundAddress);
                            if (ownerrec == null)
                            {
                                if (BaseManager.CachedRecipients.RecipientsByAddress.Contains(foundAddress))
                                {
                                    ownerrec = JsonConvert.DeserializeObject<InternalRecipient>(BaseManager.CachedRecipients.RecipientsByAddress[foundAddress].ToString());
                                    recipients.Add(ownerrec);
                                }
                                else
                                {
                                    // On a cache miss, the single entry is resolved with
                                    // FillRpctDetails. The raw text serves both as the value to
                                    // resolve and as its display text.
                                    recipients = FillRpctDetails(tmpFolder, storeId, itemEntryId, rawMailingList, false, 0, OlItemType.olAppointmentItem, isBackground, rawMailingList);
                                }
                            }
                            else
                            {
                                recipients.Add(ownerrec);
                            }
                        }
                        else
                        {
                            // With no configured account in the single entry, it is only resolved
                            // when parseRecipients is true. Otherwise the result stays empty.
                            if (parseRecipients)
                            {
                                recipients = FillRpctDetails(tmpFolder, storeId, itemEntryId,
                                            rawMailingList, false, 0, OlItemType.olAppointmentItem, isBackground, rawMailingList);
                            }
                        }
                    }

                    // The required or optional flag is set on whatever objects the lookups
                    // returned. Recipients that came from CacheManager are marked on the returned
                    // instance itself.
                    foreach (InternalRecipient internalRecipient in recipients)
                    {
                        switch (toEnum)
                        {
                            case Enums.ToEnumeration.Optional:
                                internalRecipient.IsOptional = true;
                                break;
                            case Enums.ToEnumeration.Required:
                                internalRecipient.IsReqruired = true;
                                break;
                        }
                    }
                }

                // Reached only without an exception, so fullList carries the re-read full text
                // whenever the truncation path replaced it.
                fullList = rawMailingList;
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("CalendarManager FillMailingListRecipientsDetails Failed", ex);
            }

            return recipients;
        }

        /// <summary>
        /// Expands a recurring appointment into InternalAppointmentItem objects for each occurrence
        /// within the range and the pattern's limits. Occurrences are taken from the pattern, with
        /// modified exceptions substituted and deleted ones dropped. A second pass adds moved
        /// exceptions whose original day was not covered. numOfOccurrences receives the pattern's
        /// Occurrences count, or 0 when there is no pattern. The method releases both the pattern
        /// and app, so the caller must not use app afterwards. It returns null when app is null or
        /// on failure.
        /// </summary>
        private List<InternalAppointmentItem> BuildRecurranceInfo(Folder fld,
                                                                 AppointmentItem app,
                                                                 DateTime startTime,
                                                                 DateTime endTime,
                                                                 string entryId,
                                                                 string storeId,
                                                                 out int numOfOccurrences,
                                                                 RuleDefinition itemsFilter,
                                                                 bool isBackground)
        {
            RecurrencePattern recPat = null;
            List<InternalAppointmentItem> intRecurrances = new List<InternalAppointmentItem>();
            numOfOccurrences = 0;
            if (app != null)
            {
                try
                {
                    recPat = app.GetRecurrencePattern();
                    if (recPat != null)
                    {
                        // Occurrences is read from the pattern as is. The same count is passed to
                        // every item built from this series.
                        numOfOccurrences = recPat.Occurrences;
                    }

                    // InternalCalRec computes the candidate dates from the pattern. Its ToString
                    // is only written as a trace line.
                    var cr = new InternalCalRec(recPat);
                    LogWriter.GetLogger().WriteTrace(cr.ToString());

                    // The dates are bounded by both the pattern's limits and the requested range,
                    // whichever is narrower on each side; the pattern's last day is included.
                    List<DateTime> recDates = cr.GetRecDates(recPat.PatternStartDate > startTime ? recPat.PatternStartDate : startTime,
                                                             recPat.PatternEndDate.AddDays(1) < endTime ? recPat.PatternEndDate.AddDays(1) : endTime);
                    // For a pattern running from day 10 to day 20 and a range from day 5 to day
                    // 25, the bounds passed are day 10 and day 21. Dates are then checked again
                    // against PatternStartDate and PatternEndDate using their date parts only.
                    if (recDates.Count > 0)
                    {
                        for (int z = 0; z < recDates.Count; z++)
                        {
                            DateTime recDate = recDates[z];
                            if (recDate.Date >= recPat.PatternStartDate &&
                               recDate.Date <= recPat.PatternEndDate)
                            {
                                AppointmentItem recAppointment = null;
                                try
                                {
                                    bool recExceptionFound = false;
                                    // Each candidate date is compared with every exception's
                                    // OriginalDate by day. The first match decides the date, so
                                    // GetOccurrence is not tried for an exception's date.
                                    if (recPat.Exceptions.Count > 0)
                                    {
                                        foreach (Microsoft.Office.Interop.Outlook.Exception exception in recPat.Exceptions)
                                        {
                                            try
                                            {
                                                if (exception.OriginalDate.Date == recDate.Date)
                                                {
                                                    // A deleted occurrence produces only a warning and
                                                    // no item. Because it still counts as found,
                                                    // GetOccurrence is skipped for that date.
                                                    if (exception.Deleted)
                                                    {
                                                        LogWriter.GetLogger().WriteWarning(string.Format("Get Recurrance for date {0} for Appointment {1} Deleted", app.ToString(), recDate.ToString()));
                                                    }
                                                    else
                                                    {
                                                        recAppointment = exception.AppointmentItem;
                                                    }
                                                    recExceptionFound = true;
                                                    break;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                LogWriter.GetLogger().WriteError("Extracting Exception for recurrance failed", ex);
                                            }
                                            finally
                                            {
                                                // The finally block also runs on break, so the
                                                // matched exception object is released.
                                                // recAppointment keeps its own reference to the
                                                // exception's AppointmentItem.
                                                TorleRen.Utils.ComUtils.FinalReleaseComObject(exception);
                                            }
                                        }
                                    }

                                    if (!recExceptionFound)
                                    {
                                        // GetOccurrence is given the candidate DateTime exactly as
                                        // InternalCalRec produced it. A lookup failure is logged
                                        // for this date only, and the loop continues with the next
                                        // date.
                                        recAppointment = app.GetRecurrencePattern().GetOccurrence(recDate);
                                    }

                                    if (recAppointment != null)
                                    {
                                        // Cancelled occurrences are dropped, just as cancelled
                                        // rows are dropped in
                                        // RetrieveSpecificFolderAppointmentItems.
                                        if (recAppointment.MeetingStatus != OlMeetingStatus.olMeetingCanceled)
                                        {
                                            InternalAppointmentItem intAppointment = GetAppointmentInternalItem(fld,
                                                                                                                recAppointment,
                                                                                                                storeId,
                                                                                                                entryId,
                                                                                                                numOfOccurrences,
                                                                                                                itemsFilter,
                                                                                                                isBackground);
                                            if (intAppointment != null)
                                            {
                                                intRecurrances.Add(intAppointment);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.GetLogger().WriteError(string.Format("Failed to extract Reccurrence date {0} Appointment ID {1}", recDate.ToString(), app.EntryID), ex);
                                }
                                finally
                                {
                                    if (recAppointment != null)
                                    {
                                        TorleRen.Utils.ComUtils.FinalReleaseComObject(recAppointment);
                                    }
                                    // A full garbage collection is forced after each date, after
                                    // the occurrence item has been released.
                                    GC.Collect();
                                }
                            }
                        }
                    }

                    if (recPat.Exceptions.Count > 0)
                    {
                        // Exceptions are added here in a second pass only when both their start
                        // and end lie inside the range, like the table restriction. An exception
                        // whose original date was already handled by the per-date pass above is
                        // not added again.
                        foreach (Microsoft.Office.Interop.Outlook.Exception exception in recPat.Exceptions)
                        {
                            try
                            {

                                // Deleted exceptions are ignored entirely in this pass, since the
                                // per-date pass already logged them when their day was in range.
                                if (!exception.Deleted)
                                {
                                    if (
                                            (
                                                (exception.AppointmentItem.Start >= startTime && exception.AppointmentItem.End <= endTime) && exception.AppointmentItem.MeetingStatus != OlMeetingStatus.olMeetingCanceled
                                                && !recDates.Any(d => d.Date == exception.OriginalDate.Date && d.Date >= recPat.PatternStartDate && d.Date <= recPat.PatternEndDate)
                                            )
                                        )
                                    {
                                        InternalAppointmentItem intAppointment = GetAppointmentInternalItem(fld,
                                                                                                            exception.AppointmentItem,
                                                                                                            storeId,
                                                                                                            entryId,
                                                                                                            numOfOccurrences,
                                                                                                            itemsFilter,
                                                                                                            isBackground);
                                        if (intAppointment != null)
                                        {
                                            intRecurrances.Add(intAppointment);
                                        }

                                    }

                                    // The trace line is written for every non-deleted exception,
                                    // whether it was added in this pass or not.
                                    Trace.WriteLine(
                                        string.Format("Appointment Exception details: Original Date {0}, Subject {1}, StartTime {2}, End Time {3}",
                                        exception.OriginalDate.ToString(),
                                        exception.AppointmentItem.Subject,
                                        exception.AppointmentItem.Start.ToString(),
                                        exception.AppointmentItem.End.ToString()));
                                }

                            }
                            catch (Exception ex)
                            {
                                LogWriter.GetLogger().WriteError("Failed to extract Exception Reccurrence", ex);
                            }
                        }
                    }

                    return intRecurrances;
                }
                catch (Exception ex)
                {
                    // Any failure outside the per-date and per-exception handlers discards all
                    // occurrences built so far. The caller then gets null for this series.
                    LogWriter.GetLogger().WriteError("Failed to extract Reccurrence", ex);
                    return null;
                }
                finally
                {
                    // The pattern and the appointment are released here on every path, including
                    // the early null return after a failure.
                    if (recPat != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(recPat);
                    }
                    if (app != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(app);
                    }
                }
            }

            // Reached only when app is null, with numOfOccurrences left at 0.
            return null;
        }

        /// <summary>
        /// Converts one occurrence or exception into an InternalAppointmentItem. Without a filter,
        /// it resolves the organizer and every recipient, and returns null when no organizer
        /// resolves. With a filter, no recipients are resolved, the organizer is null, and the item
        /// is still built.
        /// </summary>
        private InternalAppointmentItem GetAppointmentInternalItem(Folder fld,
                                                                   AppointmentItem recAppointment,
                                                                   string storeId,
                                                                   string entryId,
                                                                   int numOfOccurrences,
                                                                   RuleDefinition itemFilter,
                                                                   bool isBackground)
        {
            List<InternalRecipient> requiredList = null;
            List<InternalRecipient> optionalList = new List<InternalRecipient>();

            if (itemFilter == null)
            {
                // The Organizer string is both the value to resolve and its display text. The
                // first resolved entry becomes the organizer.
                requiredList = FillRpctDetails(fld, storeId, recAppointment.EntryID, recAppointment.Organizer, false, 0,
                                                                     OlItemType.olAppointmentItem, isBackground, recAppointment.Organizer);
                // Every entry in Recipients is added, regardless of its attendee type. Each
                // entry's Index is passed along with its Name.
                foreach (Recipient recepRecord in recAppointment.Recipients)
                {
                    optionalList.AddRange(FindResolvedRecip(fld, storeId, recAppointment.EntryID,
                                            recepRecord, false, recepRecord.Index,
                                            OlItemType.olAppointmentItem, isBackground, recepRecord.Name));
                }

            }
            InternalRecipient intOrganizer = null;

            if (requiredList != null)
            {
                intOrganizer = requiredList.Count > 0 ? requiredList.First() : null;
            }

            // Dropping an unfiltered occurrence without an organizer mirrors the row skip in
            // RetrieveSpecificFolderAppointmentItems, so series and single items follow the same
            // rule.
            if (intOrganizer == null && itemFilter == null)
            {
                //No Internal Organizer found. Drop this Item!
                return null;
            }

            // Categories are parsed in both the filtered and the unfiltered case. An occurrence
            // item's category text goes straight to ParseCategories.
            List<string> categories = ParseCategories(recAppointment.Categories, _Application);
            InternalAppointmentItem intAppointment = new InternalAppointmentItem(recAppointment,
                                                                        entryId,
                                                                        storeId,
                                                                        numOfOccurrences,
                                                                        optionalList,
                                                                        null,
                                                                        intOrganizer,
                                                                        categories);
            return intAppointment;
        }

        /// <summary>
        /// For each configured working day from startTime to endTime inclusive, it produces free
        /// intervals inside working hours as InternalAppointmentItem slots. A working day with no
        /// grouped appointments gives one slot covering the whole working day. Days outside the
        /// working-day set give nothing. Any error stops the loop and returns the slots found so
        /// far.
        /// </summary>
        private List<InternalAppointmentItem> BuildFreeTimeSlots(DateTime startTime, DateTime endTime, SortedList appointmentsPerDay, string entryId, string storeId)
        {
            COutlookWorkingHours outlookRunningHours = OutlookUtils.GetConfiguredWorkingDaysAndHours(_Application.Version);

            // Bit k stands for minute k after the start of the working day. With working hours
            // from minute 480 to minute 1020, the array holds 541 bits, indices 0 through 540.
            BitArray minutesInDay = new BitArray((int)outlookRunningHours.OutlookTotalMinutesWorkingHours + 1); //We are zero based same as Outlook
            List<InternalAppointmentItem> freeSlots = new List<InternalAppointmentItem>();
            try
            {
                // The caller passes dates at midnight, so i stays at midnight, and AddMinutes
                // below gives times on that day.
                for (DateTime i = startTime; i <= endTime; i = i.AddDays(1))
                {
                    if (outlookRunningHours.OutlookWorkingDays.Contains(i.DayOfWeek))
                    {
                        // The non-generic SortedList indexer returns null for a missing key, which
                        // selects the whole-day slot branch.
                        List<InternalAppointmentItem> appointmentPerDay = (List<InternalAppointmentItem>)appointmentsPerDay[i.Date];
                        if (appointmentPerDay == null)
                        {
                            DateTime startOfWorkingDay = i.AddMinutes(outlookRunningHours.TotalStartMinuteFromMidnight);
                            DateTime endOfWorkingDay = i.AddMinutes(outlookRunningHours.TotalEndMinuteFromMidnight);
                            freeSlots.Add(new InternalAppointmentItem(entryId, storeId, startOfWorkingDay, endOfWorkingDay));
                        }
                        else
                        {
                            if (appointmentPerDay.Count > 0)
                            {
                                foreach (InternalAppointmentItem item in appointmentPerDay)
                                {
                                    // Items marked olFree do not block time. A day whose items are
                                    // all free ends up with all bits clear, which gives one slot
                                    // for the whole working day.
                                    if (item.BusyStatus != OlBusyStatus.olFree)
                                    {
                                        // Minutes are counted from midnight of each timestamp's
                                        // own date. For example, 09:15 gives 555. An end that
                                        // falls on a later date is counted from that later
                                        // midnight.
                                        int startMinute = (int)((item.StartTime) -
                                                                           new DateTime(item.StartTime.Year,
                                                                                        item.StartTime.Month,
                                                                                        item.StartTime.Day,
                                                                                        0,
                                                                                        0,
                                                                                        0)).TotalMinutes;
                                        int endMinute = (int)((item.EndTime) - new DateTime(item.EndTime.Year,
                                                                                                       item.EndTime.Month,
                                                                                                       item.EndTime.Day,
                                                                                                       0,
                                                                                                       0,
                                                                                                       0)).TotalMinutes;

                                        // Only items that overlap working hours mark bits. An item
                                        // from 06:00 to 07:30 with working hours from minute 480
                                        // to minute 1020 is ignored.
                                        if (startMinute < outlookRunningHours.TotalEndMinuteFromMidnight &&
                                            endMinute > outlookRunningHours.TotalStartMinuteFromMidnight)
                                        {
                                            // The two clamps cut the item to working hours. For
                                            // 07:30 to 09:00, startMinute 450 becomes 480 and
                                            // endMinute stays 540.
                                            if (startMinute < outlookRunningHours.TotalEndMinuteFromMidnight &&
                                                endMinute > outlookRunningHours.TotalEndMinuteFromMidnight)
                                            {
                                                endMinute = (int)outlookRunningHours.TotalEndMinuteFromMidnight;
                                            }

                                            if (startMinute < outlookRunningHours.TotalStartMinuteFromMidnight &&
                                                endMinute > outlookRunningHours.TotalStartMinuteFromMidnight)
                                            {
                                                startMinute = (int)outlookRunningHours.TotalStartMinuteFromMidnight;
                                            }

                                            // Shifting by the working-day start turns minutes into
                                            // bit indices. Continuing the example, 480 to 540
                                            // becomes 0 to 60.
                                            startMinute -= (int)outlookRunningHours.TotalStartMinuteFromMidnight;
                                            endMinute -= (int)outlookRunningHours.TotalStartMinuteFromMidnight;
                                            // The end minute is set too. An item from 10:00 to
                                            // 11:00 therefore marks indices 120 through 180
                                            // inclusive, and GetListOfFreeSlots relies on this
                                            // when it maps indices back to times.
                                            for (int z = startMinute; z <= endMinute; z++) //internalStart is 0 based
                                            {
                                                try
                                                {
                                                    minutesInDay.Set(z, true);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                                // The free runs are read from this day's bits before they are
                                // cleared. Clearing is needed because the same BitArray is reused
                                // for the next working day.
                                freeSlots.AddRange(GetListOfFreeSlots(minutesInDay, entryId, storeId, i.Date));
                                minutesInDay.SetAll(false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("BuildFreeTimeSlots failed", ex);
            }

            return freeSlots;
        }

        /// <summary>
        /// Scans the working-day bits for runs of clear bits and turns each run into a free-slot
        /// item on currentDate. A run closed by a set bit ends at the first busy minute. A run
        /// reaching the last index ends at the end of the working day. Working hours are re-read
        /// from the configuration here, so they must match the ones used to build the bits.
        /// </summary>
        private List<InternalAppointmentItem> GetListOfFreeSlots(BitArray minutesInDay, string entryId, string storeId, DateTime currentDate)
        {
            COutlookWorkingHours outlookRunningHours = OutlookUtils.GetConfiguredWorkingDaysAndHours(_Application.Version);

            List<InternalAppointmentItem> freeSlotsInDay = new List<InternalAppointmentItem>();
            int currentSlot = 0;
            int startIndex = -1;
            // startIndex is -1 outside a run, and currentSlot counts the clear bits in the current
            // run.
            for (int i = 0; i < minutesInDay.Length; i++)
            {
                if (minutesInDay[i] == false)
                {
                    if (startIndex == -1)
                    {
                        startIndex = i;
                    }
                    currentSlot += 1;
                    if (i == minutesInDay.Length - 1) //Special case for the last segment of the day. The Count Slot will not be injected in the Day List because we cannot find the next index which is false after the last true index is found
                    {
                        if (currentSlot > 0)
                        {
                            // Busy items mark their end minute, so a run begins one index after a
                            // busy end, and subtracting one maps it back to that end time. With
                            // 541 bits, working hours from minute 480 to minute 1020, and bits 120
                            // to 180 set, the last run starts at index 181 and has 360 bits. It
                            // starts at minute 480 + 181 - 1 = 660 (11:00) and ends at minute 660
                            // + 360 = 1020 (17:00).
                            DateTime slotStart = currentDate.AddMinutes(outlookRunningHours.TotalStartMinuteFromMidnight + startIndex - 1);
                            DateTime slotEnd = currentDate.AddMinutes(outlookRunningHours.TotalStartMinuteFromMidnight + startIndex - 1 + currentSlot);
                            freeSlotsInDay.Add(new InternalAppointmentItem(entryId, storeId, slotStart, slotEnd));
                        }
                    }
                }
                else
                {
                    if (currentSlot > 0)
                    {
                        DateTime slotStart = currentDate.AddMinutes(outlookRunningHours.TotalStartMinuteFromMidnight + startIndex - 1);
                        // The end is the working-day start plus the first set index, so it equals
                        // the busy item's start minute. In the same example, the run from index 0
                        // to index 119 ends at minute 480 + 0 + 120 = 600 (10:00).
                        DateTime slotEnd = currentDate.AddMinutes(outlookRunningHours.TotalStartMinuteFromMidnight + startIndex + currentSlot);
                        freeSlotsInDay.Add(new InternalAppointmentItem(entryId, storeId, slotStart, slotEnd));

                        currentSlot = 0;
                        startIndex = -1;
                    }
                }
            }

            return freeSlotsInDay;
        }
    }
}
