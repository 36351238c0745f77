/*
 * Builds and drives the explorer's main command bar. Build looks up or creates the named bar and
 * fills it with buttons, a defer sub-menu and a popup that holds two priority sub-menus, then
 * hooks the licence manager's events. Enable and disable calls cascade from this bar into the
 * three sub-menu objects, so they need Build to have run first. Click handlers read the active
 * explorer's selection, turn mail or appointment items into tasks, appointments or cleaning
 * requests, and release each selection COM object after use. Licence expiry and activation decide
 * which purchase and register buttons are shown and whether the bar is usable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;
using Microsoft.Office.Core;
using System.Runtime.InteropServices;
using TorleRen.Client;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Common;
using TorleRen.Client.Settings;
using TorleRen.Client.Configuration;
using System.Diagnostics;
using word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using TorleRen.Outlook.Logic;
using TorleRen.Client.Controls;
using System.Linq;
using static TorleRen.Utils.Enums;

namespace TorleRen.UI
{
    public class OMainToolBar : OBaseToolBar
    {
        private OPriorityContexMenuBar _PriorityUserMenuCntx;
        private OPriorityContexMenuBar _PriorityDomainMenuCntx;
        /// <summary>
        /// Declared as the priority menu type but assigned the defer-mail subclass in Build, so
        /// only the shared members (Build, EnableToolbar, DisableToolbar) are used through it.
        /// </summary>
        private OPriorityContexMenuBar _DefferMailMenuCntx;

        private CommandBarPopup _PriorityPopupBtn;
        /// <summary>
        /// Static, so the expiry prompt appears at most once per process, even when several
        /// explorers each build their own toolbar and all receive the expiry event.
        /// </summary>
        private static Boolean _FirstTimeMessage = true;

        #region Constructor

        public OMainToolBar()
            : base()
        {
        }

        #endregion

        #region Public Event Handlers

        /// <summary>
        /// Only the two priority menus follow the new folder's item type. The defer menu keeps the
        /// mail item type it was built with.
        /// </summary>
        public void _oExplorer_FolderSwitch(OlItemType itmType)
        {
            _PriorityUserMenuCntx.SetDefaultItemType(itmType);
            _PriorityDomainMenuCntx.SetDefaultItemType(itmType);
        }

        /// <summary>
        /// Re-enables the base buttons, the two priority menus, the priority popup and the defer
        /// menu, in that order. All of these fields are set only by Build, so calling this before
        /// Build fails with a null reference.
        /// </summary>
        public override void EnableToolbar()
        {
            base.EnableToolbar();

            _PriorityUserMenuCntx.EnableToolbar();
            _PriorityDomainMenuCntx.EnableToolbar();
            _PriorityPopupBtn.Enabled = true;
            _DefferMailMenuCntx.EnableToolbar();
                        
        }

        #endregion

        #region Build

        /// <summary>
        /// Builds the explorer's "TorleRen" toolbar: its buttons (each hidden when the user hid its
        /// tag in the menu options), the defer and priority sub-menus, and wires the buttons and
        /// the licence events.
        /// </summary>
        public void Build(Explorer explorer)
        {
            // Must be assigned before GetTorleRenOToolBar, which reads the explorer's CommandBars.
            _oExplorer = explorer;
            _OSTBar = GetTorleRenOToolBar();
            CommandBarControls controls = _OSTBar.Controls;
            AddButton(controls, "TorleRenMainApp", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_MAINAPP), MainAppButton_Click);
            AddButton(controls, "TorleRenCreateTask", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_TASK_IT), CreateTask_Click);
            AddButton(controls, "TorleRenAssignTask", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ASSIGN_TASK), CreateTask_Click);
            AddButton(controls, "TorleRenCreateAppointment", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SCHEDULE_IT), CreateAppointment_Click);
            // The defer menu adds its controls directly to the bar, between the schedule button
            // and the clean buttons, so its position depends on this call order.
            _DefferMailMenuCntx = new ODefferMailItemContexMenuBar(OlItemType.olMailItem, false, "MainMenu");
            _DefferMailMenuCntx.Build(controls);
            AddButton(controls, "TorleRenCleanIt", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT), CleanIt_Click);
            AddButton(controls, "TorleRenSuggestCleanIt", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_CLEAN_IT_SUGGEST), CleanIt_Click);
            // The popup is kept in a field so EnableToolbar can switch it back on. Both priority
            // menus are built into its own Controls rather than the bar's.
            _PriorityPopupBtn = AddPopup(controls, "TorleRenPrioritize", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PRIORITIZE_IT));
            // Built with the current folder's default item type. _oExplorer_FolderSwitch updates
            // it when the folder changes.
            _PriorityUserMenuCntx = new OPriorityContexMenuBar(explorer.CurrentFolder.DefaultItemType, false, OConextMenuType.PriorityUser, "MainMenu");
            _PriorityUserMenuCntx.Build(_PriorityPopupBtn.Controls);
            _PriorityDomainMenuCntx = new OPriorityContexMenuBar(explorer.CurrentFolder.DefaultItemType, false, OConextMenuType.PriorityDomain, "MainMenu");
            _PriorityDomainMenuCntx.Build(_PriorityPopupBtn.Controls);
            AddButton(controls, "TorleRenMyPerformance", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_KPI), MyPerformance_Click);
            AddButton(controls, "TorleRenToolbar", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SETTINGS), SettingsButton_Click);
            AddButton(controls, "TorleRenWizard", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_WIZARD), ConfigWizardButton_Click);
            AddButton(controls, "TorleRenHelp", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_HELP), HelpButton_Click);
            AddButton(controls, "TorleRenGettingStarted", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_GETTING_STARTED), GettingStartedButton_Click);
            AddButton(controls, "TorleRenSupport", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SUPPORT), SupportButton_Click);
            AddButton(controls, "TorleRenAbout", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ABOUT), AboutButton_Click);
            AddButton(controls, "TorleRenShareUs", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SEND_TO_A_FRIEND), ShareUs_Click);
            AddButton(controls, "TorleRenShareFB", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SHARE_FACEBOOK), ShareUsFB_Click);
            // Register and purchase are offered in the trial only, as on the ribbon.
            AddButton(controls, "TorleRenRegisterDalbenex2", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_REGISTER_INLOOK), Register_Click).Visible &= GlobalSettings.LicensingOptions.IsTrialVersion;
            AddButton(controls, "TorleRenPurchaseNow", ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PURCHASE_NOW), PurchaseNow_Click).Visible &= GlobalSettings.LicensingOptions.IsTrialVersion;
            // Runs after all buttons exist, because it looks up the settings button by its tag.
            AddSeparatorAfterDalbenexControls();
            // Covers a licence that had already expired before the toolbar was built. Later
            // expiries arrive through the event hooked below.
            if (GlobalSettings.LicensingOptions.IsLicenseExpired)
                DisableToolbar();
            // DisableToolbar is subscribed before Instance_LicenseExpierd, so the bar is already
            // disabled when the purchase button is relabelled and the prompt is shown.
            AddInManager.Instance.LicenseManager.LicenseExpierd += DisableToolbar;
            AddInManager.Instance.LicenseManager.LicenseExpierd += Instance_LicenseExpierd;
            AddInManager.Instance.LicenseManager.LicenseActivated += Instance_LicenseActivated;
        }

        /// <summary>
        /// Mirrors EnableToolbar for the sub-menus but leaves the priority popup's own Enabled
        /// state to the base class.
        /// </summary>
        public override void DisableToolbar()
        {
            base.DisableToolbar();
            _PriorityUserMenuCntx.DisableToolbar();
            _PriorityDomainMenuCntx.DisableToolbar();
            _DefferMailMenuCntx.DisableToolbar();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Turns the purchase button into a visible expiry notice even for non-trial licences,
        /// where Build had hidden it. The shared static flag then limits the reconnect prompt to
        /// the first expiry event.
        /// </summary>
        void Instance_LicenseExpierd()
        {
            foreach (CommandBarButton button in _OButtonList)
            {
                if (button.Tag.Equals("TorleRenPurchaseNow"))
                {
                    button.Caption = ResourceManager.GetString(ResourcesStrings.PRODUCT_EXPIERD_LABEL);
                    button.Visible = true;
                }
            }

            // The flag is cleared before the dialog is shown, so a second expiry event fired while
            // the dialog is open does not prompt again.
            if (_FirstTimeMessage)
            {
                _FirstTimeMessage = false;
                DialogResult drs= InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.PRODUCT_EXPIERD_RECONNECT, OutlookWin32Window.GetOutlookWindow());
                // Only a Yes answer opens the product comparison page in the default handler. Any
                // other answer just closes the prompt.
                if (drs == System.Windows.Forms.DialogResult.Yes)
                {
                    ProcessStartInfo pInfo = new ProcessStartInfo("http://www.productsite.example/product_comparison.aspx");
                    Process.Start(pInfo);
                }
            }
        }

        /// <summary>
        /// Re-enables everything and hides both the purchase and register buttons, matched by the
        /// same tags Build gave them.
        /// </summary>
        void Instance_LicenseActivated()
        {
            EnableToolbar();
            foreach (CommandBarButton button in _OButtonList)
            {
                if (button.Tag.Equals("TorleRenPurchaseNow"))
                {
                    button.Visible = false;
                }
                else if (button.Tag.Equals("TorleRenRegisterDalbenex2"))
                {
                    button.Visible = false;
                }
            }            
        }

        #endregion

        #region Private Members
        
        /// <summary>
        /// Reuses an existing bar of this name, which can survive from an earlier session. It
        /// creates one only when the CommandBars indexer throws ArgumentException for a missing
        /// name.
        /// </summary>
        public CommandBar GetTorleRenOToolBar()
        {
            CommandBar oToolBar = null;

            try
            {
                try
                {
                    //Search all the commandBars for DalbeNex Commandbar
                    oToolBar = _oExplorer.CommandBars["TorleRen"];
                }
                catch (ArgumentException argEx)
                {
                    // Logged at info level because a missing bar is the expected case on first
                    // run.
                    LogWriter.GetLogger().WriteInfo("Could not find TorleRen CommandBar - Creating new one", argEx);
                    //Add DalbeNex Commanbar
                    oToolBar = _oExplorer.CommandBars.Add("TorleRen", MsoBarPosition.msoBarTop, false, false);
                    // Places the new bar on the row just below the built-in Standard bar and makes
                    // it visible.
                    oToolBar.RowIndex = _oExplorer.CommandBars["Standard"].RowIndex + 1;
                    oToolBar.Visible = true;
                }

                if (oToolBar != null)
                {
                    // Clears any protection so buttons can be added and the user can move or
                    // customise the bar.
                    oToolBar.Protection = MsoBarProtection.msoBarNoProtection;
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure, including a failed creation inside the inner catch, is logged
                // here. The method then returns whatever bar was obtained, which may be null.
                LogWriter.GetLogger().WriteError("Could not find TorleRen CommandBar", ex);
            }

            return oToolBar;
        }

        /// <summary>
        /// Adds a separator to the DalbeNex Commandbar after the DalbeNex Controlls
        /// </summary>
        private void AddSeparatorAfterDalbenexControls()
        {
            try
            {
                if (_OSTBar != null)
                {
                    // Finds the settings button by its tag within this bar.
                    CommandBarControl toolBarControl = _OSTBar.FindControl(System.Reflection.Missing.Value, Type.Missing, "TorleRenToolbar");
                    // Looks the same control up again through the bar's Controls collection by its
                    // index.
                    toolBarControl = _OSTBar.Controls[toolBarControl.Index];                  

                    if (toolBarControl != null)
                    {
                        // BeginGroup draws a separator line before the settings button, splitting
                        // the action buttons from the help and info buttons that follow.
                        toolBarControl.BeginGroup = true;
                        if (toolBarControl != null)
                        {
                            // The control is released at once, since only its BeginGroup property
                            // was needed.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(toolBarControl);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("AddSeparatorAfterDalbenexControls Failed", ex);
            }
        }

        #region Event Handlers for Buttons

        private void HelpButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            ProcessStartInfo pInfo = new ProcessStartInfo("http://www.productsite.example/help/");
            Process.Start(pInfo);
        }

        /// <summary>
        /// Serves both the create-task and assign-task buttons. The tag tells them apart, so
        /// renaming either tag changes which mode runs.
        /// </summary>
        private void CreateTask_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // In order to identify Assign Task
            bool isAssign = Ctrl.Tag.Contains("AssignTask");
            CreateOutlookItem(OlItemType.olTaskItem, isAssign);
        }

        private void PurchaseNow_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            ProcessStartInfo pInfo = new ProcessStartInfo("http://www.productsite.example/product_comparison.aspx");
            Process.Start(pInfo);
        }

        void Register_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            RegistrationForm form = new RegistrationForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens a new, pre-filled mail for the user to address and send.
        /// </summary>
        private void ShareUs_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            MailItem oMailItem = null;
            Inspector oInspector = null;
            word.Document mailDoc = null;

            try
            {
                oMailItem = (MailItem)OutlookUtils.OutlookApplication.CreateItem(OlItemType.olMailItem);
                oMailItem.Subject = "Dalbenex Time Management";
                oMailItem.Body = ResourceManager.GetString(ResourcesStrings.OUTLOOK_SHARE_US_BODY_TEXT);
                // The default Exchange account's name is appended after the resource text.
                oMailItem.Body +=AddInManager.Instance.GetDefaultExchangeAccount().AccountName;
                oMailItem.BodyFormat = OlBodyFormat.olFormatHTML;
                // Display(false) opens the window modelessly, so the handler returns at once while
                // the mail stays open.
                oMailItem.Display(false);
            }
            catch (System.Exception e)
            {
                LogWriter.GetLogger().WriteError("ExplorerManager ShareUs_Click Failed", e);
            }
            finally
            {
                // The finally block releases the mail item whether or not an exception occurred.
                // The other two locals are released only when set.
                if (oMailItem != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(oMailItem);
                }

                if (mailDoc != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(mailDoc);
                }

                if (oInspector != null)
                {
                    TorleRen.Utils.ComUtils.FinalReleaseComObject(oInspector);
                }
            }
        }

        /// <summary>
        /// Serves both the clean and suggest-clean buttons; a tag containing "Suggest" switches
        /// from archiving each mail at once to collecting the mails for a suggestion form.
        /// </summary>
        private void CleanIt_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // The configuration wizard check gates both modes.
            if (!CheckConfigurationWizard())
            {
                return;
            }
            List<InternalEMailItem> mailItems = new List<InternalEMailItem>();

            // The target folder check applies only to direct cleaning, because the suggest mode
            // archives nothing by itself.
            if (!Ctrl.Tag.Contains("Suggest") && !UIUtils.HandleInboxCleanerTargetValdidationCheck(OutlookWin32Window.GetOutlookWindow()))
            {
                return;
            }

            foreach (object obj in OutlookUtils.OutlookApplication.ActiveExplorer().Selection)
            {
                if (obj is MailItem)
                {
                    MailItem mailItem = (MailItem)obj;

                    // Keeps only those of the mail's categories that the rules manager lists as
                    // installed. For example, "Red, Follow" splits into "Red" and " Follow", and
                    // after trimming only names such as "Follow" that are installed are kept.
                    string categories = mailItem.Categories;
                    List<string> intelliRuleCategoies = new List<string>();
                    if (!string.IsNullOrEmpty(categories))
                    {
                        string[] mailCategoies = categories.Split(new string[] { "," }, StringSplitOptions.None);

                        foreach (string catName in mailCategoies)
                        {
                            if (AddInManager.Instance.RulesManagerProp.InstalledCategories.Contains(catName.Trim()))
                            {
                                intelliRuleCategoies.Add(catName.Trim());
                            }
                        }
                    }

                    // Gathers recipient details for the mail's sender. Only the first one, if any,
                    // is stored on the holder.
                    List<InternalRecipient> recips = AddInManager.Instance.CalendarManagerProp.FillRpctDetails((mailItem.Parent as Folder), (mailItem.Parent as Folder).StoreID, mailItem.EntryID, mailItem.SentOnBehalfOfName, false, 0, OlItemType.olMailItem, false, mailItem.SentOnBehalfOfName);

                    // The holder is built from plain values (entry ID, conversation topic,
                    // received time, sender and categories) so it can be used after the COM item
                    // is released.
                    InternalEMailItem holder = new InternalEMailItem(mailItem.EntryID, mailItem.ConversationTopic, mailItem.ReceivedTime, mailItem.SentOnBehalfOfName, intelliRuleCategoies, recips.Count > 0 ? (recips as List<InternalRecipient>).First() : null);
                    // The parent folder's entry and store IDs let the cleaner find the mail's
                    // folder later.
                    holder.ParentFolderEntryId = (mailItem.Parent as Folder).EntryID;
                    holder.ParentFolderStoreId = (mailItem.Parent as Folder).StoreID;
                    if (Ctrl.Tag.Contains("Suggest"))
                    {
                        mailItems.Add(holder);
                    }
                    else
                    {
                        AddInManager.Instance.InboxCleanerProp.ArchiveSpecificMailItem(holder);
                    }
                }

                // Every selected object is released, including ones that are not mail items and
                // were skipped.
                TorleRen.Utils.ComUtils.FinalReleaseComObject(obj);
            }

            // The suggestion form opens only when at least one mail was collected, so an empty or
            // non-mail selection shows nothing.
            if (mailItems.Count > 0)
            {
                MailArchiveSuggestion.ShowForm(mailItems);
            }
        }

        private void SupportButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            SupportWindow wnd = new SupportWindow();
            wnd.Show();
        }

        private void GettingStartedButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            ProcessStartInfo pInfo = new ProcessStartInfo(@"IExplore.exe");
            // The placeholder in the query string is replaced with the add-in's product version
            // before the page is opened in IExplore.exe.
            pInfo.Arguments = "http://www.productsite.example/getting_started.aspx?gettingStartedOp=2&OutlookVersion=OL2010&UserVersion=PRODUCT_VERSION".Replace("PRODUCT_VERSION", AddInManager.Instance.ProductVersion.ToString());
            Process.Start(pInfo);
        }

        void ShareUsFB_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            ProcessStartInfo pInfo = new ProcessStartInfo(@"IExplore.exe");
            pInfo.Arguments = "http://www.productsite.example/FBPage.htm";
            Process.Start(pInfo);
        }

        /// <summary>
        /// Creates one appointment per selected mail, but only when the current folder's default
        /// item type is mail. In any other folder the click does nothing.
        /// </summary>
        private void CreateAppointment_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                String mailHeader;
                CleanItemCallback del;
                OlItemType defaultType = OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder.DefaultItemType;
                if (defaultType == OlItemType.olMailItem)
                {
                    // Items of other types in the selection are skipped.
                    foreach (MailItem mailItem in OutlookUtils.OutlookApplication.ActiveExplorer().Selection.OfType<MailItem>())
                    {
                        mailHeader = OutlookUtils.GenerateItemHeader(mailItem.SentOnBehalfOfName, mailItem.SentOn, mailItem.To, mailItem.Subject, mailItem.Categories);

                        // The callback carries the mail's entry ID and store ID together with
                        // CleanMailItem, so the source mail can be handled once the appointment is
                        // dealt with.
                        del = new CleanItemCallback(mailItem.EntryID, (mailItem.Parent as Folder).StoreID, CleanMailItem);
                        OutlookUtils.CreateAppointment(mailHeader, mailItem.Subject, mailItem.Body, mailItem.Categories, del, mailItem);
                        // Each mail is released inside the loop, right after its appointment is
                        // created.
                        TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("OMainToolBar CreateAppointment_Click Failed", ex);
            }
        }

        private void MyPerformance_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
        }
        #endregion

        /// <summary>
        /// Branches on the current folder's default item type, not on the selected items' types.
        /// Folders other than calendar or mail folders produce nothing.
        /// </summary>
        private void CreateOutlookItem(OlItemType itemType, bool assign)
        {
            try
            {
                String mailHeader1;

                String mailHeader;
                CleanItemCallback del;
                OlItemType defaultType = OutlookUtils.OutlookApplication.ActiveExplorer().CurrentFolder.DefaultItemType;
                
                switch (defaultType)
                {
                    case OlItemType.olAppointmentItem:

                        // In a calendar folder, only a task request acts. Each selected
                        // appointment becomes a task whose header records its organizer, times,
                        // attendees, location and recurrence type.
                        foreach (AppointmentItem appointment in OutlookUtils.OutlookApplication.ActiveExplorer().Selection.OfType<AppointmentItem>())
                        {
                            if (itemType == OlItemType.olTaskItem)
                            {
                                // The recurrence text is empty for a non-recurring appointment.
                                // Otherwise it is the recurrence pattern's type name.
                                mailHeader1 = OutlookUtils.GenerateAppItemHeader(appointment.Organizer, appointment.Start, appointment.End, appointment.RequiredAttendees, appointment.Subject, appointment.Categories, appointment.Location, appointment.RecurrenceState == OlRecurrenceState.olApptNotRecurring ? string.Empty : appointment.GetRecurrencePattern().RecurrenceType.ToString());
                                // The appointment's start is passed as the task's date, and no
                                // clean callback is given, since the source is not a mail to
                                // clean.
                                OutlookUtils.CreateTask(mailHeader1, appointment.Subject, appointment.Body, appointment.Categories, appointment.Start, assign, null, appointment);
                            }

                            TorleRen.Utils.ComUtils.FinalReleaseComObject(appointment);
                        }
                        
                        break;
                    case OlItemType.olMailItem:
                    
                        foreach (MailItem mailItem in OutlookUtils.OutlookApplication.ActiveExplorer().Selection.OfType<MailItem>())
                        {
                            if (itemType == OlItemType.olTaskItem)
                            {
                                mailHeader = OutlookUtils.GenerateItemHeader(mailItem.SentOnBehalfOfName, mailItem.SentOn, mailItem.To, mailItem.Subject, mailItem.Categories);
                                del = new CleanItemCallback(mailItem.EntryID, (mailItem.Parent as Folder).StoreID, CleanMailItem);
                                // Mail-based tasks pass DateTime.MinValue as their date plus a
                                // clean callback for the source mail, unlike the appointment
                                // branch above.
                                OutlookUtils.CreateTask(mailHeader, mailItem.Subject, mailItem.Body, mailItem.Categories, DateTime.MinValue, assign, del, mailItem);
                            } // Added for Calendar Event from Mail
                            else if (itemType == OlItemType.olAppointmentItem)
                            {
                                mailHeader = OutlookUtils.GenerateItemHeader(mailItem.SentOnBehalfOfName, mailItem.SentOn, mailItem.To, mailItem.Subject, mailItem.Categories);
                                del = new CleanItemCallback(mailItem.EntryID, (mailItem.Parent as Folder).StoreID, CleanMailItem);
                                OutlookUtils.CreateAppointment(mailHeader, mailItem.Subject, mailItem.Body, mailItem.Categories, del, mailItem);
                            }

                            // Each item is released after its task or appointment has been
                            // created, whichever branch ran.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(mailItem);
                        }
                        
                        break;
                  }
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("OMainToolBar CreateTask_Click Failed", ex);
            }
        }

        /// <summary>
        /// Does nothing until the add-in has finished initialising. It then brings forward an
        /// already open main window found by its title before running any checks, so a second click
        /// does not open a second copy.
        /// </summary>
        private void MainAppButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (!AddInManager.Instance.IsInitalized)
            {
                return;
            }

            if (ShowExistingWindow("Dalbenex Time Management"))
            {
                return;
            }

            // Data verification runs before the configuration wizard check, and failing either one
            // stops the window from opening.
            if (!CheckDataVerification())
                return;

            if (!CheckConfigurationWizard())
            {
                return;
            }

            // Init must run before Show. The main window is modeless, unlike the settings and
            // wizard dialogs.
            DalbenexAnalytics form = new DalbenexAnalytics(false);
            form.Init();
            form.Show();
        }

        /// <summary>
        /// Same order of checks as the main window, without the initialisation gate, and the
        /// options window is shown modally.
        /// </summary>
        private void SettingsButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (ShowExistingWindow("Dalbenex Time Management Options"))
            {
                return;
            }

            if (!CheckDataVerification())
                return;

            if (!CheckConfigurationWizard())
            {
                return;
            }

            SettingsWindow options = new SettingsWindow();
            options.ShowDialog();
        }

        private void ConfigWizardButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (!CheckConfigurationWizard())
            {
                return;
            }
            QuickConfiguration qconfigWindow = new QuickConfiguration();
            qconfigWindow.ShowDialog();
        }

        private void AboutButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            frmAbout oAbout = new frmAbout();
            oAbout.ShowDialog();
        }

        /// <summary>
        /// Returns true when the configuration verifies, or when the user closes the validation
        /// dialog listing the missing rules and categories with OK. Any other dialog result returns
        /// false.
        /// </summary>
        private bool CheckDataVerification()
        {
            ConfigurationValidator configurationValidator = new ConfigurationValidator();
            List<InternalCategory> missingCategories;
            List<InternalRule> missingRules;
            DialogResult result;

            // The two out lists are passed to the dialog only when verification fails.
            if (!configurationValidator.VerifyConfiguration(out missingCategories, out missingRules))
            {
                ConfigurationValidation validator = new ConfigurationValidation();
                validator.SetMissingConfiguration(missingRules, missingCategories);
                result = validator.ShowDialog();
            }
            else
                result = DialogResult.OK;

            if (result == DialogResult.OK)
                return true;

            return false;
        }

        private void TempButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
        }
        
        #endregion
    }
}
