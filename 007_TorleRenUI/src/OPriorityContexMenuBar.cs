/*
 * Builds one Outlook 2007 toolbar or context menu entry and runs its priority action. Build
 * chooses by menu type: two task buttons, one appointment button, a defer popup with fixed day
 * options, or a priority popup with one button per installed category plus the ignore category.
 * Each priority button ends its tag with the category's importance. PriorityButton_Click reads
 * that number back and looks the category up in _PrioritizedCategories, so Build must have filled
 * that list before a click. The click turns the explorer's current selection into sender or domain
 * rules and passes them to the rules manager in a single call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.UI
{
    /// <summary>
    /// One entry of the Outlook 2007 explorer toolbar or item context menu, by its menu type:
    /// the priority menus (a button per category: the selected items' senders, or their domains,
    /// get a rule for it; "Ignore" also marks them ignored), and, in the subclasses, create task,
    /// schedule it and defer. Button tags start with "MainMenu" on the toolbar, "ContextMenu" in
    /// a context menu.
    /// </summary>
    public class OPriorityContexMenuBar : OBaseToolBar
    {
        protected OConextMenuType _ContextMenuType = OConextMenuType.PriorityUser;
        protected OlItemType _DefaultItemType;
        protected string _CallingMenuTag = string.Empty;
        protected bool _CacheBtns;
        private CommandBarPopup _Popup;
        /// <summary>
        /// Categories keyed and sorted by Importance, so the buttons appear in importance order and
        /// a click's tag number finds its category again.
        /// </summary>
        private SortedList _PrioritizedCategories = new SortedList();

        public OPriorityContexMenuBar(OlItemType defaultItemType, bool cacheBtns)
        {
            _DefaultItemType = defaultItemType;
            _CacheBtns = cacheBtns;
        }

        public OPriorityContexMenuBar(OlItemType defaultItemType, bool cacheBtns, OConextMenuType contextMenuType, string callingMenuTag)
            : this(defaultItemType, cacheBtns)
        {
            _ContextMenuType = contextMenuType;
            _CallingMenuTag = callingMenuTag;
        }

        /// <summary>
        /// Any calling tag other than "MainMenu", including the empty default, gives the
        /// "ContextMenu" prefix.
        /// </summary>
        private string TagPrefix { get { return _CallingMenuTag == "MainMenu" ? "MainMenu" : "ContextMenu"; } }

        protected virtual string GetCaption()
        {
            // The caption depends on the item type (meeting or mail) and on the level (domain or
            // sender).
            bool domain = _ContextMenuType == OConextMenuType.PriorityDomain;
            if (_DefaultItemType == OlItemType.olAppointmentItem)
                return ResourceManager.GetString(domain ? ResourcesStrings.OUTLOOK_CONTEXT_MEETING_CUSTOMER_SCHEDULER : ResourcesStrings.OUTLOOK_CONTEXT_MEETING_SCHEDULER);
            return ResourceManager.GetString(domain ? ResourcesStrings.OUTLOOK_CONTEXT_MAIL_CUSTOMER_SENDER : ResourcesStrings.OUTLOOK_CONTEXT_MAIL_SENDER);
        }

        public void SetDefaultItemType(OlItemType itemType)
        {
            _DefaultItemType = itemType;
            // The caption is only refreshed once Build has created a popup; before that there is
            // nothing to update.
            if (_Popup != null)
                _Popup.Caption = GetCaption();
        }

        public override void EnableToolbar()
        {
            base.EnableToolbar();
            // Popups are not kept in _OButtonList, so the base loop never reaches this one.
            if (_Popup != null)
                _Popup.Enabled = true;
        }

        /// <summary>
        /// Adds this entry's buttons (or its sub-menu) to the controls.
        /// </summary>
        public void Build(CommandBarControls controls)
        {
            string prefix = TagPrefix;
            switch (_ContextMenuType)
            {
                case OConextMenuType.CreateTask:
                    AddButton(controls, prefix + "CreateTask", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_TASK_IT), PriorityButton_Click);
                    AddButton(controls, prefix + "AssignTask", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ASSIGN_TASK), PriorityButton_Click);
                    break;
                case OConextMenuType.CreateAppointment:
                    AddButton(controls, prefix + "CreateAppointment", GetCaption(), PriorityButton_Click);
                    break;
                case OConextMenuType.DefferMailItem:
                    _Popup = AddPopup(controls, prefix + "DefferMail", GetCaption());
                    // Each option text is both the caption and the tag suffix, e.g. "MainMenu" +
                    // "1 Day" gives "MainMenu1 Day".
                    foreach (string option in new[] { "1 Day", "2 Day", "3 Day", "1 Week", "Specific Date" })
                        AddButton(_Popup.Controls, prefix + option, option, PriorityButton_Click);
                    if (prefix == "MainMenu")
                        AddButton(_Popup.Controls, prefix + "Defer Window", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_DEFER_WINDOW), PriorityButton_Click);
                    break;
                default:
                    string level = _ContextMenuType == OConextMenuType.PriorityDomain ? "Domain" : "Sender";
                    _Popup = AddPopup(controls, prefix + "Prioritize" + level, GetCaption());
                    Hashtable installed = AddInManager.Instance.RulesManagerProp.InstalledCategories;
                    // The list is cleared so that building again does not keep stale categories.
                    // SortedList.Add throws on a duplicate key, so every installed category, and
                    // the ignore category, needs its own importance.
                    _PrioritizedCategories.Clear();
                    foreach (DictionaryEntry entry in installed)
                        _PrioritizedCategories.Add(((InternalCategory)entry.Value).Importance, entry.Value);
                    _PrioritizedCategories.Add(InternalCategory.IGNORE_CATEGORY.Importance, InternalCategory.IGNORE_CATEGORY);
                    foreach (DictionaryEntry entry in _PrioritizedCategories)
                    {
                        InternalCategory category = (InternalCategory)entry.Value;
                        // Example: prefix "ContextMenu", level "Sender", importance 3 gives
                        // "ContextMenuSenderTorleRen PriorityCat 3".
                        AddButton(_Popup.Controls, prefix + level + "TorleRen PriorityCat " + category.Importance, category.Name, PriorityButton_Click);
                    }
                    break;
            }
        }

        /// <summary>
        /// The priority action: a rule per distinct sender (organizer for meetings) of the selected
        /// items, at sender or domain level, as RibbonManager.rbnPriority_Click makes them.
        /// </summary>
        protected virtual void PriorityButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                bool isDomain = _ContextMenuType == OConextMenuType.PriorityDomain;
                // "PriorityCat" has 11 characters, and +12 also skips the following space. For
                // "…PriorityCat 3" the parsed text is "3", which becomes the key 3 in
                // _PrioritizedCategories.
                int tagStartIndex = Ctrl.Tag.IndexOf("PriorityCat") + 12;
                InternalCategory category = (InternalCategory)_PrioritizedCategories[int.Parse(Ctrl.Tag.Substring(tagStartIndex))];
                List<RuleDefinition> rules = new List<RuleDefinition>();
                // Addresses already handled, across all selected items, so a sender found in
                // several items gets only one rule.
                Hashtable done = new Hashtable();
                foreach (object item in OutlookUtils.OutlookApplication.ActiveExplorer().Selection)
                {
                    List<InternalRecipient> recipients = new List<InternalRecipient>();
                    AnalysisType analysisType = AnalysisType.Email;
                    // Items are treated as mail by default. A selected item that is neither mail
                    // nor a meeting yields no recipients but is still released.
                    Type itemType = typeof(MailItem);
                    if (item is MailItem)
                    {
                        MailItem mail = (MailItem)item;
                        recipients = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(mail.Parent as Folder, (mail.Parent as Folder).StoreID, mail.EntryID, mail.SentOnBehalfOfName, false, 0, OlItemType.olMailItem, false, mail.SentOnBehalfOfName);
                    }
                    else if (item is AppointmentItem)
                    {
                        AppointmentItem appointment = (AppointmentItem)item;
                        analysisType = AnalysisType.Calendar;
                        itemType = typeof(AppointmentItem);
                        recipients = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(appointment.Parent as Folder, (appointment.Parent as Folder).StoreID, appointment.EntryID, appointment.Organizer, false, 0, OlItemType.olAppointmentItem, false, appointment.Organizer);
                    }
                    // Where is evaluated lazily, one element at a time, after earlier additions to
                    // done, so repeats inside the same recipient list are skipped too.
                    foreach (InternalRecipient recipient in recipients.Where(r => !done.Contains(r.Address)))
                    {
                        done.Add(recipient.Address, recipient);
                        // Choosing Ignore also stores the ignore state, by domain or by recipient
                        // entry id. A rule is added in either case.
                        if (category.CategoryId.Equals("Ignore"))
                        {
                            if (isDomain)
                                AddInManager.Instance.CacheManagerProp.UpdateDomainIgnoreState(recipient.Domain, true);
                            else
                                AddInManager.Instance.CacheManagerProp.UpdateIgnoreRecipient(recipient.EntryId, true);
                        }
                        rules.Add(new RuleDefinition(analysisType, recipient, category, isDomain ? RuleApplyTo.Domain : RuleApplyTo.Sender, string.Empty, itemType));
                    }
                    // Each selected item's COM object is released once its recipients have been
                    // read.
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                }
                // Rules from the whole selection are sent in one call, and the call is skipped
                // when nothing was collected.
                if (rules.Count > 0)
                    AddInManager.Instance.RulesManagerProp.UpdateRules(rules.ToArray(), null, false);
            }
            catch (System.Exception ex)
            {
                // A failure anywhere is only logged. Because UpdateRules runs after the loop,
                // rules collected before the failure are not saved.
                LogWriter.GetLogger().WriteError("OPriorityContexMenuBar PriorityButton_Click Failed", ex);
            }
        }
    }
}
