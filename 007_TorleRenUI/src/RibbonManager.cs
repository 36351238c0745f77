using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using TorleRen.Client;
using TorleRen.Client.Configuration;
using TorleRen.Client.Configuration.ConfigurationWizard;
using TorleRen.Client.Controls;
using TorleRen.Client.Settings;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using Microsoft.Office.Core;
using Newtonsoft.Json;
using Word = Microsoft.Office.Interop.Word;

namespace TorleRen.UI
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Represent the different options in the outlook ribbon
    /// </summary>
    [ComVisible(true)]
    public class RibbonManager : IRibbonExtensibility
    {
        /// <summary>
        /// Process-wide flag shared by every instance. GetEnabled clears it just before showing the
        /// license-expired prompt, so that prompt appears at most once per process even though
        /// Office calls GetEnabled for many controls.
        /// </summary>
        private static bool _FirstTimeMessage = true;

        /// <summary>
        /// Set by Ribbon_Load and null until then, so anything reading the Ribbon property before
        /// the ribbon has loaded gets null.
        /// </summary>
        private IRibbonUI _Ribbon;
        /// <summary>
        /// Ribbon of the plugin
        /// </summary>
        public IRibbonUI Ribbon
        {
            get { return _Ribbon; }
        }

        /// <summary>
        /// Outlook application given to the constructor; used as the factory for the follow-up task
        /// in _Application_ItemSend and as a precondition in GetReturnToInboxVisible.
        /// </summary>
        private Outlook.Application _Application;

        /// <summary>
        /// Categories keyed by their Importance value, cleared and rebuilt each time a priority
        /// menu's content is requested. GetPriorityCustomImage and rbnPriority_Click look a
        /// category up here by the number parsed from the button tag, so they find it only after
        /// BuildPrioritiesBtn has run; a key that is not in the list yields null.
        /// </summary>
        private SortedList _PrioritizedCategories = new SortedList();

        /// <summary>
        /// Initialize ribbon manager
        /// </summary>
        public RibbonManager(Outlook.Application application)
        {
            // Only stores the reference; the ribbon UI object arrives separately through
            // Ribbon_Load.
            _Application = application;
        }

        /// <summary>
        /// Build up the xml for dynamic ribbon generation of the priorities
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string BuildPrioritiesBtn(object context, string additionalTag)
        {
            
            // Prefers the rules manager's live category table and falls back to the cache
            // manager's table only when the live one has no entries.
            Hashtable installedCategories = null;
            // Cleared first so categories removed since the last build do not remain, and so
            // adding the same importance values again does not collide with the previous build.
            _PrioritizedCategories.Clear();
            if (ThisAddIn._UIManager.AddInManagerProp.RulesManagerProp.InstalledCategories.Count > 0)
            {
                installedCategories = ThisAddIn._UIManager.AddInManagerProp.RulesManagerProp.InstalledCategories;
            }
            else
            {
                installedCategories = ThisAddIn._UIManager.AddInManagerProp.CacheManagerProp.GetInstalledCategories();
            }

            foreach (DictionaryEntry entry in installedCategories)
            {
                InternalCategory category = (InternalCategory)entry.Value;
                // SortedList.Add throws ArgumentException on a duplicate key, so two installed
                // categories with the same Importance make the whole menu build fail. The sorted
                // keys are also what puts the buttons in ascending importance order.
                _PrioritizedCategories.Add(category.Importance, category);
            }
          
            // The ignore and no-selection categories are always added, so the menu has these two
            // entries even when no category is installed. Their Importance values must differ from
            // those of all installed categories, for the same duplicate-key reason.
            _PrioritizedCategories.Add(InternalCategory.IGNORE_CATEGORY.Importance, InternalCategory.IGNORE_CATEGORY);
            _PrioritizedCategories.Add(InternalCategory.NO_SELECTION_CATEGORY.Importance, InternalCategory.NO_SELECTION_CATEGORY);
          
            int importance = 0;
            // The menu element carries the custom UI namespace because the returned string is read
            // by Office as a standalone dynamic menu document.
            StringBuilder buttonBuilder = new StringBuilder("<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >");
            // Iterates in key order, so buttons run from the lowest to the highest Importance
            // value.
            foreach (DictionaryEntry entry in _PrioritizedCategories)
            {
                importance++;
                InternalCategory category = (InternalCategory)entry.Value;

                // The tag ends with "PriorityCat " and the importance, e.g. "TorleRen PriorityCat
                // 3". The click and image callbacks parse that trailing number, so this format
                // must not change.
                BuildRibbonButton(buttonBuilder, category.Name, category.Name, category.Name, "TorleRen PriorityCat " + category.Importance.ToString(), "rbnPriority_Click", "GetPriorityCustomImage", additionalTag);
            }

            // The closing tag is added after the loop, and the finished XML is written to the info
            // log before it is returned, so every menu build can be seen in the log.
            buttonBuilder.Append("</menu>");
            LogWriter.GetLogger().WriteInfo(buttonBuilder.ToString());
            return buttonBuilder.ToString();
        }


        /// <summary>
        /// Build ribbon button 
        /// </summary>
        /// <param name="xmlRibbonBuilder"></param>
        /// <param name="btnId">Button ID</param>
        /// <param name="btnLabel">Button Label</param>
        /// <param name="btnTooltip">Button ToolTip Text</param>
        /// <param name="btnTag">Button Tag</param>
        /// <param name="actionCallbackMethodName">Action Callback Method Name</param>
        /// <param name="getImageCallback"></param>
        /// <returns></returns>
        private string BuildRibbonButton(StringBuilder xmlRibbonBuilder, string btnId, string btnLabel, string btnTooltip, string btnTag, string actionCallbackMethodName, string getImageCallback,string additionalTag)
        {

            // Six placeholders: id, label, screentip, tag, onAction and getImage. Label and
            // screentip are XML-escaped by FormatParameter, while the tag and the callback names
            // are inserted as given.
            string btnTemplate = "<button id=\"{0}\" label=\"{1}\" screentip=\"{2}\" tag = \"{3}\" onAction=\"{4}\"  getImage=\"{5}\" />";
            // The id is "btn" plus the id text with spaces, '&', '\' and '/' removed, followed by
            // additionalTag, so the sender and domain menus get distinct ids for the same
            // category. Example: btnId "High & Urgent" with additionalTag "Sender" gives id
            // "btnHighUrgentSender", and the tag becomes "Sender" followed by btnTag.
            string btnXml = string.Format(btnTemplate
                ,"btn" + btnId.Replace(" ", "").Trim().Replace("&","").Trim().Replace("\\", "").Trim().Replace("/", "") + additionalTag
                ,FormatParameter(btnLabel)
                , FormatParameter(btnTooltip)
                , additionalTag + btnTag
                , actionCallbackMethodName
                , getImageCallback);

            // Appends to the caller's builder. The return value is the whole builder content so
            // far, not only this button, and the callers here ignore it.
            xmlRibbonBuilder.Append(btnXml);

            return xmlRibbonBuilder.ToString();
        }

        /// <summary>
        /// Format ribbon button parameters - escape the XML special characters
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string FormatParameter(string param)
        {
            // '&' is replaced first, because replacing it later would also turn the '&' of the
            // entities added by the other replacements into "&amp;". Example: "A<B" becomes
            // "A&lt;B" rather than "A&amp;lt;B". A null param throws NullReferenceException.
            return param.Replace("&", "&amp;")
                        .Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace("\"", "&quot;")
                        .Replace("'", "&apos;");
        }


        /// <summary>
        /// Return a List of selected outlook items by the given context. could be a list or a single item.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private List<object> GetItemsByContext(object context)
        {
            // Returns a new list of COM item references; callers own them and release each with
            // FinalReleaseComObject when done.
            List<object> items = new List<object>();
            // Explorer contexts use the explorer's current selection, Selection contexts are
            // enumerated directly, and Inspector contexts give the one open item. Any other
            // context, such as a folder, gives an empty list, so the click handlers that use this
            // method then do nothing.
            if (context is Outlook.Explorer)
            {
                foreach (object comItemSelecion in (context as Outlook.Explorer).Selection)
                {
                    items.Add(comItemSelecion);
                }
            }
            else if (context is Outlook.Selection)
            {
                foreach (object comItemSelecion in (context as Outlook.Selection))
                {
                    items.Add(comItemSelecion);
                }

            }
            else if (context is Outlook.Inspector)
            {
                // CurrentItem can be any Outlook item type; callers test the type before casting.
                items.Add((object)(context as Outlook.Inspector).CurrentItem);

            }
            return items;


        }


        #region IRibbonExtensibility Members


        /// <summary>
        /// Initialize the ribbom
        /// </summary>
        /// <param name="ribbonUI"></param>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            // Office calls this once the ribbon XML has loaded, when that XML names it as the load
            // callback; the IRibbonUI kept here is what the Ribbon property returns.
            _Ribbon = ribbonUI;
        }
  

        /// <summary>
        /// Create custom image/color for prioritized sender - get category and draw the image from it's color
        /// </summary> 
        /// <param name="control"></param>
        /// <returns></returns>
        public stdole.IPictureDisp GetPriorityCustomImage(IRibbonControl control)
        {

            // "PriorityCat" is 11 characters, so adding 12 also skips the following space. For
            // "SenderTorleRen PriorityCat 5" the parsed priority is 5. If the marker is missing,
            // IndexOf returns -1, the start becomes 11, and int.Parse fails.
            int tagStartIndex = control.Tag.ToString().IndexOf("PriorityCat") + 12;
            int priority = int.Parse(control.Tag.ToString().Substring(tagStartIndex, control.Tag.ToString().Length - tagStartIndex));
            // Reads the list filled by the most recent BuildPrioritiesBtn call; category is null
            // when no entry has that key.
            InternalCategory category = (InternalCategory)_PrioritizedCategories[priority];

            // UIUtils draws the icon from the category, and ImageConverter turns it into the
            // IPictureDisp type that ribbon image callbacks return.
            return ImageConverter.Convert(UIUtils.CreateOutlookStyleColorIcon(category));
        }

        /// <summary>
        /// Is store supports conversation 
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetConversationEnabled(IRibbonControl control)
        {
            //If there are multiple selected items don't enable the ribbon button
            //Unexpected Comside Exception will be thrown while calling this function on selection multi items

            if ((control.Context is Outlook.Selection) && ((control.Context as Outlook.Selection).Count > 1))
            {
                // A multi-item selection disables the control without any of its items being read.
                return false;
            }
            // An empty item list leaves the loop without returning false, so the result is true.
            foreach (object catchItem in GetItemsByContext(control.Context))
            {
                if (catchItem is Outlook.MailItem)
                {
                    Outlook.MailItem mailItem = (Outlook.MailItem)catchItem;
                    // The store is reached through the item's parent folder; a single mail item
                    // from a store without conversation support is enough to return false.
                    if (!(((mailItem.Parent as Outlook.Folder).Store) as Outlook.Store).IsConversationEnabled)
                    {
                        // Released here because the early return skips the release at the end of
                        // the loop body.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                        return false;
                    }
                }
                // Every other item, mail or not, is released once it has been checked.
                TorleRen.Utils.ComUtils.FinalReleaseComObject(catchItem);
            }
            return true;
        }

        /// <summary>
        /// Get visibility state for items marked as multiple support for creating 
        /// tasks - works only for mail item.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetMultipleVisible(IRibbonControl control)
        {
            // Visibility is decided per group of tags. An unlisted tag, or a listed tag whose
            // context is not a Selection, ends at the final return false.
            switch (control.Tag)
            {
               
                case "ContextMenuMultipleItemsCreateAppointment":
                case "ContextMenuMailItemCreateAppointment":
                    // Appointment creation is offered only when every selected item is a mail
                    // item.
                    if (control.Context is Outlook.Selection)
                    {
                        return isAllItemsAreMailItems((control.Context as Outlook.Selection));
                    }
                    break;
                case "ContextMenuMultipleItemsDefferMail":
                case "ContextMenuMailItemDefferMail":
                    // Deferring needs only one mail item, because DefferButton_Click moves the
                    // mail items and ignores the rest.
                    if (control.Context is Outlook.Selection)
                    {
                        return isHasAtLeastOneMailItem((control.Context as Outlook.Selection));
                    }
                    break;
                case "ContextMenuMultipleItemsCleanInboxItem":
                case "ContextMenuMailItemCleanInboxItem":
                case "ContextMenuMailItemSuggestCleanInboxItem":
                case "ContextMenuMultipleItemsSuggestCleanInboxItem":
                    // The clean actions likewise need only one mail item, since btnCleanIt_Click
                    // and btnSuggestCleanIt_Click skip items that are not mail.
                    if (control.Context is Outlook.Selection)
                    {
                        return isHasAtLeastOneMailItem((control.Context as Outlook.Selection));
                    }
                    break;
                case "ContextMenuMultipleItemsPrioritize":
                case "ContextMenuMultipleItemsPrioritizeDomain":
                case "ContextMenuMailItemPrioritize":
                    if (control.Context is Outlook.Selection)
                    {
                        // Reaches the explorer through the selection's Parent and shows the
                        // prioritize entries only in folders whose default item type is mail or
                        // appointment, that is, mail folders and calendars.
                        if (((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olMailItem
                            || ((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olAppointmentItem)
                        {
                            return true;
                        }
                    }
                    return false;
                default:
                    break;
            }

            return false;
        }


        /// <summary>
        /// Check if all items are mail items
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        private bool isAllItemsAreMailItems(Outlook.Selection selection)
        {
            // Starts false, so an empty selection reports false. Each mail item sets it to true,
            // and the first item that is not mail sets it to false and stops the scan.
            bool result = false;

            foreach (object catchItem in selection)
            {
                if (catchItem is Outlook.MailItem)
                {
                    result = true;
              
                }
                else
                {
                    result = false;
                    break;
                }

                // Mail items are released after the check.
                if (catchItem != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(catchItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Check if at least one of the items is mail item
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        private bool isHasAtLeastOneMailItem(Outlook.Selection selection)
        {
            bool result = false;
            foreach (object catchItem in selection)
            {
                // The finally block also runs on the early return, so the item that gave the true
                // answer is released too.
                try
                {
                    if (catchItem is Outlook.MailItem)
                    {
                        return true;

                    }
                }
                finally
                {
                    if (catchItem != null)
                    {
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(catchItem);
                    }
                }

            }
            // Reached only when no item is a mail item, which includes an empty selection.
            return result;
        }

        /// <summary>
        /// Associate tool tip for the given tag name
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string GetMenuItemToolTip(IRibbonControl control)
        {
            // Several tags share one tooltip because the same action appears on the mail tab, the
            // read window and the calendar or appointment tabs. Tags not listed get an empty
            // string.
            switch (control.Tag)
            {

                case "TabMailPrioritizeItBtn":
                case "TabCalendarPrioritizeItBtn":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PRIORITIZE_IT_TOOLTIP);

                case "TabMailCreateTask":
                case "TabReadMessageCreateTask":
                case "TabAppointmentCreateTask":
                case "TabCalendarCreateTask":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_TASK_IT_TOOLTIP);
                case "TabMailAssignTask":
                case "TabReadMessageAssignTask":
                case "TabAppointmentAssignTask":
                case "TabCalendarAssignTask":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ASSIGN_TASK_TOOLTIP);
                case "TabMailCreateAppointment":
                case "TabReadMessageCreateAppointment":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SCHEDULE_IT_TOOLTIP);
                case "TabMailCleanInboxItem":
                case "TabReadMessageCleanInboxItem":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_TOOLTIP);
                case "TabMailSuggestCleanInboxItem":
                case "TabReadMessageSuggestCleanInboxItem":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_SUGGEST_TOOLTIP);
                case "TabMailDefferMail":
                case "TabReadMessageDefferMail":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_DEFFER_MAIL_ITEM_TOOLTIP);
                case "TabCalendarIgnoreMeeting":
                case "ContextMenuCalendarItemIgnoreMeeting":
                case "TabAppointmentIgnoreMeeting":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_IGNORE_MEETING);
                case "TabNewMailMessageAddNote":
                    return ResourceManager.GetString(ResourcesStrings.ADD_NOTE_TOOL_TIP);
                case "TabReadMessageReviewNotes":
                    return ResourceManager.GetString(ResourcesStrings.REVIEW_NOTES_TOOL_TIP);
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Associate label for the given tag name
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string GetMenuItemLabel(IRibbonControl control)
        {
            // Labels come from localized resources through ResourceManager. A tag that is not
            // matched, or whose context test fails, falls through to an empty label.
            switch (control.Tag)
            {

                case "TorleRenMainTabAnalytics":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_MAINAPP);

                case "TorleRenMainTabMyPerformance":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_KPI);
#region Configuration Wizard Group

                case "TorleRenMainTabWizard":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_WIZARD);

                case "TorleRenMainTabPreferences":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SETTINGS);

                case "TorleRenMainTabRegister":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_REGISTER_INLOOK);

                case "TorleRenMainTabPurchaseNow":
                    // Evaluated on each call, so the purchase label reflects the current expiry
                    // state whenever Office asks for it.
                    return GlobalSettings.LicensingOptions.IsLicenseExpired ? ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PURCHASE_NOW_EXPIRED) : ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PURCHASE_NOW);

                case "btnTorleRenMainHelp":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_HELP);

                case "btnTorleRenMainAbout":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ABOUT);

                case "btnMainShareIt":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SEND_TO_A_FRIEND);

                case "btnMainShareFB":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SHARE_FACEBOOK);
#endregion
#region Mail Tab - Analyze Group
                case "TabMailCreateTask":
                case "TabAppointmentCreateTask":
                case "TabReadMessageCreateTask":
                case "TabCalendarCreateTask":
                case "ContextMenuMailItemCreateTask":
                case "ContextMenuCalendarItemCreateTask":
                case "ContextMenuMultipleItemsCreateTask":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_TASK_IT);
                case "TabMailAssignTask":
                case "TabAppointmentAssignTask":
                case "TabReadMessageAssignTask":
                case "TabCalendarAssignTask":
                case "ContextMenuMailItemAssignTask":
                case "ContextMenuCalendarItemAssignTask":
                case "ContextMenuMultipleItemsAssignTask":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ASSIGN_TASK);
                case "TabMailCreateAppointment":
                case "TabReadMessageCreateAppointment":
                case "ContextMenuMailItemCreateAppointment":
                case "ContextMenuMultipleItemsCreateAppointment":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SCHEDULE_IT);
                case "TabMailDefferMail":
                case "TabReadMessageDefferMail":
                case "ContextMenuMailItemDefferMail":
                case "ContextMenuMultipleItemsDefferMail":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_DEFFER_MAIL_ITEM);
                case "TabComposeMessageFollowIt":
                    return ResourceManager.GetString(ResourcesStrings.FOLLOW_IT);
                case "TabNewMailMessageAddNote":
                    return ResourceManager.GetString(ResourcesStrings.ADD_ITEM_NOTE);
                case "TabReadMessageReviewNotes":
                    return ResourceManager.GetString(ResourcesStrings.REVIEW_ITEM_NOTES);
#endregion
#region Mail Tab - Manage Group
                case "TabMailCleanInboxItem":
                case "TabReadMessageCleanInboxItem":
                case "ContextMenuMailItemCleanInboxItem":
                case "ContextMenuMultipleItemsCleanInboxItem":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT);
                case "ContextMenuMailItemCleanInboxConversation":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_CONVERSATION);


                case "TabReadMessageSuggestCleanInboxItem":
                case "TabMailSuggestCleanInboxItem":
                case "ContextMenuMailItemSuggestCleanInboxItem":
                case "ContextMenuMultipleItemsSuggestCleanInboxItem":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_SUGGEST);
                
#endregion
#region Mail Tab - Personal Prioritize
                case "TabMailPrioritizeSender":
                case "TabReadMessagePrioritizeSender":
                case "ContextMenuMailItemPrioritize":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MAIL_SENDER);
                case "TabMailPrioritizeDomain":
                case "TabReadMessagePrioritizeDomain":
                case "ContextMenuMailItemPrioritizeDomain":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MAIL_CUSTOMER_SENDER);

#endregion
#region Calendar Tab - Prioritize
                case "TabCalendarPrioritizeSender":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MEETING_SCHEDULER);
                case "TabCalendarPrioritizeDomain":
                case "TabAppointmentPrioritizeDomain"  :
                case "ContextMenuCalendarPrioritizeDomain":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MEETING_CUSTOMER_SCHEDULER);
                case "TabAppointmentPrioritizeSender":
                case "ContextMenuCalendarItemPrioritize":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MEETING_SCHEDULER);
#endregion
#region General Context menu Items
                case "ContextMenuFolderReturnToInbox":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_RETURN_TO_INBOX);
                case "ContextMenuFolderCleanFolder":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_CLEAN_FOLDER);
                case "ContextMenuMultipleItemsPrioritize":
                    // The multi-item prioritize entry takes its wording from the explorer's
                    // current folder: calendars get the meeting scheduler text and mail folders
                    // the sender text. Other folder types break out to the empty label.
                    if (control.Context is Outlook.Selection)
                    {
                        if (((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olAppointmentItem)
                        {
                            return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MEETING_SCHEDULER);
                        }
                        if (((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olMailItem)
                        {
                            return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MAIL_SENDER);
                        }
                    }
                    break;
                case "ContextMenuMultipleItemsPrioritizeDomain":
                    // Same folder test as above, choosing between the domain wordings for meetings
                    // and for mail.
                    if (control.Context is Outlook.Selection)
                    {
                        if (((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olAppointmentItem)
                        {
                            return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MEETING_CUSTOMER_SCHEDULER);
                        }
                        if (((Outlook.Explorer)(control.Context as Outlook.Selection).Parent as Outlook.Explorer).CurrentFolder.DefaultItemType == Outlook.OlItemType.olMailItem)
                        {
                            return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_MAIL_CUSTOMER_SENDER);
                        }
                    }
                    break;
                case "btnTorleRenMainSupport":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SUPPORT);
                case "btnTorleRenMainGettingStarted":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_GETTING_STARTED);
                case "TabMailPrioritizeItBtn":
                case "TabCalendarPrioritizeItBtn":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PRIORITIZE_IT);
                case "ContextMenuFolderApplyRules":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOK_FOLDER_CONTEXT_APPLY_RULES_FOLDER);

#endregion
#region Ignore Meeting

       
                case "TabCalendarIgnoreMeeting":
                case "ContextMenuCalendarItemIgnoreMeeting":
                case "TabAppointmentIgnoreMeeting":
                    return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_IGNORE_MEETING_TOOLTIP);
#endregion
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Calculate visibility based on given tag can be enabled 
        /// based on licensing restirictions and initialization state
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetEnabled(IRibbonControl control)
        {
            // With no AddInManager instance, every control is disabled.
            if (AddInManager.Instance != null)
            {
                // An expired license disables every control, whatever its tag.
                if (GlobalSettings.LicensingOptions.IsLicenseExpired)
                {
                    if (_FirstTimeMessage)
                    {
                        // Cleared before the dialog opens, so GetEnabled calls made while the box
                        // is open, or later, skip the prompt.
                        _FirstTimeMessage = false;
                        DialogResult dlgResult = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.LICENSE_EXPIRED , OutlookWin32Window.GetOutlookWindow());
                        // Yes opens the purchase page through the shell; any other answer just
                        // leaves the controls disabled.
                        if (dlgResult == DialogResult.Yes)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo("http://www.vendor.example/product_comparison.aspx");
                            Process.Start(startInfo);
                        }
                    }
                    return false;
                }

                // The review-notes button is enabled only when the add-in is initialized and the
                // open item is a mail item that has the notes property.
                if (control.Tag == "TabReadMessageReviewNotes" &&
                    AddInManager.Instance.IsInitalized &&
                    control.Context is Outlook.Inspector &&
                    (control.Context as Outlook.Inspector).CurrentItem is Outlook.MailItem)
                {
                       return CheckIfItemHasNotes((control.Context as Microsoft.Office.Interop.Outlook.Inspector).CurrentItem as Microsoft.Office.Interop.Outlook.MailItem);
                }

                // Every other control follows the initialization state, so controls stay disabled
                // until initialization has finished.
                return AddInManager.Instance.IsInitalized;
                
                
            }
            return false;
        }


        /// <summary>
        /// this procedure build the Menu for the 'Defer Mail' button 
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string mnuDefferMail_GetContent(IRibbonControl control)
        {
            // Each button's tag is one of the strings DefferButton_Click switches on ("1 Day", "2
            // Day", "3 Day", "1 Week", "Specific Date", "Defer Window"), so a tag and its case
            // label must change together.
            StringBuilder buttonBuilder = new StringBuilder("<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >");

            // additionalTag is empty here, so ids are just "btn" plus the id text, for example
            // "btn1day", and tags carry no prefix.
            BuildRibbonButton(buttonBuilder, "1day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), "1 Day", "DefferButton_Click", "GetDefferCustomImage",string.Empty);
            BuildRibbonButton(buttonBuilder, "2day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), "2 Day", "DefferButton_Click", "GetDefferCustomImage",string.Empty);
            BuildRibbonButton(buttonBuilder, "3day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), "3 Day", "DefferButton_Click", "GetDefferCustomImage",string.Empty);
            BuildRibbonButton(buttonBuilder, "1week", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK), "1 Week", "DefferButton_Click", "GetDefferCustomImage",string.Empty);
            BuildRibbonButton(buttonBuilder, "specificDate", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_SPECIFIC_DATE), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_SPECIFIC_DATE), "Specific Date", "DefferButton_Click", "GetDefferCustomImage",string.Empty);
            // The defer-window entry is added only for the main mail tab's button, not for the
            // read-window or context-menu variants.
            if (control.Tag == "TabMailDefferMail")
            {
                BuildRibbonButton(buttonBuilder, "deferWindow", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_DEFER_WINDOW), ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_DEFER_WINDOW), "Defer Window", "DefferButton_Click", "GetDefferCustomImage", string.Empty);
            }
            buttonBuilder.Append("</menu>");

            return buttonBuilder.ToString();


           
        }

        /// <summary>
        /// Sub items of defer mail button will use the same icon associated with
        /// the action.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public stdole.IPictureDisp GetDefferCustomImage(IRibbonControl control)
        {
            // A new IPictureDisp is produced from the embedded bitmap on every call.
            return ImageConverter.Convert(TorleRen.Properties.Resources.DeferTask16X16NoTransparent);
        }

        /// <summary>
        /// Get the custom image that will be attached to the main button of the follow it button
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public stdole.IPictureDisp GetFollowItCustomImage(IRibbonControl control)
        {
            return ImageConverter.Convert(TorleRen.Properties.Resources.Followup16X16);
        }

        /// <summary>
        /// this procedure build the Menu for the 'Prioritize' button 
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string mnuPrioritize_GetContent(IRibbonControl control)
        {
            string categoryType = "Sender";
            // Case-insensitive test of the tag. "TabMailPrioritizeDomain" contains "domain" and
            // builds a Domain menu, while "ContextMenuMailItemPrioritize" builds a Sender menu.
            // The word becomes each button's id suffix and tag prefix, which rbnPriority_Click
            // reads back.
            if (control.Tag.ToLower().Contains("domain"))
            {
                categoryType = "Domain";
            }
            return BuildPrioritiesBtn(control.Context, categoryType);

        }

        /// <summary>
        /// Click event handler. a rule will be created based on the priority of mail Sender/Domain that corrspond the selected button.
        /// </summary>
        /// <param name="control"></param>

        public void rbnPriority_Click(IRibbonControl control)
        {

            try
            {

                // Rules are collected across the whole selection and applied in one UpdateRules
                // call at the end.
                List<RuleDefinition> defaultRules = new List<RuleDefinition>();
                int priority = 0;
                bool isDomain = false;
                // Same tag parsing as in GetPriorityCustomImage; the category then comes from the
                // list filled when this menu was built.
                int tagStartIndex = control.Tag.ToString().IndexOf("PriorityCat") + 12;
                // The tag starts with the "Sender" or "Domain" prefix added by
                // mnuPrioritize_GetContent, so this test decides whether rules apply to the domain
                // or to the sender.
                if (control.Tag.ToLower().Contains("domain"))
                {
                    isDomain = true;
                }
                priority = int.Parse(control.Tag.ToString().Substring(tagStartIndex, control.Tag.ToString().Length - tagStartIndex));
                InternalCategory category = (InternalCategory)_PrioritizedCategories[priority];
                List<object> selectedItems = GetItemsByContext(control.Context);


                foreach (object comItemSelection in selectedItems)
                {
                    // Each supported item type resolves its people through FillRpctDetails; only
                    // the folder, the sender field and the item type passed differ between the
                    // branches.
                    if (comItemSelection is Outlook.AppointmentItem)
                    {
                        // Keyed by address, so an address returned several times produces a single
                        // rule.
                        Hashtable recipientsForRule = new Hashtable();
                        Outlook.AppointmentItem AI = (Outlook.AppointmentItem)comItemSelection;
                        // Appointments are looked up in the active explorer's current folder, with
                        // the organizer as the sender value.
                        List<InternalRecipient> requiredRecipiendAddress = ThisAddIn._UIManager.AddInManagerProp.CalendarManagerProp.FillRpctDetails(OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder as Outlook.Folder, (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder as Outlook.Folder).StoreID, AI.EntryID, AI.Organizer, false, 0, Outlook.OlItemType.olAppointmentItem, false, AI.Organizer);
                        foreach (InternalRecipient recipient in requiredRecipiendAddress)
                        {
                            if (!recipientsForRule.Contains(recipient.Address))
                            {
                                recipientsForRule.Add(recipient.Address, recipient);
                            }
                        }

                        foreach (DictionaryEntry recipientKV in recipientsForRule)
                        {
                            InternalRecipient recipient = (InternalRecipient)recipientKV.Value;
                            // Choosing the ignore category also marks the domain, or the
                            // recipient's entry, as ignored in the cache, in addition to the rule
                            // created below.
                            if (category.CategoryId.Equals("Ignore"))
                            {
                                if (isDomain)
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateDomainIgnoreState(recipient.Domain, true);
                                }
                                else
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateIgnoreRecipient(recipient.EntryId, true);
                                }
                            }

                            // One rule for each distinct address, created as a calendar rule for
                            // the AppointmentItem type.
                            defaultRules.Add(new RuleDefinition(AnalysisType.Calendar, recipient, category, isDomain ? RuleApplyTo.Domain : RuleApplyTo.Sender, string.Empty,typeof(Microsoft.Office.Interop.Outlook.AppointmentItem)));
                        }
                    }
                    else if (comItemSelection is Outlook.MailItem)
                    {
                        Hashtable recipientsForRule = new Hashtable();
                        Outlook.MailItem MI = (Outlook.MailItem)comItemSelection;
                        // Mail items are looked up in their own parent folder, with
                        // SentOnBehalfOfName as the sender value.
                        List<InternalRecipient> requiredRecipiendAddress = ThisAddIn._UIManager.AddInManagerProp.CalendarManagerProp.FillRpctDetails(MI.Parent as Outlook.Folder, (MI.Parent as Outlook.Folder).StoreID, MI.EntryID, MI.SentOnBehalfOfName, false, 0, Outlook.OlItemType.olMailItem, false, MI.SentOnBehalfOfName);
                        foreach (InternalRecipient recipient in requiredRecipiendAddress)
                        {
                            if (!recipientsForRule.Contains(recipient.Address))
                            {
                                recipientsForRule.Add(recipient.Address, recipient);
                            }
                        }

                        foreach (DictionaryEntry recipientKV in recipientsForRule)
                        {
                            InternalRecipient recipient = (InternalRecipient)recipientKV.Value;
                            if (category.CategoryId.Equals("Ignore"))
                            {
                                if (isDomain)
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateDomainIgnoreState(recipient.Domain, true);
                                }
                                else
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateIgnoreRecipient(recipient.EntryId, true);
                                }
                            }
                            // Mail produces email-analysis rules for the MailItem type.
                            defaultRules.Add(new RuleDefinition(AnalysisType.Email, recipient, category, isDomain ? RuleApplyTo.Domain : RuleApplyTo.Sender, string.Empty,typeof(Microsoft.Office.Interop.Outlook.MailItem)));
                        }
                    }
                    else if (comItemSelection is Outlook.MeetingItem)
                    {
                        Hashtable recipientsForRule = new Hashtable();
                        Outlook.MeetingItem MI = (Outlook.MeetingItem)comItemSelection;
                        // Meeting requests use SenderName and are resolved as appointment items,
                        // so their rules are calendar rules tagged with the MeetingItem type.
                        List<InternalRecipient> requiredRecipiendAddress = ThisAddIn._UIManager.AddInManagerProp.CalendarManagerProp.FillRpctDetails(MI.Parent as Outlook.Folder, (MI.Parent as Outlook.Folder).StoreID, MI.EntryID, MI.SenderName, false, 0, Outlook.OlItemType.olAppointmentItem, false, MI.SenderName);
                        foreach (InternalRecipient recipient in requiredRecipiendAddress)
                        {
                            if (!recipientsForRule.Contains(recipient.Address))
                            {
                                recipientsForRule.Add(recipient.Address, recipient);
                            }
                        }

                        foreach (DictionaryEntry recipientKV in recipientsForRule)
                        {
                            InternalRecipient recipient = (InternalRecipient)recipientKV.Value;
                            if (category.CategoryId.Equals("Ignore"))
                            {
                                if (isDomain)
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateDomainIgnoreState(recipient.Domain, true);
                                }
                                else
                                {
                                    AddInManager.Instance.CacheManagerProp.UpdateIgnoreRecipient(recipient.EntryId, true);
                                }
                            }
                            defaultRules.Add(new RuleDefinition(AnalysisType.Calendar, recipient, category, isDomain ? RuleApplyTo.Domain : RuleApplyTo.Sender, string.Empty, typeof(Microsoft.Office.Interop.Outlook.MeetingItem)));
                        }
                    }
                    // Released for every selected item, whatever its type.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);


                }
                // UpdateRules is skipped when nothing produced a rule, for example when no
                // selected item is an appointment, mail or meeting.
                if (defaultRules.Count > 0)
                {
                    ThisAddIn._UIManager.AddInManagerProp.RulesManagerProp.UpdateRules(defaultRules.ToArray(), null, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a tag without a number that can be parsed, is logged, and
                // the rules collected up to that point are not applied.
                LogWriter.GetLogger().WriteError("RbnOperations rbnPriority_Click Failed", ex);
        

            }



        }


        /// <summary>
        /// Click event handler. create a task .
        /// </summary>
        /// <param name="control"></param>        

        public void btnTask_Click(IRibbonControl control)
        {
            try
            {
                // One handler serves both the create and the assign buttons; a tag containing
                // "AssignTask" asks CreateTask for an assigned task.
                bool assignTask = control.Tag.ToString().Contains("AssignTask");
                List<object> selectedItems = GetItemsByContext(control.Context);

                foreach (object comItemSelection in selectedItems)
                {
                    if (comItemSelection is Outlook.AppointmentItem)
                    {
                        Outlook.AppointmentItem AI = comItemSelection as Outlook.AppointmentItem;

                        // The header is built from the meeting's details. The recurrence type name
                        // is added only for recurring appointments, because GetRecurrencePattern
                        // is called only in that case.
                        string appHeader = OutlookUtils.GenerateAppItemHeader(AI.Organizer, AI.Start, AI.End, AI.RequiredAttendees,
                                                 AI.Subject, AI.Categories, AI.Location,
                                                   AI.RecurrenceState == Outlook.OlRecurrenceState.olApptNotRecurring ? string.Empty : AI.GetRecurrencePattern().RecurrenceType.ToString());

                        // Appointments pass their start time as the date and no cleaning callback.
                        OutlookUtils.CreateTask(appHeader, AI.Subject, AI.Body, AI.Categories, AI.Start, assignTask, null, comItemSelection);
                    }
                    else if (comItemSelection is Outlook.MailItem)
                    {
                        Outlook.MailItem MI = comItemSelection as Outlook.MailItem;

                        string mailHeader = OutlookUtils.GenerateItemHeader(MI.SentOnBehalfOfName, MI.SentOn, MI.To, MI.Subject, MI.Categories);
                        // Mail items pass a callback bound to the mail's entry ID, its folder's
                        // store ID and CleanMailItem.
                        CleanItemCallback callback = new CleanItemCallback(MI.EntryID, (MI.Parent as Outlook.Folder).StoreID, CleanMailItem);
                        // Mail passes DateTime.MinValue where appointments pass their start time.
                        OutlookUtils.CreateTask(mailHeader, MI.Subject, MI.Body, MI.Categories, DateTime.MinValue, assignTask, callback, comItemSelection);
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);


                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations btnTask_Click Failed", ex);


            }


        }
        /// <summary>
        /// Click event handler. mark the selected appointments as ignored
        /// </summary>
        /// <param name="control"></param>       
        public void btnIgnoreMeeting_Click(IRibbonControl control)
        {
            try
            {
                List<object> selectedItems = GetItemsByContext(control.Context);

                // Holds the return value of the latest UpdateAppointmentIgnoreState call, which
                // decides whether the message at the end is shown.
                bool recuringMettingIgnored = false;

                foreach (object comItemSelection in selectedItems)
                {
                    if (comItemSelection is Outlook.AppointmentItem)
                    {
                        Outlook.AppointmentItem AI = comItemSelection as Outlook.AppointmentItem;

                        // A single occurrence is matched against the raw appointment rows of the
                        // active explorer's folder in the same time range; a recurring item is
                        // marked by its own entry ID.
                        if (!AI.IsRecurring)
                        {
                            // get entry id and store id of the current folder
                            string strParentId = (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder as Outlook.Folder).EntryID;
                            string strStoreId = (OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder as Outlook.Folder).StoreID;
                            // get the appointments in the same time range
                            Object[,] recurrings = AddInManager.Instance.CalendarManagerProp.RetrieveAppointmentsRawData(strParentId, strStoreId, AI.Start, AI.End, null);
                            // Rows are read by column position: 0 entry ID, 4 message class, 5
                            // start, 6 end, 21 conversation topic. These positions must match the
                            // layout RetrieveAppointmentsRawData returns.
                            for (int i = 0; i < recurrings.GetLength(0); i++)
                            {
                                // A null topic becomes an empty string so that the comparison
                                // below does not throw.
                                string convestationTopic = recurrings[i, 21] == null ? string.Empty : recurrings[i, 21].ToString();
                                DateTime startTime = (System.DateTime)recurrings[i, 5];
                                DateTime endTime = (System.DateTime)recurrings[i, 6];
                                // A row matches when it is a plain appointment with the same
                                // topic, start and end as the selected item; every matching row is
                                // marked as ignored.
                                if (recurrings[i, 4].ToString() == "IPM.Appointment" && convestationTopic.Equals(AI.ConversationTopic) && startTime == AI.Start && endTime == AI.End)
                                {
                                    string appointmentEntryId = recurrings[i, 0].ToString();
                                    recuringMettingIgnored = CacheManager.GetCacheManager().UpdateAppointmentIgnoreState(appointmentEntryId, true);
                                }
                            }
                        }
                        else
                        {
                            recuringMettingIgnored = CacheManager.GetCacheManager().UpdateAppointmentIgnoreState(AI.EntryID, true);
                        }

                    }


                    // Released whether or not it was an appointment.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);


                }
                // Shows the meeting-ignored information text over the Outlook window.
                if (recuringMettingIgnored)
                {
                    InlookMessageBox.ShowInformationMessageBox(ResourcesStrings.RECURING_MEETING_IGNORED_MESSAGE , OutlookWin32Window.GetOutlookWindow());
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations btnIgnoreMeeting_Click Failed", ex);


            }

        }

      
        /// <summary>
        /// Click event handler. schedule a new appointment event.
        /// </summary>
        /// <param name="control"></param>        

        public void btnSchedule_Click(IRibbonControl control)
        {
            try
            {

                List<object> selectedItems = GetItemsByContext(control.Context);

                foreach (object comItemSelection in selectedItems)
                {
                    // Only mail items produce an appointment; other selected items are just
                    // released.
                    if (comItemSelection is Outlook.MailItem)
                    {
                        Outlook.MailItem MI = comItemSelection as Outlook.MailItem;

                        string mailHeader = OutlookUtils.GenerateItemHeader(MI.SentOnBehalfOfName, MI.SentOn, MI.To, MI.Subject, MI.Categories);
                        // The callback binds the mail's IDs to CleanMailItem, as in btnTask_Click.
                        CleanItemCallback callback = new CleanItemCallback(MI.EntryID, (MI.Parent as Outlook.Folder).StoreID, CleanMailItem);
                        OutlookUtils.CreateAppointment(mailHeader, MI.Subject, MI.Body, MI.Categories, callback, comItemSelection);
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);


                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations btnSchedule_Click Failed", ex);
            }


        }


        /// <summary>
        /// Click event handler for defer mail button
        /// </summary>
        /// <param name="control"></param>
        public void DefferButton_Click(IRibbonControl control)
        {

            try
            {
                List<object> selectedItems = GetItemsByContext(control.Context);
                // Stays null when the selection holds no mail item.
                InternalAccountInfo account = null;
                foreach (object comItemSelection in selectedItems)
                {
                    if (comItemSelection is Outlook.MailItem)
                    {
                        Outlook.MailItem MI = (Outlook.MailItem)comItemSelection;
                       
                        // Overwritten for each mail item, so the folder is found or created for
                        // the default account of the last mail item's store.
                        account = AddInManager.Instance.GetStoreDefaultAccount(((Outlook.Folder)MI.Parent).StoreID);
                        
                    }
                }
                Outlook.Folder TargetFolder = null;
                // Day offsets count from today's date, so the time of day is dropped. Clicking "3
                // Day" on a Monday at 17:00 targets Thursday's folder, and "1 Week" targets the
                // same weekday seven days later.
                switch (control.Tag.ToString())
                {
                    case "1 Day":
                        TargetFolder = ThisAddIn._UIManager.AddInManagerProp.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(1).Date,account);
                        break;
                    case "2 Day":
                        TargetFolder = ThisAddIn._UIManager.AddInManagerProp.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(2).Date,account);
                        break;
                    case "3 Day":
                        TargetFolder = ThisAddIn._UIManager.AddInManagerProp.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(3).Date,account);
                        break;
                    case "1 Week":
                        TargetFolder = ThisAddIn._UIManager.AddInManagerProp.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(7).Date,account);
                        break;
                    case "Specific Date":
                        // The date dialog is modal; any result other than OK leaves TargetFolder
                        // null, so nothing is moved.
                        DueDateSelector dlg = new DueDateSelector();
                        DialogResult result = dlg.ShowDialog();

                        if (result != System.Windows.Forms.DialogResult.OK)
                            break;
                        TargetFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(dlg.SelectedDate.Date,account);
                        break;
                        
                    case "Defer Window":
                        // Opens a non-modal window and leaves TargetFolder null, so this branch
                        // moves no items.
                        DeferItemReturn frmDeferItemReturn = new DeferItemReturn();
                        frmDeferItemReturn.Show();
                        break;
                }
                // Items are moved only when a target folder was obtained.
                if( TargetFolder != null)
                {
                    foreach (Object comItemSelection in selectedItems)
                    {
                        if (comItemSelection is Outlook.MailItem)
                        {
                            (comItemSelection as Outlook.MailItem).Move(TargetFolder);
                        }
                        // Released after the move.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);
                    }
                    // When the click came from an open item window, that window is closed and its
                    // changes are saved.
                    if (control.Context is Outlook.Inspector)
                    {
                        (control.Context as Outlook.Inspector).Close(Outlook.OlInspectorClose.olSave);
                    }
                    // The folder returned by FindOrCreateDefferedFolder is released once all moves
                    // are done.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(TargetFolder);
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations DefferButton_Click Failed", ex);


            }
        }
     /// <summary>
     /// Click event handler for -suggest mail item
     /// </summary>
     /// <param name="control"></param>
        public void btnSuggestCleanIt_Click(IRibbonControl control)
        {
            try
            {
                // On first run the configuration wizard is shown instead, and the click ends here.
                if (!CheckConfigurationWizard())
                    return;

                List<object> selectedItems = GetItemsByContext(control.Context);

                bool cleanSuccess = false;
                List<InternalEMailItem> itemsToArchiveS = new List<InternalEMailItem>();

                foreach (object comItemSelection in selectedItems)
                {

                    if (comItemSelection is Outlook.MailItem)
                    {

                        // Builds the archive description without archiving anything; the collected
                        // list is then handed to MailArchiveSuggestion.
                        itemsToArchiveS.Add(PrepareCleanMailItem(comItemSelection as Outlook.MailItem, true));

                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);
                }

                // The suggestion form opens only when at least one mail item was selected.
                if (itemsToArchiveS.Count > 0)
                {
                    MailArchiveSuggestion.ShowForm(itemsToArchiveS);
                }
                
                if (control.Context is Outlook.Inspector)
                {
                    if (cleanSuccess)
                        (control.Context as Outlook.Inspector).Close(Outlook.OlInspectorClose.olSave);
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations btnCleanIt_Click Failed", ex);


            }
        }
        /// <summary>
        /// Click event handler for conversation clean it
        /// </summary>
        /// <param name="control"></param>
        public void btnConversationCleanIt_Click(IRibbonControl control)
        {
            // These three checks run before the try block, so an exception thrown by them is not
            // logged here. Each check can end the click before any item is touched.
            if (!CheckConfigurationWizard())
                return;

            if (!UIUtils.HandleInboxCleanerTargetValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
                return;

            // A false result from either validation aborts the click before any item is read.
            if (!UIUtils.HandleInboxCleanerReadUnreadValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
                return;
            
            try
            {
                List<object> selectedItems = GetItemsByContext(control.Context);
               
                foreach (object comItemSelection in selectedItems)
                {
                    if (comItemSelection is Outlook.MailItem)
                    {
                        Outlook.MailItem mItem = comItemSelection as Outlook.MailItem;


                        // GetConversation returns null when the item's store has no conversation
                        // support, and such items are skipped.
                        Outlook.Conversation conv = mItem.GetConversation();
                        if (conv == null)
                            continue;
                        // Starts from the conversation's root items, so every message in the
                        // conversation is reached, not only the selected one and its replies.
                        Outlook.SimpleItems SItems = conv.GetRootItems();
                     
                        foreach (object item in SItems)
                        {
                            if (item is Outlook.MailItem)
                            {
                                // Each root is cleaned before EnumerateConversation walks its
                                // descendants.
                                CleanMailItem(item as Outlook.MailItem, false);
                                EnumerateConversation(item, conv);
                            }

                            TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                        }
                        
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);
                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RbnOperations btnConversationCleanIt_Click Failed", ex);


            }
        }


        /// <summary>
        /// enumerate the item conversation tree
        /// </summary>
        /// <param name="item"></param>
        /// <param name="conversation"></param>
        private void EnumerateConversation(object item, Outlook.Conversation conversation)
        {
            // GetChildren returns the direct children of item within the conversation; each call
            // goes one level deeper, depth-first.
            Outlook.SimpleItems SI = conversation.GetChildren(item);
            if (SI.Count > 0)
            {

                foreach (object Item in SI)
                {

                    if (Item is Outlook.MailItem)
                    {
                        // Mail children are cleaned. Children of other types are not cleaned, but
                        // the recursion still descends into them, so mail below them is reached.
                        CleanMailItem(Item as Outlook.MailItem, false);
                    }
                    EnumerateConversation(Item, conversation);
                    
                }

            }

            return;

        }

        /// <summary>
        /// show button if can add notes to inspector
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetAddNotesVisible(IRibbonControl control)
        {
            try
            {
                // Visible only for mail sent through an Exchange account. A context that is not an
                // inspector, an item that is not mail, or a missing account throws, and the empty
                // catch turns that into false.
                if ((((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).SendUsingAccount).AccountType == Microsoft.Office.Interop.Outlook.OlAccountType.olExchange)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Button to create a note
        /// </summary>
        /// <param name="control"></param>
        public void btnAddNote_Click(IRibbonControl control)
        {
            try
            {
                string noteText = string.Empty;
                Outlook.UserProperty userProp = null;
                // An existing note prefills the dialog; the property value is read as JSON into
                // InternalItemData, and if it is not valid JSON the outer catch logs the error and
                // no dialog opens.
                if (((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"] != null)
                {
                    userProp = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"];
                    InternalItemData data = JsonConvert.DeserializeObject<InternalItemData>(userProp.Value.ToString());
                    noteText = data.Content;
                }

                frmAddNote frmAddNote = new frmAddNote(noteText);
                DialogResult dialogResult = frmAddNote.ShowDialog();
                // Cancelling the dialog leaves the item unchanged.
                if (dialogResult == DialogResult.OK)
                {
                    noteText = frmAddNote.UserText;
                    InternalItemData noteData = new InternalItemData();
                    noteData.UseReminder = false;
                    noteData.Content = noteText;
                    if (noteData != null)
                    {
                        // Changes go to the inspector's current item, which is saved afterwards so
                        // that the property persists.
                        if (control.Context is Outlook.Inspector)
                        {
                            Outlook.UserProperty userP = null;
                            // For a first note a new text user property is added, and the true
                            // argument also adds it to the folder's fields. Whatever GetXml
                            // produces must be readable by JsonConvert, since every reader in this
                            // class deserializes the value as JSON.
                            if (((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"] == null)
                            {
                                userP = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties.Add("DalbenexDataProp", Outlook.OlUserPropertyType.olText, true, Outlook.OlFormatText.olFormatTextText);
                                userP.Value = noteData.GetXml();
                            }
                            else
                            {
                                // For an existing note only Content is replaced, so the follow-up
                                // date, reminder and task IDs written by the follow-up path are
                                // kept.
                                userP = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"];
                                InternalItemData data = JsonConvert.DeserializeObject<InternalItemData>(userP.Value.ToString());
                                data.Content = noteData.Content;
                                userP.Value = data.GetXml();
                            }
                            ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).Save();
                            if(userP!=null)
                                TorleRen.Utils.ComUtils.FinalReleaseComObject(userP);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a context that is not an inspector holding a mail item,
                // is logged and the click ends.
                LogWriter.GetLogger().WriteError("RibbonManager btnAddNote_Click Failed", ex);


            }

        }

        /// <summary>
        /// Button to review notes from item
        /// </summary>
        /// <param name="control"></param>
        public void btnReviewNotes_Click(IRibbonControl control)
        {
            try
            {
                // The context is cast with as; if it is not an inspector, the member access throws
                // inside the try and the outer catch logs it.
                if ((control.Context as Microsoft.Office.Interop.Outlook.Inspector).CurrentItem is Outlook.MailItem)
                {
                    var mItm = (control.Context as Microsoft.Office.Interop.Outlook.Inspector).CurrentItem as Outlook.MailItem;
                    if (((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"] != null)
                    {
                        Outlook.UserProperty userProp = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"];
                        try
                        {
                            // MailItemEntryID and MailItemStoreID hold the follow-up task's IDs
                            // written by _Application_ItemSend; the task is fetched with them and
                            // displayed without blocking.
                            InternalItemData data = JsonConvert.DeserializeObject<InternalItemData>(userProp.Value.ToString());
                            // When Content is empty, the note-removed message is shown instead of
                            // opening the task.
                            if(!string.IsNullOrEmpty(data.Content))
                            {
                                Outlook.TaskItem task = (Outlook.TaskItem)OutlookUtils.OutlookApplication.Session.GetItemFromID(data.MailItemEntryID, data.MailItemStoreID);
                                task.Display(false);
                                if(task!=null)
                                    TorleRen.Utils.ComUtils.FinalReleaseComObject(task);
                            }else
                            {
                                InlookMessageBox.ShowInformationMessageBox(ResourcesStrings.NOTE_WAS_REMOVED_MESSAGE, OutlookWin32Window.GetOutlookWindow());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures for this particular note are logged apart from the outer
                            // handler, and the property is still released in finally.
                            LogWriter.GetLogger().WriteError("RibbonManager btnReviewNotes_Click Failed Specific Note failed", ex);
                        }
                        finally
                        {
                            if (userProp != null)
                                TorleRen.Utils.ComUtils.FinalReleaseComObject(userProp);
                        }

                        
                        
                    }
                    if (mItm != null)
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mItm);
                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager btnReviewNotes_Click Failed", ex);
            }
        }

        /// <summary>
        ///  check if item has notes
        /// </summary>
        /// <param name="mItm"></param>
        /// <returns></returns>
        private bool CheckIfItemHasNotes(Outlook.MailItem mItm)
        {
            try
            {
                // Matches any user property whose name contains the notes property name; this is a
                // substring test, not equality.
                foreach(Microsoft.Office.Interop.Outlook.UserProperty userProp in mItm.UserProperties)
                {
                    try
                    {
                        if (userProp.Name.Contains("DalbenexDataProp"))
                            return true;
                    }
                    finally
                    {
                        // Each property is released in finally, including the one that led to
                        // returning true.
                        if (userProp != null)
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(userProp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while reading the properties are logged and reported as no notes.
                LogWriter.GetLogger().WriteError("RibbonManager btnAddNote_Click Failed", ex);


            }
            return false;
        }
        /// <summary>
        /// Click event handler for clean inbox item
        /// </summary>
        /// <param name="control"></param>
        public void btnCleanIt_Click(IRibbonControl control)
        {
            try
            {
                // The wizard check and both inbox-cleaner validations must pass before any item is
                // cleaned.
                if (!CheckConfigurationWizard())
                    return;

                if (!UIUtils.HandleInboxCleanerTargetValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
                    return;

                if (!UIUtils.HandleInboxCleanerReadUnreadValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
                    return;

                List<object> selectedItems = GetItemsByContext(control.Context);

                bool cleanSuccess = false;
                foreach (object comItemSelection in selectedItems)
                {
                    
                    if (comItemSelection is Outlook.MailItem)
                    {
                        
                        // cleanSuccess ends up holding the result for the last mail item
                        // processed.
                        cleanSuccess = CleanMailItem(comItemSelection as Outlook.MailItem, false);
                       
                    }
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(comItemSelection);
                }
                // An open item window is closed with its changes saved only when that result is
                // true.
                if (control.Context is Outlook.Inspector)
                {
                    if (cleanSuccess)
                        (control.Context as Outlook.Inspector).Close(Outlook.OlInspectorClose.olSave);
                }
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager btnCleanIt_Click Failed", ex);


            }
        }
      /// <summary>
        /// clean the given mail item 
      /// </summary>
      /// <param name="mItm"></param>
        public static bool CleanMailItem(Outlook.MailItem mItm, bool isSuggest)
        {
            // Also used as the method bound into CleanItemCallback by btnTask_Click and
            // btnSchedule_Click.
            string categories = mItm.Categories;
            List<string> installedCategories = new List<string>();
            if (!String.IsNullOrEmpty(categories))
            {
            	// Categories are split on commas and each trimmed name that is a key in the
            	// installed categories table is kept. Example: "Work, Urgent" with only "Urgent"
            	// installed keeps ["Urgent"]; a null or empty string keeps none.
            	string[] splits = categories.Split( new string[] {","} , StringSplitOptions.None);
            	foreach( string split in splits )
                {
                	if(AddInManager.Instance.RulesManagerProp.InstalledCategories.Contains ( split.Trim() ))
                    {
                		installedCategories.Add(split.Trim());
                	}
                }
            }
            // Only the first recipient resolved for the sender is used; when none is resolved,
            // null is passed.
            List<InternalRecipient> requiredArchiveAddress = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(mItm.Parent as Outlook.Folder, (mItm.Parent as Outlook.Folder).StoreID, mItm.EntryID, mItm.SentOnBehalfOfName, false, 0, Outlook.OlItemType.olMailItem, false, mItm.SentOnBehalfOfName);
            // The item is described by the mail's entry ID, conversation topic, received time and
            // on-behalf-of sender name, together with the filtered categories.
            InternalEMailItem mailItem = new InternalEMailItem(mItm.EntryID, mItm.ConversationTopic, mItm.ReceivedTime, mItm.SentOnBehalfOfName,installedCategories,requiredArchiveAddress.Count >0 ? requiredArchiveAddress.First():null);
            // The parent folder's entry and store IDs are attached before the item is handed to
            // the cleaner.
            mailItem.ParentFolderEntryId = ((Outlook.Folder)mItm.Parent).EntryID;
            mailItem.ParentFolderStoreId = ((Outlook.Folder)mItm.Parent).StoreID;
            // Returns the inbox cleaner's result, which btnCleanIt_Click uses to decide whether to
            // close the inspector.
            return AddInManager.Instance.InboxCleanerProp.ArchiveSpecificMailItem(mailItem);
        }

        /// <summary>
        /// prepare clean mail item to pass them to the archive suggestion interface
        /// </summary>
        /// <param name="mItm"></param>
        /// <param name="isSuggest"></param>
        /// <returns></returns>
        public InternalEMailItem PrepareCleanMailItem(Outlook.MailItem mItm, bool isSuggest)
        {
            // Builds the same InternalEMailItem as CleanMailItem, step for step, but returns it
            // instead of archiving; if the description of a mail item changes, both methods need
            // the same change.
            string categories = mItm.Categories;
            List<string> installedCategories = new List<string>();
            if (!String.IsNullOrEmpty(categories))
            {
                string[] splits = categories.Split(new string[] { "," }, StringSplitOptions.None);
                foreach (string split in splits)
                {
                    if (AddInManager.Instance.RulesManagerProp.InstalledCategories.Contains(split.Trim()))
                    {
                        installedCategories.Add(split.Trim());
                    }
                }
            }
            List<InternalRecipient> requiredArchiveAddress = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(mItm.Parent as Outlook.Folder, (mItm.Parent as Outlook.Folder).StoreID, mItm.EntryID, mItm.SentOnBehalfOfName, false, 0, Outlook.OlItemType.olMailItem, false, mItm.SentOnBehalfOfName);
            InternalEMailItem mailItem = new InternalEMailItem(mItm.EntryID, mItm.ConversationTopic, mItm.ReceivedTime, mItm.SentOnBehalfOfName, installedCategories, requiredArchiveAddress.Count > 0 ? requiredArchiveAddress.First() : null);
            mailItem.ParentFolderEntryId = ((Outlook.Folder)mItm.Parent).EntryID;
            mailItem.ParentFolderStoreId = ((Outlook.Folder)mItm.Parent).StoreID;
            return mailItem;
        }

        /// <summary>
        /// return to inbox button handler
        /// </summary>
        /// <param name="control"></param>
        public void ReturnToInboxClick(IRibbonControl control)
        {
            try
            {
                // The folder context menu supplies the folder that was right-clicked; any other
                // context gives null here.
                Outlook.MAPIFolder currentFolder = control.Context as Outlook.Folder;
                AddInManager.Instance.InboxCleanerProp.ReturnItemsToInbox(currentFolder as Outlook.Folder);
                // Released after the inbox cleaner has finished with it.
                TorleRen.Utils.ComUtils.FinalReleaseComObject(currentFolder);

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager ReturnToInboxClick Failed", ex);
            }
        }
        /// <summary>
        /// Clean inbox button handler
        /// </summary>
        /// <param name="control"></param>
        public void CleanInboxClick(IRibbonControl control)
        {
            try
            {
                // On first run the wizard is shown instead, and no folder is cleaned.
                if (!CheckConfigurationWizard())
                    return;

                Outlook.MAPIFolder currentFolder = control.Context as Outlook.Folder;
                // A false result from CleanFolder shows a warning over the Outlook window and ends
                // the click.
                bool success = AddInManager.Instance.InboxCleanerProp.CleanFolder(currentFolder as Outlook.Folder);
                if (!success)
                {
                    InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.folder_cleaner_selecetion_error,OutlookWin32Window.GetOutlookWindow());
                    return;
                }

            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager CleanInboxClick Failed", ex);
            }
        }

        /// <summary>
        /// Apply rules over selected folder
        /// </summary>
        /// <param name="control"></param>
        public void RunFolderRulesClick(IRibbonControl control)
        {
            try
            {
                Outlook.MAPIFolder currentFolder = control.Context as Outlook.Folder;
                // Rules run over the period from AnalyzeDurationInDays days ago until now. With 30
                // days, a click at noon covers noon thirty days earlier up to the current moment.
                AddInManager.Instance.FoldersManagerProp.ApplyCurrentRulesToFolder(new InternalFolder(currentFolder as Outlook.Folder, false),DateTime.Now.AddDays(-GlobalSettings.AnalysisOptions.AnalyzeDurationInDays), DateTime.Now);
                TorleRen.Utils.ComUtils.FinalReleaseComObject(currentFolder);
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager RunFolderRulesxClick Failed", ex);
            }
        }


        /// <summary>
        /// Support button handle event
        /// </summary>
        /// <param name="control"></param>
        public void SupportButton_Click(IRibbonControl control)
        {
            SupportWindow support = new SupportWindow();
            // Shown non-modally, so the handler returns at once.
            support.Show();
        }
        /// <summary>
        /// Get custom Image  for Ribbon or context menu 
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public stdole.IPictureDisp GetCustomImage(IRibbonControl control)
        {
            stdole.IPictureDisp returnedImage = null;
            // Tab buttons mostly get 32x32 images and context-menu entries 16x16 ones; tags that
            // are not listed return null.
            switch (control.Tag)
            {
                case "TabMailCreateTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CreateTask32X32);
                    break;
                case "TabReadMessageCreateTask":
                case "TabAppointmentCreateTask":
                case "TabCalendarCreateTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CreateTask32X32);
                    break;
                case "ContextMenuMailItemCreateTask":
                case "ContextMenuCalendarItemCreateTask":
                case "ContextMenuMultipleItemsCreateTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CreateTask16X16);
                    break;

                case "ContextMenuMailItemAssignTask":
                case "ContextMenuCalendarItemAssignTask":
                case "ContextMenuMultipleItemsAssignTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.AssignTask16X16);
                    break;

                case "ContextMenuMailItemCreateAppointment":
                case "ContextMenuMultipleItemsCreateAppointment":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.ScheduleTask16X16);
                    break;

                case "ContextMenuMailItemDefferMail":
                case "ContextMenuMultipleItemsDefferMail":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.DeferTask16X16);
                    break;
                case "ContextMenuMailItemCleanInboxItem":
                case "ContextMenuFolderCleanFolder":
                case "ContextMenuMultipleItemsCleanInboxItem":
                case "ContextMenuMailItemSuggestCleanInboxItem":
                case "ContextMenuMultipleItemsSuggestCleanInboxItem":
                case "ContextMenuMailItemCleanInboxConversation":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CleanUp);
                    break;
                case "TabMailAssignTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.AssignTask32X32);
                    break;
                case "TabReadMessageAssignTask":
                case "TabAppointmentAssignTask":
                case "TabCalendarAssignTask":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.AssignTask32X32);
                    break;

                case "TabMailCreateAppointment":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.ScheduleTask32X32);
                    break;
                case "TabReadMessageCreateAppointment":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.ScheduleTask32X32);
                    break;

                case "TabMailDefferMail":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.DeferTask32X32);
                    break;
                case "TabReadMessageDefferMail":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.DeferTask32X32);
                    break;
                case "TabComposeMessageFollowIt":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Followup32X32);
                    break;
                case "TabNewMailMessageAddNote":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.note32x32);
                    break;
                case "TabReadMessageReviewNotes":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.notes32x32);
                    break;
                case "TabMailCleanInboxItem":
                case "TabReadMessageCleanInboxItem":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CleanUp32X32);
                    break;
                case "TabMailSuggestCleanInboxItem":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CleanUp32X32);
                    break;
                case "TabReadMessageSuggestCleanInboxItem":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.CleanUp32X32);
                    break;

                case "TabReadMessagePrioritizeDomain":
                case "TabReadMessagePrioritizeSender":
                case "TabCalendarPrioritize":
                case "TabAppointmentPrioritizeDomain":
                case "TabAppointmentPrioritizeSender":
                case "TabCalendarPrioritizeItBtn":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Prioritize);
                    break;
                case "TorleRenMainTabAnalytics":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Analytics32X32);
                    break;
                case "DalbenexMainApp":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Dalbenex_32_X_32);
                    break;
                case "TorleRenMainTabMyPerformance":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Performance32X32);
                    break;
                case "TorleRenMainTabWizard":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Wizard32X32);
                    break;
                case "TorleRenMainTabPreferences":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Preferences_32_X_32);
                    break;
                case "btnMainShareIt":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.TellAFriend32X32);
                    break;
                case "btnMainShareFB":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Facebook32X32);
                    break;
                case "TorleRenMainTabPurchaseNow":
                case "btnTorleRenMainAbout":
                case "btnTorleRenMainGettingStarted":
                case "TorleRenMainTabRegister":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Dalbenex_32_X_32);
                    break;
                case "btnTorleRenMainHelp":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.HelpIcon);
                    break;
                case "ContextMenuFolderReturnToInbox":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.BackToInbox);
                    break;
                case "btnTorleRenMainSupport":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Support);
                    break;
                case "ContextMenuMultipleItemsPrioritize":
                case "ContextMenuCalendarItemPrioritize":
                case "ContextMenuMailItemPrioritize":
                case "ContextMenuCalendarPrioritizeDomain":
                case "ContextMenuMultipleItemsPrioritizeDomain":
                
                case "ContextMenuMailItemPrioritizeDomain":
                case "TabMailPrioritizeDomain":
                case "TabMailPrioritizeSender":
                case "TabCalendarPrioritizeDomain":
                case "TabCalendarPrioritizeSender":
                case "ContextMenuFolderApplyRules":
                   
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Prioritize16X16);
                    break;
                case "TabMailPrioritizeItBtn":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.Prioritize);
                    break;
                case "ContextMenuCalendarItemIgnoreMeeting":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.RemoveMeeting16X16);
                    break;

                case "TabAppointmentIgnoreMeeting":
                case "TabCalendarIgnoreMeeting":
                    returnedImage = ImageConverter.Convert(TorleRen.Properties.Resources.RemoveMeeting30X30);
                    break;


                default:
                    break;
            }

            return returnedImage;
        }


        /// <summary>
        /// Get the visibility of the register button
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetRegisterVisible(IRibbonControl control)
        {
            // Visible only while running a trial version.
            if (GlobalSettings.LicensingOptions.IsTrialVersion)
                return true;
            return false;
        }

        /// <summary>
        /// Get the visibility of the purchase now button
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetPurchaseNowVisible(IRibbonControl control)
        {
            // Same trial-only rule as the register button.
            if (GlobalSettings.LicensingOptions.IsTrialVersion)
                return true;
            return false;
        }

        /// <summary>
        /// Get the visibility of domain group in the ribbon. should be
        /// invisible for standard license users
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetDomainVisible(IRibbonControl control)
        {
            // Hidden until both the add-in manager and its license manager exist.
            if (AddInManager.Instance == null)
                return false;
            if (AddInManager.Instance.LicenseManager == null)
                return false;
            // Trials always see the domain controls; licensed users see them unless their license
            // level is Standard.
            if (!GlobalSettings.LicensingOptions.IsTrialVersion)
            {
                if (AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel == WebCommon.Enums.LicenseLevel.Standard)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// get return to inbox button visibility
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool GetReturnToInboxVisible(IRibbonControl control)
        {
            // Hidden when no Application was given to the constructor.
            if (_Application == null)
                return false;
            Outlook.MAPIFolder currentFolder = control.Context as Outlook.Folder;
            // Compares the entry IDs of the clicked folder and the account's default inbox. The
            // entry is hidden only on that inbox and shown on every other folder, and also shown
            // when the inbox cannot be resolved.
            Outlook.Folder inboxFolder = AddInManager.Instance.GetAccountDefualtFolder(Outlook.OlDefaultFolders.olFolderInbox) as Outlook.Folder;
            bool isInboxFolder = false;
            if (inboxFolder != null)
            {
                if (currentFolder.EntryID == inboxFolder.EntryID)
                {
                    isInboxFolder = true;
                }
                // Only the inbox folder fetched here is released; the context folder is not
                // released by this method.
                TorleRen.Utils.ComUtils.FinalReleaseComObject(inboxFolder);
            }
            return !isInboxFolder; //only show when not inbox folder
        }

        /// <summary>
        /// Help button click handler
        /// </summary>
        /// <param name="control"></param>
        public void HelpButton_Click(IRibbonControl control)
        {
            // Starting a web address through Process.Start hands it to the shell, which opens it
            // in the default browser.
            ProcessStartInfo startInfo = new ProcessStartInfo("http://www.vendor.example/help/");
            Process.Start(startInfo);
        }

        /// <summary>
        /// Purchase now button click handler
        /// </summary>
        /// <param name="control"></param>
        public void PurchaseNow_Click(IRibbonControl control)
        {
            
            // Same purchase page as the one offered by the license-expired prompt in GetEnabled.
            ProcessStartInfo startInfo = new ProcessStartInfo("http://www.vendor.example/product_comparison.aspx");
            Process.Start(startInfo);
        }

       ///<summary>
        /// Register button event handler
        /// </summary>
        /// <param name="control"></param>
        public void Register_Click(IRibbonControl control)
        {
            TorleRen.Client.Settings.RegistrationForm registrationForm = new TorleRen.Client.Settings.RegistrationForm();
            // Modal; the handler waits until the registration form closes.
            registrationForm.ShowDialog();
        }

        /// <summary>
        /// My performance event handler
        /// </summary>
        /// <param name="control"></param>
        public void MyPerformance_Click(IRibbonControl control)
        {

        }

        /// <summary>
        /// Analyze button event handler
        /// </summary>
        /// <param name="control"></param>
        public void MainAppButton_Click(IRibbonControl control)
        {
            // If a window with the analytics caption is already open, it is brought forward and no
            // second one is created.
            if (ShowExistingWindow("Dalbenex Time Management"))
            {
                return;
            }
            // The wizard check comes after the window check, so an open analytics window is still
            // brought forward on first run.
            if (!CheckConfigurationWizard())
                return;

            // A new window is created, initialized and then shown, in that order.
            DalbenexAnalytics analytics = new DalbenexAnalytics(false);
            analytics.Init();
            analytics.Show();
        }

        /// <summary>
        /// Settings button event handler 
        /// </summary>
        /// <param name="control"></param>
        public void SettingsButton_Click(IRibbonControl control)
        {
            LogWriter.GetLogger().WriteInfo("RibbonManager SettingsButton_Click Begin");
            // The wizard check comes first, so on first run the settings window is not opened;
            // each step is written to the info log.
            if (!CheckConfigurationWizard())
            {
                LogWriter.GetLogger().WriteInfo("RibbonManager SettingsButton_Click CheckConfigurationWizard Failed");
                return;
            }
            LogWriter.GetLogger().WriteInfo("RibbonManager SettingsButton_Click End - Opening Settings");
            SettingsWindow settingsWindow = new SettingsWindow();
            settingsWindow.ShowDialog();
        }

        /// <summary>
        /// Configuration wizard button event handler
        /// </summary>
        /// <param name="control"></param>
        public void ConfigWizardButton_Click(IRibbonControl control)
        {
            // On first run the full configuration wizard opens instead of the quick configuration
            // dialog.
            if(!CheckConfigurationWizard())
                return;

            QuickConfiguration config = new QuickConfiguration();
            config.ShowDialog();
        }
        /// <summary>
        /// About button event handler
        /// </summary>      
        public void AboutButton_Click(IRibbonControl control)
        {
            frmAbout about = new frmAbout();
            about.ShowDialog();
        }

       
        /// <summary>
        /// Getting started button event handler
        /// </summary>
        /// <param name="control"></param> 
        public void GettingStartedButton_Click(IRibbonControl control)
        {
            // Starts the Internet Explorer executable directly with the page address as its
            // argument, instead of the default browser.
            ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe");
            // The PRODUCT_VERSION token in the query string is replaced with the running add-in's
            // product version.
            startInfo.Arguments = "http://www.vendor.example/getting_started.aspx?gettingStartedOp=2&OutlookVersion=OL2010&UserVersion=PRODUCT_VERSION".Replace("PRODUCT_VERSION", AddInManager.Instance.ProductVersion.ToString());
            Process.Start(startInfo);
        }


        /// <summary>
        /// Share It with FB Button */
        /// </summary>
        /// <param name="control"></param>
        public void ShareFBButton_Click(IRibbonControl control)
        {
            // Opened in Internet Explorer directly, like the getting-started page.
            ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe");
            startInfo.Arguments = "http://www.vendor.example/FBPage.htm";
            
            Process.Start(startInfo);
            
        }

        #region Share It Event  */

        /// <summary>
        /// Share It Button */
        /// </summary>
        /// <param name="control"></param>
        public void ShareItButton_Click(IRibbonControl control)
        {

            Outlook.MailItem myMailItem = null;
            Outlook.Inspector insp = null;
            Word.Document wordEditor = null;
            try
            {
                // Creates a new, unsaved mail item, fills its subject and body, and shows it so
                // the user can address and send it.
                myMailItem = (Outlook.MailItem)OutlookUtils.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                myMailItem.Subject = "Dalbenex Time Management";
                myMailItem.Body = ResourceManager.GetString( ResourcesStrings.OUTLOOK_SHARE_US_BODY_TEXT);
                // The default Exchange account's name is appended after the resource text.
                myMailItem.Body += AddInManager.Instance.GetDefaultExchangeAccount().AccountName;
                // The format is switched to HTML after the body text has been set.
                myMailItem.BodyFormat = Outlook.OlBodyFormat.olFormatHTML;
                // Display(false) is non-modal, so the handler returns while the mail window stays
                // open.
                myMailItem.Display(false);
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("RibbonManager ShareItButton_Click Failed", ex);


            }
            finally
            {
                // The mail reference is released in finally, whether or not the display succeeded.
                if (myMailItem != null)
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(myMailItem);

                if (wordEditor != null)
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(wordEditor);

                if (insp != null)
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(insp);
            }

        }
        #endregion
        /// <summary>
        /// Check configuration wizard if first time run
        /// </summary>
        /// <returns></returns>
        internal static bool CheckConfigurationWizard()
        {
            // On first run a warning is shown, the full configuration wizard starts, and false
            // tells the caller to stop its own action; every caller in this class returns at once
            // on false.
            if (GlobalSettings.GeneralOptions.IsFirstTimeRun)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.is_first_run_message,OutlookWin32Window.GetOutlookWindow());
                ConfigurationWizard config = new ConfigurationWizard();
                config.ShowWizard();

                return false;

            }
            return true;

        }

        /// <summary>
        /// Check data verification of configuration settings
        /// </summary>
        /// <returns></returns>
        private bool CheckDataVerification()
        {
            ConfigurationValidator validator = new ConfigurationValidator();

            List<InternalCategory> missingCategories;
            List<InternalRule> missingRules;
            bool isVerified = validator.VerifyConfiguration(out missingCategories, out missingRules);

            if (!isVerified)
            {
                ConfigurationValidation validationWindow = new ConfigurationValidation();
                validationWindow.SetMissingConfiguration(missingRules, missingCategories);
                DialogResult configValidatorAnswer = validationWindow.ShowDialog();

                if (configValidatorAnswer == System.Windows.Forms.DialogResult.OK)
                {
                    return true;

                }
                else
                {
                    return false;

                }
            }
            return true;

        }
        #endregion

        #region IRibbonExtensibility Members

     

        /// <summary>
        /// Return the ribbon XML by the given ribbon id
        /// This is the framework calling method for ribbon building
        /// </summary>
        /// <param name="ribbonID"></param>
        /// <returns></returns>
        public string GetCustomUI(string ribbonID)
        {
            string customUI = string.Empty;
            // Office passes the ID of the ribbon being built. Each known ID maps to an XML
            // resource embedded in this assembly, and other IDs return an empty string.
            switch (ribbonID)
            {
                case "Microsoft.Outlook.Explorer":
                  // GetResourceText returns null when no resource has the given name.
                  customUI = GetResourceText("TorleRen.Xml.Explorer.xml");
                    break;
                case "Microsoft.Outlook.Mail.Read":
                   customUI = GetResourceText("TorleRen.Xml.ReadMail.xml");
                    break;
                case "Microsoft.Outlook.Appointment":
                   customUI =GetResourceText("TorleRen.Xml.ReadAppointment.xml");
                    break;
                case "Microsoft.Outlook.Mail.Compose":
                   customUI =GetResourceText("TorleRen.Xml.ComposeMail.xml");
                    break;
            }

            return customUI;
        }


        /// <summary>
        /// Method check if a window that matches the received caption is already opened, and
        /// if it was - bring it to the front and display message to the user.
        /// </summary>
        /// <param name="caption">Caption of searched window.</param>
        /// <returns>True - the window already opened.</returns>
        internal static bool ShowExistingWindow(string caption)
        {
            // Looks up a window by its exact caption. A non-zero handle means it exists, so it is
            // raised and shown, and true tells the caller not to open another one.
            IntPtr handle = (IntPtr)MachineUtils.FindWindowByCaption(IntPtr.Zero, caption);

            if (handle != IntPtr.Zero)
            {
                MachineUtils.BringWindowToTop(handle);
                MachineUtils.ShowWindow(handle, 3);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Convert XML file to string
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        private static string GetResourceText(string resourceName)
        {
            // Compares resource names case-insensitively and reads the first match to the end;
            // when nothing matches, the result is null.
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader, which also closes the resource stream.
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Ribbon Callbacks
        //Create callback methods here. For more information about adding callback methods, visit http://go.microsoft.com/fwlink/?LinkID=271226

        /// <summary>
        /// A general button callback handler. shows different 
        ///information acording to the current context of the click.
        /// </summary>
        /// <param name="control"></param>
        public void OnMyButtonClick(IRibbonControl control)
        {
            // does nothing except show MessageBox
            // for context identification 
            // the actual Context and Tag values appear in the MessageBox
            String msg = String.Empty;
            // The type of Context shows which Outlook surface raised the click; each branch adds
            // the names that this context offers.
            if (control.Context is Outlook.AttachmentSelection) // message composition
            {
                msg = "Context=AttachmentSelection\n";
                Outlook.AttachmentSelection selection = 
                    control.Context as Outlook.AttachmentSelection;
                foreach (Outlook.Attachment item in selection)
                {
                    msg += item.DisplayName + "\n";
                }
            }
            else if (control.Context is Outlook.Folder)
            {
                msg = "Context=Folder\n";
                Outlook.Folder folder = control.Context as Outlook.Folder;
                msg += folder.Name;
            }
            else if (control.Context is Outlook.Selection)
            {
                msg = "Context=Selection\n";
                Outlook.Selection selection = control.Context as Outlook.Selection;
                // Only a selection of more or fewer than one item adds a count; a single selection
                // leaves just the context line.
                if (selection.Count != 1)
                {
                    msg += "Multiple Selection" + " Count=" + 
                           selection.Count;
                }
            }
            else if (control.Context is Outlook.OutlookBarShortcut)
            {
                msg = "Context=OutlookBarShortcut\n";
                Outlook.OutlookBarShortcut item = 
                    control.Context as Outlook.OutlookBarShortcut;
                msg += item.Name;
            }
            else if (control.Context is Outlook.Store)
            {
                msg = "Context=Store\n";
                Outlook.Store store = control.Context as Outlook.Store;
                msg += store.DisplayName;
            }
            else if (control.Context is Outlook.View)
            {
                msg = "Context=View\n";
                Outlook.View view = control.Context as Outlook.View;
                msg += view.Name;
            }
            else if (control.Context is Outlook.Inspector) // manage
            {
                msg = "Context=Inspector\n";
                Outlook.Inspector insp = control.Context as Outlook.Inspector;
                if (insp.AttachmentSelection.Count >= 1)
                {
                    Outlook.AttachmentSelection selection = 
                        insp.AttachmentSelection;
                    foreach (Outlook.Attachment item in selection)
                    {
                        msg += item.DisplayName + "\n";
                    }
                }
            }
            else if (control.Context is Outlook.Explorer)
            {
                msg = "Context=Explorer\n";
                Outlook.Explorer explorer = control.Context as Outlook.Explorer;
                if (explorer.AttachmentSelection.Count >= 1)
                {
                    Outlook.AttachmentSelection selection = 
                        explorer.AttachmentSelection;
                    foreach (Outlook.Attachment item in selection)
                    {
                        msg += item.DisplayName + "\n";
                    }
                }
                else
                {
                    Outlook.Selection selection = explorer.Selection;
                    if (selection.Count != 1)
                    {
                        msg += "Multiple Selection" + 
                               " Count=" + selection.Count;
                    }
                }
            }
            else if (control.Context is Outlook.NavigationGroup)
            {
                msg = "Context=NavigationGroup\n";
                Outlook.NavigationGroup navgrp = 
                    control.Context as Outlook.NavigationGroup;
                msg += navgrp.Name;
            }
            else if (control.Context is Microsoft.Office.Core.IMsoContactCard)
            {
                msg = "Context=IMsoContactCard\n";
                Microsoft.Office.Core.IMsoContactCard card = 
                    control.Context as Microsoft.Office.Core.IMsoContactCard;
                // Only Outlook-type contact cards are resolved, by looking up the card's address
                // as an address entry ID.
                if (card.AddressType==Microsoft.Office.Core.MsoContactCardAddressType.msoContactCardAddressTypeOutlook)
                {
                    Outlook.AddressEntry entry = 
                       Globals.ThisAddIn.Application.
                       Session.GetAddressEntryFromID(card.Address);
                    if (entry != null)
                    {
                        msg += entry.Name;
                    }
                }
            }
            else if (control.Context is Outlook.NavigationModule)
            {
                msg = "Context=NavigationModule";
            }
            else if (control.Context == null)
            {
                // A null context gets its own text rather than the unknown one.
                msg = "Context=Null";
            }
            else
            {
                msg = "Context=Unknown";
            }
            // The message box is modal and shown on every click.
            System.Windows.Forms.MessageBox.Show(msg,
                             "RibbonXOutlook14AddinCS",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Information);
        }

        /// <summary>
        /// A general button callback test .
        /// </summary>
        /// <param name="control"></param>
        public void btnTest(IRibbonControl control)
        {
        }

        // build xml for context menu
        public string mnuFollowIt_GetContent(IRibbonControl control)
        {

            // Four entries whose tags "1 Day", "2 Day", "3 Day" and "Options" are the cases
            // FollowIt_Click switches on, so tags and case labels must change together.
            StringBuilder buttonBuilder = new StringBuilder("<menu xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" >");

            BuildRibbonButton(buttonBuilder, "1day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1DAY), "1 Day", "FollowIt_Click", "GetFollowItCustomImage", string.Empty);
            BuildRibbonButton(buttonBuilder, "2day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2DAY), "2 Day", "FollowIt_Click", "GetFollowItCustomImage", string.Empty);
            BuildRibbonButton(buttonBuilder, "3day", ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_3DAY), "3 Day", "FollowIt_Click", "GetFollowItCustomImage", string.Empty);
            BuildRibbonButton(buttonBuilder, "Options", ResourceManager.GetString(ResourcesStrings.FOLLOW_IT_OPTIONS_MENU_ITEM), ResourceManager.GetString(ResourcesStrings.FOLLOW_IT_OPTIONS_MENU_ITEM), "Options", "FollowIt_Click", "GetFollowItCustomImage", string.Empty);
            buttonBuilder.Append("</menu>");

            return buttonBuilder.ToString();
        }


        /// <summary>
        ///  btn Clicked handler for Follow IT menu
        /// </summary>
        /// <param name="control"></param>
        public void FollowIt_Click(IRibbonControl control)
        {
            InternalItemData followItData = null;
            // Day entries set the follow-up date to now plus that many days, keeping the time of
            // day: "2 Day" on Monday at 14:30 gives Wednesday at 14:30. Options takes the dialog's
            // data only on OK; any other tag, or a cancel, leaves followItData null and nothing is
            // written.
            switch (control.Tag.ToString())
            {
                case "1 Day":
                        followItData = new InternalItemData();
                        followItData.FollowupDate = DateTime.Now.AddDays(1);
                        break;
                case "2 Day":
                        followItData = new InternalItemData();
                        followItData.FollowupDate = DateTime.Now.AddDays(2);
                        break;
                case "3 Day":
                        followItData = new InternalItemData();
                        followItData.FollowupDate = DateTime.Now.AddDays(3);
                        break;
                case "Options":
                        FollowItSettings dlg = new FollowItSettings();
                        DialogResult result = dlg.ShowDialog();

                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            followItData = dlg.Data;
                        }
                        break;
                default:
                        break;


            }

            if(followItData != null)
            {
                // Only an open item window is handled, and its current item must be a mail item
                // for the cast to work.
                if (control.Context is Outlook.Inspector)
                {
                    Outlook.UserProperty userP = null;
                    if (((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"] == null)
                    {
                                   
                        // For a first follow-up, a new text property holds the serialized data,
                        // which _Application_ItemSend reads when the mail is sent.
                        userP = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties.Add("DalbenexDataProp", Outlook.OlUserPropertyType.olText, true, Outlook.OlFormatText.olFormatTextText);
                        userP.Value = followItData.GetXml();
                    }
                    else
                    {
                        userP = ((Outlook.MailItem)((Outlook.Inspector)control.Context).CurrentItem).UserProperties["DalbenexDataProp"];
                        InternalItemData data = JsonConvert.DeserializeObject<InternalItemData>(userP.Value.ToString());
                        // When data already exists, the new data replaces it, except that the new
                        // content is placed in front of the stored content: new "A" and stored "B"
                        // give "AB".
                        followItData.Content = followItData.Content + data.Content;
                        userP.Value = followItData.GetXml();
                          
                    }
                    if(userP!=null)
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(userP);
                }
            }
        }

        /// <summary>
        /// Item-send handler: when the outgoing mail carries the follow-up property, a task is
        /// created from that data and the task's IDs are written back into the property. Cancel is
        /// never set, so sending proceeds even when task creation fails.
        /// </summary>
        public void _Application_ItemSend(object Item, ref bool Cancel)
        {
            if (Item is Outlook.MailItem)
            {


                Outlook.UserProperty userProp = (Item as Outlook.MailItem).UserProperties["DalbenexDataProp"];
                if(userProp != null)
                {

                    try
                    {
                        Outlook.MailItem mailItem = Item as Outlook.MailItem;
                        LogWriter.GetLogger().WriteInfo("Begin RibbonManager _Application_ItemSend Creating Task");
                        mailItem.Save();
                        //send FollowIt Task
                        InternalItemData data = JsonConvert.DeserializeObject<InternalItemData>(userProp.Value.ToString());
                        // Create the item 
                        Outlook.TaskItem followItTask = (Outlook.TaskItem)this._Application.CreateItem(Outlook.OlItemType.olTaskItem);
                        // The task subject is the mail subject with a "FollowIT: " prefix; status,
                        // categories and start date come from the stored data.
                        followItTask.Subject = "FollowIT: " + mailItem.Subject;
                        followItTask.Status = data.StatusOfTask;
                        followItTask.Categories = data.Category;
                        followItTask.StartDate = data.FollowupDate;
                        // A reminder is set, at the follow-up date, only when the data asks for
                        // one.
                        if (data.UseReminder)
                        {
                            followItTask.ReminderSet = data.UseReminder;
                            followItTask.ReminderTime = data.FollowupDate;
                        }
                        followItTask.Body = data.Content;
                        // The task is saved before its EntryID is read, because an Outlook item
                        // gets its entry ID when it is first saved.
                        followItTask.Save();
                        // The task's IDs are stored in the MailItem fields of the data, and
                        // btnReviewNotes_Click opens the task with exactly these two values.
                        data.MailItemEntryID = followItTask.EntryID;
                        data.MailItemStoreID = ((Outlook.Folder)followItTask.Parent).StoreID;
                        data.Subject = mailItem.Subject;
                        data.ItemType = Outlook.OlItemType.olTaskItem;

                        // The updated data replaces the property value, and the mail is saved
                        // again so that the change persists.
                        userProp.Value = data.GetXml();
                        mailItem.Save();
                        LogWriter.GetLogger().WriteInfo(string.Format("RibbonManager _Application_ItemSend Creating Task with data {0}", userProp.Value));

                        TorleRen.Utils.ComUtils.FinalReleaseComObject(userProp);
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);

                        LogWriter.GetLogger().WriteInfo("End RibbonManager _Application_ItemSend Creating Task");
                    }
                    catch(Exception exEnd)
                    {
                        // Failures are only logged; the mail is still sent.
                        LogWriter.GetLogger().WriteError("RibbonManager _Application_ItemSend Failed Creating Task", exEnd);
                    }
                }


            }
        }
        #endregion


        #region Helpers

        /// <summary>
        /// Derives from AxHost only to reach its protected static GetIPictureDispFromPicture; the
        /// private constructor means no instance is ever created.
        /// </summary>
        internal class ImageConverter : AxHost
        {
            private ImageConverter() : base(null)
            {
            }

            // Avoid messing the above class state
            public static stdole.IPictureDisp Convert(Image image)
            {
                // Converts a System.Drawing image into the OLE picture type that ribbon getImage
                // callbacks return.
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }

        #endregion
    }
    
}
