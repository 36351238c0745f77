using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Configuration.ConfigurationWizard;
using TorleRen.Client.Controls;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.UI
{
    /// <summary>
    /// What the Outlook 2007 command bars share: the explorer and command bar they sit on, the
    /// buttons they made (each shown unless the user hid its tag in the menu options), and the
    /// checks and clean-up the buttons run.
    /// </summary>
    public class OBaseToolBar
    {
        protected Explorer _oExplorer;
        protected CommandBar _OSTBar;
        protected List<CommandBarButton> _OButtonList = new List<CommandBarButton>();

        public OBaseToolBar()
        {
        }

        public virtual void EnableToolbar()
        {
            foreach (CommandBarButton button in _OButtonList)
                button.Enabled = true;
        }

        /// <summary>
        /// An expired licence leaves only the purchase and register buttons usable.
        /// </summary>
        public virtual void DisableToolbar()
        {
            foreach (CommandBarButton button in _OButtonList)
                button.Enabled = button.Tag == "TorleRenPurchaseNow" || button.Tag == "TorleRenRegisterDalbenex2";
        }

        /// <summary>
        /// Adds a button at the end of the controls.
        /// </summary>
        protected CommandBarButton AddButton(CommandBarControls controls, string tag, string caption, _CommandBarButtonEvents_ClickEventHandler click)
        {
            CommandBarButton button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            button.Tag = tag;
            button.Caption = caption;
            button.Style = MsoButtonStyle.msoButtonIconAndCaption;
            button.Visible = GlobalSettings.OutlookMenuOptions.GetTagVisible(tag);
            button.Enabled = !GlobalSettings.LicensingOptions.IsLicenseExpired || tag == "TorleRenPurchaseNow" || tag == "TorleRenRegisterDalbenex2";
            button.Click += click;
            _OButtonList.Add(button);
            return button;
        }

        protected CommandBarPopup AddPopup(CommandBarControls controls, string tag, string caption)
        {
            CommandBarPopup popup = (CommandBarPopup)controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            popup.Tag = tag;
            popup.Caption = caption;
            popup.Visible = GlobalSettings.OutlookMenuOptions.GetTagVisible(tag);
            return popup;
        }

        /// <summary>
        /// On first run every guarded action is blocked and the configuration wizard is opened
        /// instead (as RibbonManager.CheckConfigurationWizard).
        /// </summary>
        protected bool CheckConfigurationWizard()
        {
            if (GlobalSettings.GeneralOptions.IsFirstTimeRun)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.is_first_run_message, OutlookWin32Window.GetOutlookWindow());
                ConfigurationWizard config = new ConfigurationWizard();
                config.ShowWizard();
                return false;
            }
            return true;
        }

        protected bool ShowExistingWindow(string caption)
        {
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
        /// Archives one mail now (as RibbonManager.CleanMailItem); the CleanItemDel of the task and
        /// meeting buttons.
        /// </summary>
        public bool CleanMailItem(MailItem mItm, bool isSuggest)
        {
            List<string> installedCategories = new List<string>();
            if (!String.IsNullOrEmpty(mItm.Categories))
            {
                foreach (string split in mItm.Categories.Split(new string[] { "," }, StringSplitOptions.None))
                {
                    if (AddInManager.Instance.RulesManagerProp.InstalledCategories.Contains(split.Trim()))
                        installedCategories.Add(split.Trim());
                }
            }
            List<InternalRecipient> requiredArchiveAddress = AddInManager.Instance.CalendarManagerProp.FillRpctDetails(mItm.Parent as Folder, (mItm.Parent as Folder).StoreID, mItm.EntryID, mItm.SentOnBehalfOfName, false, 0, OlItemType.olMailItem, false, mItm.SentOnBehalfOfName);
            InternalEMailItem mailItem = new InternalEMailItem(mItm.EntryID, mItm.ConversationTopic, mItm.ReceivedTime, mItm.SentOnBehalfOfName, installedCategories, requiredArchiveAddress.Count > 0 ? requiredArchiveAddress.First() : null);
            mailItem.ParentFolderEntryId = ((Folder)mItm.Parent).EntryID;
            mailItem.ParentFolderStoreId = ((Folder)mItm.Parent).StoreID;
            return AddInManager.Instance.InboxCleanerProp.ArchiveSpecificMailItem(mailItem);
        }
    }
}
