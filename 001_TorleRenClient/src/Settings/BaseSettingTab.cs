/*
 * Base control for settings tabs: subclasses override LoadSettings, SaveSettings and ValidateData,
 * which here do nothing or always pass, and call OnSettingsChanged to notify ChangeSettings
 * subscribers.
 */
#region using

using System;
using System.Windows.Forms;
using static TorleRen.Utils.Enums;

#endregion

namespace TorleRen.Client.Settings
{
    public partial class BaseSettingTab : UserControl, IDisposable
    {
        #region Fields

        /// <summary>
        /// Starts true and nothing in this class clears it.
        /// </summary>
        protected bool _IsLoading = true;

        /// <summary>
        /// Exposed through IsUpdated; stays false unless a subclass sets it.
        /// </summary>
        protected bool _IsUpdated;
        private SettingsChangedHandler ChangeSettingsEvent;
        protected bool _isWizardMode;
        /// <summary>
        /// Never assigned here, so TabDetails returns the enum default unless a subclass sets it.
        /// </summary>
        protected SettingsWindowTabs _SettingTabType;

        #endregion

        #region ctor

        public BaseSettingTab()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public virtual void LoadSettings()
        {
        }

        public virtual void SaveSettings()
        {
        }

        #region Properties & Events

        public SettingsWindowTabs TabDetails
        {
            get { return _SettingTabType; }
        }

        public bool IsUpdated
        {
            get { return _IsUpdated; }
        }

        public bool IsWizardMode
        {
            set { _isWizardMode = value; }
            get { return _isWizardMode; }
        }

        public virtual bool ValidateData(out ResourcesStrings errorMessage)
        {
            // Base validation always succeeds with NONE as the message.
            errorMessage = ResourcesStrings.NONE;

            return true;
        }

        protected void OnSettingsChanged()
        {
            // Without this check, raising with no subscribers would throw.
            if (ChangeSettingsEvent != null)
            {
                ChangeSettingsEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handlers go into the private delegate, so outside code can subscribe but only
        /// OnSettingsChanged can raise.
        /// </summary>
        public event SettingsChangedHandler ChangeSettings
        {
            add { ChangeSettingsEvent += value; }
            remove { ChangeSettingsEvent -= value; }
        }

        public delegate void SettingsChangedHandler(object sender, EventArgs ea);

        #endregion

        public virtual void Dispose()
        {
            base.Dispose();
        }

        #endregion
    }
}
