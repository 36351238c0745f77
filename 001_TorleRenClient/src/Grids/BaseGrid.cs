/*
 * Shows a DataTable of senders, meeting subjects or domains in a DataGridView with a category
 * picker column, and turns the user's category choices into rules. A subclass's Init sets the
 * analysis type and the key that rules apply to, its GetData fills _data, and SetupGrid then adds
 * a colCategory column filled from stored rules, adds the picker bound to it, binds the table and
 * sizes the columns and the control. Each committed cell change runs dataGrid_CellValueChanged,
 * which may mark the item ignored in the cache, save a rule at once and raise GridUpdated.
 * UpdateAllCategories saves rules for all rows in one call. Reload keeps the current picks in
 * _UnsavedRules while it fetches the data again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

//Data access layer

//Custom assemblies
using TorleRen.Utils;
using TorleRen.Client.Logic;
using TorleRen.Client.Controls;
using TorleRen.Common;
using static TorleRen.Utils.Enums;
using TorleRen.Outlook.Logic;



namespace TorleRen.Client.Grids
{
    /// <summary>
    /// Base control for the analysis grids: subclasses override Init to set _analysisType and
    /// _ruleApplyTo, GetData to fill _data, and HandleSpecificGridUI to arrange their own columns.
    /// </summary>
    public class BaseGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Cap in pixels on a column's width, used both when sizing the control in HandleGridUI and
        /// in dataGrid_ColumnWidthChanged.
        /// </summary>
        private const int MAX_ALLOWED_COLUMN_WIDTH = 200; 

        /// <summary>
        /// User control generated code section
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.PictureBox picMaximize;

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.picMaximize = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaximize)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGrid.EnableHeadersVisualStyles = false;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGrid.ShowCellErrors = false;
            this.dataGrid.ShowEditingIcon = false;
            this.dataGrid.Size = new System.Drawing.Size(636, 248);
            this.dataGrid.TabIndex = 0;
            // 
            // picMaximize
            // 
            this.picMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picMaximize.BackColor = System.Drawing.Color.Red;
            this.picMaximize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMaximize.Image = global::TorleRen.Client.Properties.Resources.Maximize;
            this.picMaximize.Location = new System.Drawing.Point(616, 3);
            this.picMaximize.Name = "picMaximize";
            this.picMaximize.Size = new System.Drawing.Size(16, 16);
            this.picMaximize.TabIndex = 2;
            this.picMaximize.TabStop = false;
            this.picMaximize.Click += new System.EventHandler(this.picMaximize_Click);
            // 
            // BaseGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picMaximize);
            this.Controls.Add(this.dataGrid);
            this.Name = "BaseGrid";
            this.Size = new System.Drawing.Size(636, 248);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaximize)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Row limit for the subclass's query: 21 by default and 500 in the maximized copy.
        /// dataGrid_CellValueChanged raises GridUpdated for an ignore choice only while this is
        /// below 25.
        /// </summary>
        protected int _iNumberOfResults = 21;

        // data
        protected DataTable _data = null;

        //ui
        protected AnalysisDetails _settings;
        /// <summary>
        /// When true, each category change is saved as a rule right away instead of waiting for
        /// UpdateAllCategories.
        /// </summary>
        protected bool _UpdateCategoriesAutomatically;
        /// <summary>
        /// Read from the rule manager in SetupGrid before the picker column is added, because the
        /// picker's width is computed from it.
        /// </summary>
        protected System.Collections.Hashtable _installedCategories;
        /// <summary>
        /// Rules read for the current rows; the category-column methods read rule i for row i.
        /// </summary>
        protected List<RuleDefinition> _rules;


        /// <summary>
        /// Picks made before a Reload, keyed by the UserID or Subject string with a RuleDefinition
        /// as value; the category-column methods prefer these over stored rules.
        /// </summary>
        protected Hashtable _UnsavedRules;
        /// <summary>
        /// Set by the subclass's Init. _ruleApplyTo chooses the key column: UserID for Sender,
        /// Subject for Subject and Name for Domain. Any other value makes SetupGrid return before
        /// binding.
        /// </summary>
        protected AnalysisType _analysisType;
        protected RuleApplyTo _ruleApplyTo;

        /// <summary>
        /// Set once a handled cell change is seen; while it is false, UpdateAllCategories does
        /// nothing and returns true.
        /// </summary>
        protected bool _isUpdated;

        public delegate void GridUpdatedHandler(object sender, GridUpdatedArgs cu);

        /// <summary>
        /// Raised when an ignore choice should make the host refresh, and after a maximized copy
        /// reports changes.
        /// </summary>
        public event GridUpdatedHandler GridUpdated;

        /// <summary>
        /// ColumnWidthChanged is hooked here for the control's whole life. The tooltip handler is
        /// hooked in Init, and CellValueChanged in SetupGrid each time the table is bound.
        /// </summary>
        public BaseGrid()
        {
            InitializeComponent();

            dataGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGrid_ColumnWidthChanged);

        }


        /// <summary>
        /// Stores the settings that Reload and the maximize copy pass to GetData. Overrides call
        /// this first, then set the analysis type and key before calling SetupGrid.
        /// </summary>
        public virtual void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            _settings = settings;
            _UpdateCategoriesAutomatically = automaticCategoryUpdate;
            dataGrid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(dataGrid_CellToolTipTextNeeded);
        }

        public virtual string Title
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Empty here. Overrides must leave the fetched table in _data, because Reload and
        /// picMaximize_Click read it from there rather than from a return value.
        /// </summary>
        public virtual void GetData(object settings)
        {

        }

        /// <summary>
        /// Renders the grid at its current size into a new bitmap that the caller then owns.
        /// </summary>
        public Bitmap ExportGrid()
        {
            Bitmap bmp = new Bitmap(dataGrid.Width, dataGrid.Height);
            dataGrid.DrawToBitmap(bmp, new Rectangle(0, 0, dataGrid.Width, dataGrid.Height));
            return bmp;
        }

        /// <summary>
        /// Fetches and binds the data again while keeping the user's current picks. Order matters:
        /// KeepUnsavedRules reads _data before it is cleared. CellValueChanged is unhooked so that
        /// unbinding and rebinding fire no saves, and so that SetupGrid's re-hook does not add a
        /// second handler.
        /// </summary>
        public void Reload()
        {
            KeepUnsavedRules();
            dataGrid.DataSource = null;
            // Clearing the columns also drops the picker column, which SetupGrid adds again.
            dataGrid.Columns.Clear();

            dataGrid.CellValueChanged -= new DataGridViewCellEventHandler(dataGrid_CellValueChanged);
            // If GetData leaves _data null, SetupGrid does nothing and the grid stays empty.
            _data = null;

            GetData(_settings);

            SetupGrid(_data);
        }

        /// <summary>
        /// Saves one rule per grid row in a single UpdateRules call. For a Domain key or any other
        /// non-Sender, non-Subject key it returns false before saving. It also returns false when
        /// the update throws, and in both cases _data keeps its pending changes; they are accepted
        /// only after success.
        /// </summary>
        public bool UpdateAllCategories()
        {
            if (!_isUpdated)
            {
                return true;
            }
            IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

            // Grid and table row counts match because users cannot add rows, so index i reads the
            // same row in both.
            RuleDefinition[] rules = new TorleRen.Common.RuleDefinition[dataGrid.Rows.Count];
            InternalCategory category;
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                category = (InternalCategory)_data.Rows[i]["colCategory"];
                switch (_ruleApplyTo)
                {
                    case RuleApplyTo.Sender:
                        string entryID = (String)_data.Rows[i]["UserID"];
                        InternalRecipient recipient = AddInManager.Instance.GetRecipientByEntryId(entryID);
                        rules[i] = new RuleDefinition(_analysisType, recipient, category, _ruleApplyTo, string.Empty);
                        string username = recipient.Name;
                        break;

                    case RuleApplyTo.Subject:
                        String subject = (String)_data.Rows[i]["Subject"];
                        rules[i] = new RuleDefinition(_analysisType, null, category, _ruleApplyTo, subject);
                        break;

                    default:
                        return false;
                }
            }
            try
            {
                LogWriter.GetLogger().WriteTrace("Going to update all categories in grid");
                PleaseWaitForm pwf = new PleaseWaitForm();

                // The wait form's close delegate is handed to UpdateRules before the form is shown
                // over the host form.
                ruleManager.UpdateRules(rules, new CloseFormHandler(pwf.CloseFormDel), true);

                pwf.InternalShowMe(this.FindForm());

                LogWriter.GetLogger().WriteTrace("Update all categories in grid completed");
            }
            catch(Exception)
            {
                return false;
            }

            _data.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Must be set before GetData so the query uses the new limit; picMaximize_Click sets 500.
        /// </summary>
        public int NumberOfResults
        {
            set
            {
                _iNumberOfResults = value;
            }
        }

        /// <summary>
        /// True when no row still holds NO_SELECTION_CATEGORY; an empty grid gives true.
        /// </summary>
        public bool AreAllRowsSelected()
        {

            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                InternalCategory category = (InternalCategory)_data.Rows[i]["colCategory"];

                if (category == InternalCategory.NO_SELECTION_CATEGORY)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hidden on the maximized copy so that it does not offer its own maximize button.
        /// </summary>
        public bool ShowMaximizeBox
        {
            set
            {
                picMaximize.Visible = value;
            }
        }

        public bool IsUpdated
        {
            get
            {
                return _isUpdated;
            }
        }

        /// <summary>
        /// Handles a committed change for one row. It reads the row's key (Sender, Subject or
        /// Domain; any other key ignores the change) and marks the grid updated. It then records an
        /// ignore choice in the cache, saves a rule at once when automatic updates are on, and
        /// copies a Sender's new category to all of that sender's rows. Finally it accepts the
        /// table changes and may raise GridUpdated.
        /// </summary>
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string itemID = "";
            switch (_ruleApplyTo)
            {
                case RuleApplyTo.Sender:
                    itemID = (String)_data.Rows[e.RowIndex]["UserID"];
                    break;

                case RuleApplyTo.Subject:
                    itemID = (String)_data.Rows[e.RowIndex]["Subject"];
                    break;

                case RuleApplyTo.Domain:
                    itemID = (String)_data.Rows[e.RowIndex]["Name"];
                    break;

                default:
                    return;
            }

            _isUpdated = true;
            // The picker, added before the table is bound, is the grid's first column, not the
            // table's: its value is read from the column it is bound to.
            InternalCategory category = (InternalCategory)_data.Rows[e.RowIndex]["colCategory"];


            // Ignore choices are written to the cache before any rule is saved, each key type to
            // its own cache method.
            if (category == InternalCategory.IGNORE_CATEGORY)
            {
                CacheManager cacheManager = CacheManager.GetCacheManager();
                switch (_ruleApplyTo)
                {
                    case RuleApplyTo.Sender:
                        cacheManager.UpdateIgnoreRecipient(itemID, true);
                        break;

                    case RuleApplyTo.Subject:
                        cacheManager.UpdateAppointmentIgnoreState(itemID, true);
                        break;

                    case RuleApplyTo.Domain:
                        cacheManager.UpdateDomainIgnoreState(itemID, true);
                        break;

                    default:
                        return;
                }
            }

            if (_UpdateCategoriesAutomatically)
            {
                // One rule for this row only; Domain rules also carry the domain name as the last
                // argument.
                RuleDefinition[] rules = new RuleDefinition[1];
                switch (_ruleApplyTo)
                {
                    case RuleApplyTo.Sender:
                        InternalRecipient recipient = AddInManager.Instance.GetRecipientByEntryId(itemID);
                        rules[0] = new RuleDefinition(_analysisType, recipient, category, _ruleApplyTo, string.Empty);
                        string username = recipient.Name;
                        break;

                    case RuleApplyTo.Subject:
                        String subject = (String)_data.Rows[e.RowIndex]["Subject"];
                        rules[0] = new RuleDefinition(_analysisType, null, category, _ruleApplyTo, subject);
                        break;

                    case RuleApplyTo.Domain:
                        string domainName = (string)_data.Rows[e.RowIndex]["Name"];
                        rules[0] = new RuleDefinition(_analysisType, null, category, _ruleApplyTo, string.Empty, domainName);
                        break;

                    default:
                        return;
                }


                IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

                PleaseWaitForm pwf = new PleaseWaitForm();

                ruleManager.UpdateRules(rules, new CloseFormHandler(pwf.CloseFormDel), true);

                pwf.InternalShowMe(this.FindForm());
            }

            // One sender can fill several rows, and all of them get the category just chosen.
            // Example: two rows with the same UserID both show the new category after one change.
            if (_ruleApplyTo == RuleApplyTo.Sender)
            {
                DataRow[] drs = _data.Select("UserID = '" + itemID + "'");
                if (drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        drs[i]["colCategory"] = category;
                        
                    }
                }
            }

            _data.AcceptChanges();

            // With the default limit of 21, an ignore choice raises GridUpdated. The maximized
            // copy, at 500, does not; its changes reach the host through picMaximize_Click
            // instead.
            if(category == InternalCategory.IGNORE_CATEGORY && _iNumberOfResults < 25 && GridUpdated != null)
            {
                GridUpdated(this, new GridUpdatedArgs());
            }
        }

        /// <summary>
        /// Adjusts widths after they change. Any width change takes the picker column out of auto
        /// sizing. A column in AllCells mode that grows past 200 is switched to a fixed width of
        /// 200: a preferred width of 260, for example, ends as 200 and stays there.
        /// </summary>
        private void dataGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {

            if (e.Column.Name == "colCategoryPicker")
            {
                e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                return;
            }

            if (e.Column.Width > MAX_ALLOWED_COLUMN_WIDTH && e.Column.AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells)
            {
                e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                // Unhooked while setting the width so that this assignment does not re-enter the
                // handler.
                dataGrid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(dataGrid_ColumnWidthChanged);

                e.Column.Width = MAX_ALLOWED_COLUMN_WIDTH;

                dataGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGrid_ColumnWidthChanged);

            }

        }

        private void dataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {

            // The header row (index -1) gets no tooltip.
            if (e.RowIndex==-1)
            {
                return;
            }

            string tooltip = GetToolTip(e.ColumnIndex, e.RowIndex);
            e.ToolTipText = tooltip;
        }

        /// <summary>
        /// Opens a larger copy of this grid in a dialog. The copy is a new instance of the same
        /// concrete type, so that type needs a parameterless constructor. The copy fetches up to
        /// 500 rows before Init, because an override of Init calls SetupGrid on _data and would
        /// bind nothing if it were still empty.
        /// </summary>
        private void picMaximize_Click(object sender, EventArgs e)
        {
            BaseGrid bg = Activator.CreateInstance(GetType()) as BaseGrid;
            bg.NumberOfResults = 500;

            bg.GetData(_settings);  // no need for async thread call

            bg.Init(_settings, true);
            bg.ShowMaximizeBox = false;

            MaximizeWindow maxWin = new MaximizeWindow();
            maxWin.Init(_settings, bg);

            Control chartAreaControl = FindChartAreaControl();

            // The dialog is as wide as this grid plus a scrollbar, and 175 pixels taller than the
            // chart area.
            maxWin.Width = this.Width + SystemInformation.VerticalScrollBarWidth;
            maxWin.Height = chartAreaControl.Height + 175;
            maxWin.ShowDialog();

            // Changes made in the dialog reach the host only through this event, after the dialog
            // closes.
            if (maxWin.IsUpdated && this.GridUpdated != null)
            {
                this.GridUpdated(this, new GridUpdatedArgs());
            }
        }

        #region Virtual methods

        /// <summary>
        /// Precondition: _ruleApplyTo is already set. The method adds and fills colCategory, adds
        /// the picker bound to it, binds the table, then styles and sizes it. Only then does it
        /// hook CellValueChanged, so the binding itself triggers no saves. Null data leaves the
        /// grid untouched, and an unknown key returns before the picker is added or the table
        /// bound.
        /// </summary>
        protected virtual void SetupGrid(DataTable data)
        {
            if (data != null)
            {
                _data = data;
                IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();
                _installedCategories = ruleManager.InstalledCategories;

                switch (_ruleApplyTo)
                {
                    case RuleApplyTo.Sender:
                        AddCategoryColumnForUsers();
                        break;

                    case RuleApplyTo.Subject:
                        AddCategoryColumnForMeetingSubject();
                        break;

                    case RuleApplyTo.Domain:
                        AddCategoryColumnForDomain();
                        break;

                    default:
                        return;
                }
                AddColorPickerColumn();

                dataGrid.DataSource = _data;

                HandleGridUI();

                dataGrid.CellValueChanged += new DataGridViewCellEventHandler(dataGrid_CellValueChanged);
            }
        }
        
        /// <summary>
        /// Styles every column by value type and makes it read-only, unsortable and non-resizable;
        /// colCategory is hidden. The subclass then adjusts the columns, and the control's width is
        /// set from the visible ones.
        /// </summary>
        protected virtual void HandleGridUI()
        {

            DataGridViewCellStyle centerCellStyle = new DataGridViewCellStyle();
            centerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            centerCellStyle.Font = UIStyles.GridTextFont;

            DataGridViewCellStyle dateCellstyle = new DataGridViewCellStyle();
            dateCellstyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dateCellstyle.Font = UIStyles.GridTextFont;

            DataGridViewCellStyle rightCellStyle = new DataGridViewCellStyle();
            rightCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rightCellStyle.Font = UIStyles.GridTextFont;

            foreach (DataGridViewColumn dgc in dataGrid.Columns)
            {
                if (dgc.Name == "colCategory")
                {
                    dgc.Visible = false;
                }
                dgc.Resizable = DataGridViewTriState.False;
                dgc.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;

                // The header comes from the column name's alias; HandleSpecificGridUI runs
                // afterwards and can replace it.
                dgc.HeaderText = UIUtils.ConvertDBColumnToAlias(dgc.Name);

                dgc.SortMode = DataGridViewColumnSortMode.NotSortable;

                dgc.ReadOnly = true;
                if (dgc.Name != "colCategoryPicker")
                {
                    if (dgc.ValueType == typeof(DateTime))
                    {
                        dgc.DefaultCellStyle = dateCellstyle;
                    }
                    else if (dgc.ValueType == typeof(String))
                    {
                        dgc.DefaultCellStyle = rightCellStyle;
                    }
                    else if (dgc.ValueType == typeof(Decimal))
                    {
                        dgc.DefaultCellStyle = centerCellStyle;
                    }

                    else if (dgc.ValueType == typeof(Int32))
                    {
                        dgc.DefaultCellStyle = centerCellStyle;
                    }
                }
            }

            HandleSpecificGridUI();

            int iWidth = 0;
            int _columnWidth = 0;


            // Each visible non-picker column adds its preferred width, capped at 200; the picker
            // adds its set width. Example: preferred widths 150 and 260 with a 90-pixel picker
            // give 150 + 200 + 90 = 440, so the control becomes 443 wide.
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                dataGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                if (dataGrid.Columns[i].Visible)
                {
                    if (dataGrid.Columns[i].Name != "colCategoryPicker")
                    {
                        _columnWidth = dataGrid.Columns[i].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        if (_columnWidth > MAX_ALLOWED_COLUMN_WIDTH)
                        {
                            _columnWidth = MAX_ALLOWED_COLUMN_WIDTH;
                        }
                        iWidth += _columnWidth;
                    }
                    else
                    {
                        iWidth += dataGrid.Columns[i].Width;
                    }
                }
            }
            this.Width = iWidth + 3;
        }

        protected virtual void HandleSpecificGridUI()
        {
        }

        /// <summary>
        /// Only the column displayed first gets a tooltip, with its text read from _data at the
        /// same row and column index; every other cell gets an empty string.
        /// </summary>
        protected virtual string GetToolTip(int columnIndex, int rowIndex)
        {
            if (dataGrid.Columns[columnIndex].DisplayIndex == 0)
            {
                return _data.Rows[rowIndex][columnIndex].ToString();
            }
            return string.Empty;            

        }

        #endregion

        #region private methods

        /// <summary>
        /// Adds colCategory and fills it from domain rules, writing rule i into row i.
        /// GetRulesForDomains must therefore return one entry per row, in row order. Unsaved picks
        /// are not applied to domains.
        /// </summary>
        private void AddCategoryColumnForDomain()
        {
            DataColumn dc = new DataColumn("colCategory");
            dc.DataType = typeof(InternalCategory);
            _data.Columns.Add(dc);

            IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

            // If the table has no Name column, every entry stays null.
            string[] users = new string[_data.Rows.Count];

            for (int i = 0; i < _data.Rows.Count; i++)
            {
                if (_data.Rows[i].Table.Columns.Contains("Name"))
                {
                    users[i] = (string)_data.Rows[i]["Name"];

                }
            }

            _rules = ruleManager.GetRulesForDomains(users, _analysisType);

            if (_rules.Count > 0)
            {
                for (int i = 0; i < _data.Rows.Count; i++)
                {
                    _data.Rows[i]["colCategory"] = _rules[i].Category;
                }
                _data.AcceptChanges();
            }
        }
        
        /// <summary>
        /// Adds and fills colCategory from sender rules. A table that already has colCategory is
        /// returned unchanged: no rules are fetched and _UnsavedRules is kept. Otherwise, for each
        /// row i, a kept pick for that row's UserID wins; failing that, rule i's EntryId selects
        /// the rows that receive rule i's category.
        /// </summary>
        private void AddCategoryColumnForUsers()
        {
            DataColumn dc = new DataColumn("colCategory");
            dc.DataType = typeof(InternalCategory);

            if (_data.Columns.Contains(dc.ColumnName))
            {
                return;
            }
            _data.Columns.Add(dc);

            string[] users = new string[_data.Rows.Count];

            for (int i = 0; i < _data.Rows.Count; i++)
            {
                if (_data.Rows[i].Table.Columns.Contains("UserID"))
                {
                    users[i] = (string)_data.Rows[i]["UserID"];

                }
            }

            IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

            _rules = ruleManager.GetRulesForUsers(users, _analysisType);

            if (_rules.Count > 0)
            {
                DataRow[] drs;
                RuleDefinition rule;
                for (int i = 0; i < _data.Rows.Count; i++)
                {
                    // With unsaved picks, a stored rule sets only the first matching row; without
                    // them, it sets every row with that UserID.
                    if (_UnsavedRules != null)
                    {
                        if (_UnsavedRules.Contains(_data.Rows[i]["UserID"]))
                        {
                            rule = (RuleDefinition)_UnsavedRules[_data.Rows[i]["UserID"]];
                            _data.Rows[i]["colCategory"] = rule.Category;
                        }
                        else
                        {
                            drs = _data.Select("UserID = '" + _rules[i].User.EntryId + "'");
                            if (drs.Length > 0)
                            {
                                drs[0]["colCategory"] = _rules[i].Category;
                            }
                        }
                    }
                    else
                    {
                        drs = _data.Select("UserID = '" + _rules[i].User.EntryId + "'");
                        if (drs.Length > 0)
                        {
                            for (int j = 0; j < drs.Length; j++)
                            {
                                drs[j]["colCategory"] = _rules[i].Category;
                            }
                        }
                    }
                }
            }
            // Unsaved picks are used once; the next load reads stored rules only.
            _UnsavedRules = null;

            _data.AcceptChanges();
        }

        /// <summary>
        /// Same scheme as for senders, keyed by Subject; a stored rule sets only the first row with
        /// that subject.
        /// </summary>
        private void AddCategoryColumnForMeetingSubject()
        {
            DataColumn dc = new DataColumn("colCategory");
            dc.DataType = typeof(InternalCategory);
            _data.Columns.Add(dc);
            // Unlike the other key arrays, this list holds only the subjects actually read, so it
            // is empty when the table has no Subject column.
            List<string> subjects = new List<string>(_data.Rows.Count);



            for (int i = 0; i < _data.Rows.Count; i++)
            {
                if (_data.Rows[i].Table.Columns.Contains("Subject"))
                {
                    subjects.Add((string)_data.Rows[i]["Subject"]);
                }
            }

            IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

            _rules = ruleManager.GetRulesForSubjects(subjects, _analysisType);
            if (_rules.Count > 0)
            {
                DataRow[] drs;
                RuleDefinition rule;
                string subject;
                string strSelect;
                for (int i = 0; i < _data.Rows.Count; i++)
                {
                    if (_UnsavedRules != null)
                    {
                        if (_UnsavedRules.Contains(_data.Rows[i]["Subject"]))
                        {
                            rule = (RuleDefinition)_UnsavedRules[_data.Rows[i]["Subject"]];
                            _data.Rows[i]["colCategory"] = rule.Category;
                        }
                        else
                        {
                            subject = _rules[i].Subject;

                            // Single quotes are doubled for the DataTable.Select filter: a subject
                            // of Q1's plan becomes Subject = 'Q1''s plan'.
                            subject = subject.Replace("'", "''");
                            strSelect = "Subject = '" + subject + "'";
                            drs = _data.Select(strSelect);
                            if (drs.Length > 0)
                            {
                                drs[0]["colCategory"] = _rules[i].Category;
                            }
                        }
                    }
                    else
                    {
                        subject = _rules[i].Subject;

                        subject = subject.Replace("'", "''");
                        strSelect = "Subject = '" + subject + "'";
                        drs = _data.Select(strSelect);
                        if (drs.Length > 0)
                        {
                            drs[0]["colCategory"] = _rules[i].Category;
                        }
                    }
                }
            }

            _data.AcceptChanges();
            
        }

        /// <summary>
        /// Through DataPropertyName, the picker shows and edits colCategory. Its width is computed
        /// from _installedCategories, which SetupGrid reads first.
        /// </summary>
        private void AddColorPickerColumn()
        {
            DataGridViewCategoryPickerColumn cPicker = new DataGridViewCategoryPickerColumn();
            cPicker.Name = "colCategoryPicker";
            cPicker.HeaderText = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY_PICKER);
            cPicker.DataPropertyName = "colCategory";

            // calculate width according to longest 
            cPicker.Width = UIUtils.CalculateMaxCategoryWidth(_installedCategories);
            dataGrid.Columns.Add(cPicker);
        }

        /// <summary>
        /// Rows with the same UserID or Subject share one entry, which keeps the last row's
        /// category. For Domains the loop returns at once, leaving an empty table.
        /// </summary>
        private void KeepUnsavedRules()
        {
            InternalCategory category;

            // A snapshot of the picks now in the grid, rebuilt on each Reload and read by the
            // category-column methods during the following SetupGrid.
            _UnsavedRules = new Hashtable();
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                category =  (InternalCategory)_data.Rows[i]["colCategory"] ;
                

                switch (_ruleApplyTo)
                {
                    case RuleApplyTo.Sender:
                        string entryID = (String)_data.Rows[i]["UserID"];
                        InternalRecipient recipient = AddInManager.Instance.GetRecipientByEntryId(entryID);
                        _UnsavedRules[entryID] = new RuleDefinition(_analysisType, recipient, category, _ruleApplyTo, string.Empty);
                        break;

                    case RuleApplyTo.Subject:
                        String subject = (String)_data.Rows[i]["Subject"];
                        _UnsavedRules[subject] = new RuleDefinition(_analysisType, null, category, _ruleApplyTo, subject);
                        break;

                    default:
                        return;
                }
            }

        }
        #endregion

        /// <summary>
        /// Walks up the Parent chain until it reaches a control whose exact type is ChartArea; a
        /// subclass of ChartArea would not match.
        /// </summary>
        private Control FindChartAreaControl()
        {
            //The parent control of a user control should always be the ChartArea control
            Control item = this.Parent;

            while (item.GetType() != typeof(ChartArea))
            {
                item = item.Parent;
            }

            return item;

        }

    }
}
