using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;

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
        /// instead.
        /// </summary>
        protected bool CheckConfigurationWizard()
        {
            return RibbonManager.CheckConfigurationWizard();
        }

        protected bool ShowExistingWindow(string caption)
        {
            return RibbonManager.ShowExistingWindow(caption);
        }

        /// <summary>
        /// Archives one mail now; the CleanItemDel of the task and meeting buttons.
        /// </summary>
        public bool CleanMailItem(MailItem mItm, bool isSuggest)
        {
            return RibbonManager.CleanMailItem(mItm, isSuggest);
        }
    }
}
