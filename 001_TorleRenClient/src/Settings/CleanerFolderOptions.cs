/*
 * A WinForms user control that lets the user choose how archived mail is split into folders: one
 * folder, or per person, time period, department, priority, domain, conversation subject or custom
 * patterns, plus an "Advanced" choice. Radio clicks and time-period changes raise IsUpdated, while
 * ArchiveMode and TimePeriodArchiving translate between the checked controls and enum values.
 * Per-option enable flags are combined with the control's own Enabled state in
 * HandleEnableButtons, and a Professional license hides some options. IsAdvancedMode swaps which
 * options are visible and resizes the group box to fit. Custom mode edits the shared regex list
 * through a lazily created CustomCleaningOptions dialog.
 */
using TorleRen.Client.Controls;
using TorleRen.Utils;
using Enums = TorleRen.Utils.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Outlook.Logic;
using static TorleRen.WebCommon.Enums;

namespace TorleRen.Client.Settings
{
    public class CleanerFolderOptions : UserControl
    {
        /// <summary>
        /// True only while the constructor fills the time combo; both change handlers check it so
        /// that setup is not reported to IsUpdated subscribers.
        /// </summary>
        private bool _IsLoading;
        /// <summary>
        /// Set to true by the change handlers each time a change is reported.
        /// </summary>
        private bool _IsUpdated;
        /// <summary>
        /// The five time-period items are kept as fields so the TimePeriodArchiving setter can
        /// select them by reference; each pairs resource text with its enum value.
        /// </summary>
        private readonly ComboItemWithValue _ArchiveTimeWeekly = new ComboItemWithValue(ResourceManager.GetString(Utils.Enums.ResourcesStrings.TIME_PERIOD_WEEKLY),
                        Enums.TimePeriodArchiving.Weekly);
        private readonly ComboItemWithValue _ArchiveTimeMontly = new ComboItemWithValue(ResourceManager.GetString(Utils.Enums.ResourcesStrings.TIME_PERIOD_MONTHLY),
                        Enums.TimePeriodArchiving.Monthly);
        private readonly ComboItemWithValue _ArchiveTimeQuarterly = new ComboItemWithValue(ResourceManager.GetString(Utils.Enums.ResourcesStrings.TIME_PERIOD_QUARTERLY),
                        Enums.TimePeriodArchiving.Quarterly);
        private readonly ComboItemWithValue _ArchiveTimeYearly = new ComboItemWithValue(ResourceManager.GetString(Utils.Enums.ResourcesStrings.TIME_PERIOD_ANNUALY),
                        Enums.TimePeriodArchiving.Yearly);
        private readonly ComboItemWithValue _ArchiveTimeFiscalYear = new ComboItemWithValue(ResourceManager.GetString(Utils.Enums.ResourcesStrings.TIME_PERIOD_FISCALYEAR),
                        Enums.TimePeriodArchiving.FiscalYear);
        /// <summary>
        /// Custom pattern list shared with the custom dialog; it is null until assigned through
        /// CustomRegex or by an OK result from the dialog.
        /// </summary>
        private List<RegexWrapper> _regex;
        /// <summary>
        /// Availability flags, one per mode option, all true by default. HandleEnableButtons ANDs
        /// each flag with the control's Enabled state.
        /// </summary>
        private bool _enablePerDomain = true;
        private bool _enablePerPerson = true;
        private bool _enablePerPriority = true;
        private bool _enableOneFolder = true;
        private bool _enablePerTime = true;
        private bool _enablePerDepartment = true;
        private bool _enablePerConversationSubject = true;
        private bool _enablePerCustom = true;
        private bool _isAdvancedMode;

        /// <summary>
        /// Created on the first Edit Custom click and reused afterwards. ValidateConfiguration only
        /// consults it once it exists.
        /// </summary>
        CustomCleaningOptions customWindow;

        /// <summary>
        /// Set only through the write-only ArchiveLevel property; passed to the custom dialog and
        /// appended to the validation warning.
        /// </summary>
        private ArchiveLevel _archiveLevel; 
        RadioButton rbPersonPerFolder;
        RadioButton rbAllInOneFolder;
        RadioButton rbFolderPerPriority;
        GroupBox gpModeArchive;
        RadioButton rbFolderPerTime;
        ComboBox cmbTimePeriod;
        InlookButton btnView;
        RadioButton rbAdvanced;
        RadioButton rbPerOrganization;
        RadioButton rbPerDepartment;
        RadioButton rbByConversation;
        RadioButton rbCustom;
        InlookButton btnEditCustom;

        /// <summary>
        /// The order of the Add calls sets the dropdown order. The combo and both buttons start
        /// disabled until a matching option is chosen.
        /// </summary>
        public CleanerFolderOptions()
        {
            InitializeComponent();
            _IsLoading = true;
            btnView.Enabled = false;
            this.cmbTimePeriod.Enabled = false;
            btnEditCustom.Enabled = false;
            cmbTimePeriod.Items.Add(_ArchiveTimeWeekly);
            cmbTimePeriod.Items.Add(_ArchiveTimeMontly);
            cmbTimePeriod.Items.Add(_ArchiveTimeQuarterly);
            cmbTimePeriod.Items.Add(_ArchiveTimeYearly);
            cmbTimePeriod.Items.Add(_ArchiveTimeFiscalYear);
            _IsLoading = false;
        }

        /// <summary>
        /// The setter enables btnView itself because setting Checked in code does not raise the
        /// Click event that rbAdvanced is wired to.
        /// </summary>
        public bool AdvancedButtonSelected
        {
            get { return this.rbAdvanced.Checked; }
            set
            {
                rbAdvanced.Checked = value;
                btnView.Enabled = value;
            }
        }

        /// <summary>
        /// Restores every option flag to true, then reapplies enabling so the radio buttons reflect
        /// it at once.
        /// </summary>
        public void EnableAll()
        {
            _enablePerDomain = true;
            _enablePerPerson = true;
            _enablePerPriority = true;
            _enableOneFolder = true;
            _enablePerTime = true;
            _enablePerDepartment = true;
            _enablePerConversationSubject = true;
            _enablePerCustom = true;
            HandleEnableButtons();
        }

        /// <summary>
        /// Fails only in Custom mode, and only if the dialog has been opened and its own check
        /// fails; if the dialog was never opened, this returns true. The warning ends with the
        /// level number, e.g. Level2 gives "2".
        /// </summary>
        public bool ValidateConfiguration()
        {
            if (ArchiveMode == Enums.AutoArchiveMode.Custom)
            {
                if (customWindow != null && !customWindow.ValidateConfiguration())
                {
                    InlookMessageBox.ShowWarningMessageBox(ResourceManager.GetString(Utils.Enums.ResourcesStrings.NO_CUSTOM_REGEX_DEFINED) + this.GetArchiveLevelString(), this.ParentForm);
                    return false;
                }
            }
            return true;
        }

        public ArchiveLevel ArchiveLevel 
        {
            set { _archiveLevel = value; } 
        }

        #region Event Implementations

        public delegate void UpdatedHandler(object sender, EventArgs ea);
        public delegate void ViewAdvancedHandler(object sender, EventArgs ea);
        /// <summary>
        /// Both events are raised with null EventArgs, so handlers must not dereference the
        /// argument.
        /// </summary>
        public event UpdatedHandler IsUpdated;
        public event ViewAdvancedHandler AdvancedButtonClicked;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Shared Click handler for every mode radio except rbAdvanced; it keeps the combo and both
        /// buttons in step with the checked option before reporting the change.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            this.cmbTimePeriod.Enabled = this.rbFolderPerTime.Checked;
            btnView.Enabled = rbAdvanced.Checked;
            btnEditCustom.Enabled = rbCustom.Checked;
          
            if (!_IsLoading)
            {
                _IsUpdated = true;
                RaiseUpdatedEvent();
            }
        }

        /// <summary>
        /// Also fires when TimePeriodArchiving selects an item in code, so programmatic changes are
        /// reported too.
        /// </summary>
        private void cmbTimePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsLoading)
            {
                _IsUpdated = true;
                RaiseUpdatedEvent();
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            RaiseAdvancedButtonClicked();
        }

        /// <summary>
        /// Wired to rbAdvanced's Click event. Unlike radioButton_Click, it does not raise
        /// IsUpdated.
        /// </summary>
        private void rbAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            btnView.Enabled = this.rbAdvanced.Checked;
            this.cmbTimePeriod.Enabled = false;
        }

        /// <summary>
        /// Init is called on every open with the current level and list. The list is replaced only
        /// on OK, so a cancelled edit keeps the previous patterns.
        /// </summary>
        private void btnEditCustom_Click(object sender, EventArgs e)
        {
            if (customWindow == null)
            {
                customWindow = new CustomCleaningOptions();
            }
            customWindow.Init(_archiveLevel, _regex);
            DialogResult res = customWindow.ShowDialog();
            if (res == DialogResult.OK)
            {
                _regex = customWindow.CustomRegex;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Null when there are no subscribers, so the check avoids a NullReferenceException.
        /// </summary>
        private void RaiseUpdatedEvent()
        {
            if (IsUpdated != null) IsUpdated(this, null);
        }

        private void RaiseAdvancedButtonClicked()
        {
            if (AdvancedButtonClicked != null) AdvancedButtonClicked(this, null);
        }

        /// <summary>
        /// Levels other than the three listed give an empty string, so the warning then has no
        /// suffix.
        /// </summary>
        private string GetArchiveLevelString()
        {
            switch (_archiveLevel)
            {
                case ArchiveLevel.Level1:
                    return "1";
                case ArchiveLevel.Level2:
                    return "2";
                case ArchiveLevel.Level3:
                    return "3";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Hiding for Professional licenses happens here, but this method never makes those
        /// controls visible again. Each option is enabled only when the control is enabled and its
        /// flag is set; for example, with _enablePerTime false, both rbFolderPerTime and the combo
        /// end up disabled even if the control is enabled.
        /// </summary>
        private void HandleEnableButtons()
        {
            if (AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel == LicenseLevel.Professional)
            {
                rbPerOrganization.Visible = false;
                rbByConversation.Visible = false;
                rbCustom.Visible = false;
            }

            rbAdvanced.Enabled = this.Enabled;
            rbPerOrganization.Enabled = this.Enabled && _enablePerDomain;
            rbFolderPerPriority.Enabled = this.Enabled && _enablePerPriority;
            rbFolderPerTime.Enabled = this.Enabled && _enablePerTime;
            cmbTimePeriod.Enabled = (this.Enabled && _enablePerTime);
            rbPersonPerFolder.Enabled = this.Enabled && _enablePerPerson;
            rbAllInOneFolder.Enabled = this.Enabled && _enableOneFolder;
            rbPerDepartment.Enabled = this.Enabled && _enablePerDepartment;
            rbByConversation.Enabled = this.Enabled && _enablePerConversationSubject;
            rbCustom.Enabled = this.Enabled && _enablePerCustom;
        }
     
        #endregion

        #region Overrides
        /// <summary>
        /// Re-runs the enabling logic so the children follow the control's new Enabled state.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            HandleEnableButtons();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The radios are checked in a fixed order, and the first checked one wins. rbAdvanced has
        /// no mode of its own, so when it is selected (or nothing is) the default enum value is
        /// returned.
        /// </summary>
        public Enums.AutoArchiveMode ArchiveMode
        {
            get
            {
                if (this.rbAllInOneFolder.Checked)
                {
                    return Enums.AutoArchiveMode.OneFolder;
                }
                else if (this.rbFolderPerPriority.Checked)
                {
                    return Enums.AutoArchiveMode.ByPriority;
                }
                else if (this.rbFolderPerTime.Checked)
                {
                    return Enums.AutoArchiveMode.ByTime;
                }
                else if (this.rbPersonPerFolder.Checked)
                {
                    return Enums.AutoArchiveMode.ByPerson;
                }
                else if (this.rbPerOrganization.Checked)
                {
                    return Enums.AutoArchiveMode.ByDomain;
                }                
                else if (this.rbPerDepartment.Checked)
                {
                    return Enums.AutoArchiveMode.ByDepartment;
                }
                else if (this.rbByConversation.Checked)
                {
                    return Enums.AutoArchiveMode.ByConversationSubject;
                }
                else if (this.rbCustom.Checked)
                {
                    return Enums.AutoArchiveMode.Custom;
                }
                else
                {
                    return default(Enums.AutoArchiveMode);
                }
            }
            // The combo is disabled first, and only ByTime re-enables it. A value not listed
            // leaves the radios unchanged. Setting Checked in code raises no Click, so no
            // IsUpdated event fires here.
            set
            {
                this.cmbTimePeriod.Enabled = false;
                switch (value)
                {
                    case Enums.AutoArchiveMode.ByPerson:
                        this.rbPersonPerFolder.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.ByPriority:
                        this.rbFolderPerPriority.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.ByTime:
                        this.rbFolderPerTime.Checked = true;
                        this.cmbTimePeriod.Enabled = true;
                        break;

                    case Enums.AutoArchiveMode.OneFolder:
                        this.rbAllInOneFolder.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.ByDomain:
                        this.rbPerOrganization.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.ByDepartment:
                        this.rbPerDepartment.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.ByConversationSubject:
                        this.rbByConversation.Checked = true;
                        break;

                    case Enums.AutoArchiveMode.Custom:
                        this.rbCustom.Checked = true;
                        // This only enables Edit Custom; choosing another mode here does not
                        // disable it again.
                        this.btnEditCustom.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// With no selection, Monthly is returned, so a fresh control reports Monthly.
        /// </summary>
        public Enums.TimePeriodArchiving TimePeriodArchiving
        {
            get
            {
                if (cmbTimePeriod.SelectedItem == null)
                {
                    return Enums.TimePeriodArchiving.Monthly;
                }
                else
                {
                    return ((Enums.TimePeriodArchiving)((ComboItemWithValue)cmbTimePeriod.SelectedItem).ComboValue);
                }
            }
            // A value not listed leaves the current selection unchanged.
            set
            {
                switch (value)
                {
                    case Enums.TimePeriodArchiving.Weekly:
                        cmbTimePeriod.SelectedItem = _ArchiveTimeWeekly;
                        break;
                    case Enums.TimePeriodArchiving.Monthly:
                        cmbTimePeriod.SelectedItem = _ArchiveTimeMontly;
                        break;
                    case Enums.TimePeriodArchiving.Quarterly:
                        cmbTimePeriod.SelectedItem = _ArchiveTimeQuarterly;
                        break;
                    case Enums.TimePeriodArchiving.Yearly:
                        cmbTimePeriod.SelectedItem = _ArchiveTimeYearly;
                        break;
                    case Enums.TimePeriodArchiving.FiscalYear:
                        cmbTimePeriod.SelectedItem = _ArchiveTimeFiscalYear;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the same list instance held for the dialog, with no copy made.
        /// </summary>
        public List<RegexWrapper> CustomRegex
        {
            get { return _regex; }
            set { _regex = value; }
        }

        /// <summary>
        /// The Advanced radio and button show only outside advanced mode. The extra options show
        /// only in advanced mode and only without a Professional license. Heights are then
        /// recomputed from designer positions.
        /// </summary>
        public bool IsAdvancedMode
        {
            get { return _isAdvancedMode; }
            set 
            { 
                _isAdvancedMode = value;
                rbAdvanced.Visible = !value;
                btnView.Visible = !value;
                if (AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel == LicenseLevel.Professional)
                {
                    btnEditCustom.Visible = false;
                    rbCustom.Visible = false;
                    rbByConversation.Visible = false;
                    rbPerOrganization.Visible = false;
                }
                else
                {
                    rbCustom.Visible = value;
                    btnEditCustom.Visible = value;
                    rbByConversation.Visible = value;
                    rbPerOrganization.Visible = value;
                }
                if (value)
                {
                    if (AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel == LicenseLevel.Professional)
                    {
                        // The group box ends 15 px below the last visible option. With designer
                        // positions, rbFolderPerPriority gives 112 + 17 + 15 = 144.
                        gpModeArchive.Height = rbFolderPerPriority.Location.Y + rbFolderPerPriority.Height + 15;
                    }
                    else
                    {
                        // With designer positions this gives 180 + 17 + 15 = 212.
                        gpModeArchive.Height = rbCustom.Location.Y + rbCustom.Height + 15;
                    }
                }
                else
                {
                    // Designer positions give 138 + 17 + 15 = 170 for the group box.
                    gpModeArchive.Height = rbAdvanced.Location.Y + rbAdvanced.Height + 15;
                }
                // The control is one pixel taller than the group box, e.g. 212 gives 213.
                this.Height = gpModeArchive.Height + 1;
            }
        }

        /// <summary>
        /// Reads and writes the group box caption directly.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        public String PanelTitle
        {
            get
            {
                return gpModeArchive.Text;
            }
            set
            {
                gpModeArchive.Text = value;
            }
        }
        /// <summary>
        /// Each Enable property stores its flag and reapplies enabling immediately, so the change
        /// takes effect even after load.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        public bool EnableAllInOneFolder
        {
            get { return _enableOneFolder; }
            set
            {
                _enableOneFolder = value;
                HandleEnableButtons();
            }
        }


        [Category("Appearance"), Browsable(true)]
        public bool EnablePerPerson
        {
            get { return _enablePerPerson; }
            set
            {
                _enablePerPerson = value;
                HandleEnableButtons();
            }
        }

        [Category("Appearance"), Browsable(true)]
        public bool EnablePerDepartment
        {
            get { return _enablePerDepartment; }
            set
            {
                _enablePerDepartment = value;
                HandleEnableButtons();
            }
        }

        [Category("Appearance"), Browsable(true)]
        public bool EnablePerConversationSubject
        {
            get { return _enablePerConversationSubject; }
            set
            {
                _enablePerConversationSubject = value;
                HandleEnableButtons();
            }
        }


        [Category("Appearance"), Browsable(true)]
        public bool EnablePerTimeFrame
        {
            get { return _enablePerTime; }
            set
            {
                _enablePerTime = value;
                HandleEnableButtons();
            }
        }

        [Category("Appearance"), Browsable(true)]
        public bool EnablePerPriority
        {
            get { return _enablePerPriority; }
            set
            {
                _enablePerPriority = value;
                HandleEnableButtons();
            }
        }

        [Category("Appearance"), Browsable(true)]
        public bool EnablePerDomain
        {
            get { return _enablePerDomain; }
            set
            {
                _enablePerDomain = value;
                HandleEnableButtons();
            }
        }

        [Category("Appearance"), Browsable(true)]
        public bool EnableCustom
        {
            get { return _enablePerCustom; }
            set
            {
                _enablePerCustom = value;
                HandleEnableButtons();
            }
        }

        #endregion

        private IContainer components = null;
        /// <summary>
        /// Disposes the component container when one exists, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These positions feed the height calculation in IsAdvancedMode. rbPerOrganization (y 134)
        /// and rbAdvanced (y 138) overlap, and IsAdvancedMode keeps only one of them visible at a
        /// time. rbPersonPerFolder starts checked, so ArchiveMode defaults to ByPerson.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpModeArchive = new System.Windows.Forms.GroupBox();
            this.btnEditCustom = new TorleRen.Client.Controls.InlookButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbByConversation = new System.Windows.Forms.RadioButton();
            this.cmbTimePeriod = new System.Windows.Forms.ComboBox();
            this.btnView = new TorleRen.Client.Controls.InlookButton();
            this.rbFolderPerTime = new System.Windows.Forms.RadioButton();
            this.rbFolderPerPriority = new System.Windows.Forms.RadioButton();
            this.rbAdvanced = new System.Windows.Forms.RadioButton();
            this.rbPerOrganization = new System.Windows.Forms.RadioButton();
            this.rbPerDepartment = new System.Windows.Forms.RadioButton();
            this.rbPersonPerFolder = new System.Windows.Forms.RadioButton();
            this.rbAllInOneFolder = new System.Windows.Forms.RadioButton();
            this.gpModeArchive.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpModeArchive
            // 
            this.gpModeArchive.Controls.Add(this.btnEditCustom);
            this.gpModeArchive.Controls.Add(this.rbCustom);
            this.gpModeArchive.Controls.Add(this.rbByConversation);
            this.gpModeArchive.Controls.Add(this.cmbTimePeriod);
            this.gpModeArchive.Controls.Add(this.btnView);
            this.gpModeArchive.Controls.Add(this.rbFolderPerTime);
            this.gpModeArchive.Controls.Add(this.rbFolderPerPriority);
            this.gpModeArchive.Controls.Add(this.rbAdvanced);
            this.gpModeArchive.Controls.Add(this.rbPerOrganization);
            this.gpModeArchive.Controls.Add(this.rbPerDepartment);
            this.gpModeArchive.Controls.Add(this.rbPersonPerFolder);
            this.gpModeArchive.Controls.Add(this.rbAllInOneFolder);
            this.gpModeArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gpModeArchive.Location = new System.Drawing.Point(0, 0);
            this.gpModeArchive.Name = "gpModeArchive";
            this.gpModeArchive.Size = new System.Drawing.Size(319, 203);
            this.gpModeArchive.TabIndex = 2;
            this.gpModeArchive.TabStop = false;
            this.gpModeArchive.Text = "Title";
            // 
            // btnEditCustom
            // 
            this.btnEditCustom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEditCustom.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnEditCustom.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnEditCustom.Enabled = false;
            this.btnEditCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnEditCustom.Location = new System.Drawing.Point(182, 176);
            this.btnEditCustom.Name = "btnEditCustom";
            this.btnEditCustom.Size = new System.Drawing.Size(106, 23);
            this.btnEditCustom.TabIndex = 12;
            this.btnEditCustom.Text = "Edit Custom";
            this.btnEditCustom.UseVisualStyleBackColor = true;
            this.btnEditCustom.Click += new System.EventHandler(this.btnEditCustom_Click);
            // 
            // rbCustom
            // 
            this.rbCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbCustom.Location = new System.Drawing.Point(7, 180);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(145, 17);
            this.rbCustom.TabIndex = 11;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "Custom";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbByConversation
            // 
            this.rbByConversation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbByConversation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbByConversation.Location = new System.Drawing.Point(7, 157);
            this.rbByConversation.Name = "rbByConversation";
            this.rbByConversation.Size = new System.Drawing.Size(205, 17);
            this.rbByConversation.TabIndex = 10;
            this.rbByConversation.TabStop = true;
            this.rbByConversation.Text = "Create folder per Conversation Subject";
            this.rbByConversation.UseVisualStyleBackColor = true;
            this.rbByConversation.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // cmbTimePeriod
            // 
            this.cmbTimePeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimePeriod.Enabled = false;
            this.cmbTimePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cmbTimePeriod.FormattingEnabled = true;
            this.cmbTimePeriod.Location = new System.Drawing.Point(182, 64);
            this.cmbTimePeriod.Name = "cmbTimePeriod";
            this.cmbTimePeriod.Size = new System.Drawing.Size(106, 21);
            this.cmbTimePeriod.TabIndex = 5;
            this.cmbTimePeriod.SelectedIndexChanged += new System.EventHandler(this.cmbTimePeriod_SelectedIndexChanged);
            // 
            // btnView
            // 
            this.btnView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnView.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnView.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnView.Enabled = false;
            this.btnView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnView.Location = new System.Drawing.Point(182, 136);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(106, 23);
            this.btnView.TabIndex = 9;
            this.btnView.Text = "Advanced";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // rbFolderPerTime
            // 
            this.rbFolderPerTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbFolderPerTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbFolderPerTime.Location = new System.Drawing.Point(7, 65);
            this.rbFolderPerTime.Name = "rbFolderPerTime";
            this.rbFolderPerTime.Size = new System.Drawing.Size(166, 17);
            this.rbFolderPerTime.TabIndex = 4;
            this.rbFolderPerTime.TabStop = true;
            this.rbFolderPerTime.Text = "Create folder per time period";
            this.rbFolderPerTime.UseVisualStyleBackColor = true;
            this.rbFolderPerTime.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbFolderPerPriority
            // 
            this.rbFolderPerPriority.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbFolderPerPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbFolderPerPriority.Location = new System.Drawing.Point(7, 112);
            this.rbFolderPerPriority.Name = "rbFolderPerPriority";
            this.rbFolderPerPriority.Size = new System.Drawing.Size(145, 17);
            this.rbFolderPerPriority.TabIndex = 2;
            this.rbFolderPerPriority.TabStop = true;
            this.rbFolderPerPriority.Text = "Create folder per priority";
            this.rbFolderPerPriority.UseVisualStyleBackColor = true;
            this.rbFolderPerPriority.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbAdvanced
            // 
            this.rbAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbAdvanced.Location = new System.Drawing.Point(7, 138);
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.Size = new System.Drawing.Size(83, 17);
            this.rbAdvanced.TabIndex = 8;
            this.rbAdvanced.TabStop = true;
            this.rbAdvanced.Text = "Advanced";
            this.rbAdvanced.UseVisualStyleBackColor = true;
            this.rbAdvanced.Click += new System.EventHandler(this.rbAdvanced_CheckedChanged);
            // 
            // rbPerOrganization
            // 
            this.rbPerOrganization.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbPerOrganization.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbPerOrganization.Location = new System.Drawing.Point(7, 134);
            this.rbPerOrganization.Name = "rbPerOrganization";
            this.rbPerOrganization.Size = new System.Drawing.Size(289, 17);
            this.rbPerOrganization.TabIndex = 7;
            this.rbPerOrganization.TabStop = true;
            this.rbPerOrganization.Text = "Create folder per organization  (...@somecompany.com)";
            this.rbPerOrganization.UseVisualStyleBackColor = true;
            this.rbPerOrganization.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbPerDepartment
            // 
            this.rbPerDepartment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbPerDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbPerDepartment.Location = new System.Drawing.Point(7, 89);
            this.rbPerDepartment.Name = "rbPerDepartment";
            this.rbPerDepartment.Size = new System.Drawing.Size(289, 17);
            this.rbPerDepartment.TabIndex = 9;
            this.rbPerDepartment.TabStop = true;
            this.rbPerDepartment.Text = "Create folder per department (From Outlook Contact)\r\n";
            this.rbPerDepartment.UseVisualStyleBackColor = true;
            this.rbPerDepartment.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbPersonPerFolder
            // 
            this.rbPersonPerFolder.Checked = true;
            this.rbPersonPerFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbPersonPerFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbPersonPerFolder.Location = new System.Drawing.Point(7, 41);
            this.rbPersonPerFolder.Name = "rbPersonPerFolder";
            this.rbPersonPerFolder.Size = new System.Drawing.Size(146, 17);
            this.rbPersonPerFolder.TabIndex = 2;
            this.rbPersonPerFolder.TabStop = true;
            this.rbPersonPerFolder.Text = "Create folder per person";
            this.rbPersonPerFolder.UseVisualStyleBackColor = true;
            this.rbPersonPerFolder.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // rbAllInOneFolder
            // 
            this.rbAllInOneFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAllInOneFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbAllInOneFolder.Location = new System.Drawing.Point(7, 19);
            this.rbAllInOneFolder.Name = "rbAllInOneFolder";
            this.rbAllInOneFolder.Size = new System.Drawing.Size(138, 17);
            this.rbAllInOneFolder.TabIndex = 1;
            this.rbAllInOneFolder.TabStop = true;
            this.rbAllInOneFolder.Text = "All emails in one folder";
            this.rbAllInOneFolder.UseVisualStyleBackColor = true;
            this.rbAllInOneFolder.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // CleanerFolderOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.Controls.Add(this.gpModeArchive);
            this.Name = "CleanerFolderOptions";
            this.Size = new System.Drawing.Size(322, 206);
            this.gpModeArchive.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
