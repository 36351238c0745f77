/*
 * Builds a new category from a typed name and the colour kept in _Category. Before showing the
 * dialog, the caller sets AvailableColors and DefaultColor, which feed the colour picker, and
 * InstalledCategories, which the duplicate check reads. SelectedCategory stays null unless OK
 * passes both checks, so after Cancel it is still null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Client.Controls;
using TorleRen.Common;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// Asks the name and colour of a new category (priority). On OK, SelectedCategory is the new
    /// category; a name that is empty or already installed is refused.
    /// </summary>
    public class NewPriority : BaseForm
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblColor;
        private ColorPicker colorPicker;
        private InlookButton btnOk;
        private InlookButton btnCancel;

        /// <summary>
        /// Holds the colour chosen so far; DefaultColor hands this same object to the picker, and
        /// OK reads its Color when it builds the category.
        /// </summary>
        private InternalCategory _Category = new InternalCategory();
        private InternalCategory _SelectedCategory;
        /// <summary>
        /// Starts empty, so if InstalledCategories is never set no name counts as a duplicate.
        /// Contains looks up keys, so the table must be keyed by category name.
        /// </summary>
        private Hashtable _InstalledCategories = new Hashtable();

        public NewPriority()
        {
            InitializeComponent();
        }

        public OlCategoryColor DefaultColor
        {
            set
            {
                _Category.Color = value;
                colorPicker.SelectedCategory = _Category;
            }
        }

        public List<InternalCategory> AvailableColors
        {
            set { colorPicker.AvailableCategories = value; }
        }

        public Hashtable InstalledCategories
        {
            set { _InstalledCategories = value; }
        }

        public InternalCategory SelectedCategory
        {
            get { return _SelectedCategory; }
        }

        /// <summary>
        /// Because this button is the AcceptButton, pressing Enter also runs this handler, with the
        /// same checks.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Spaces around the name are dropped before both checks, so " Home " is tested and
            // saved as "Home".
            string name = txtName.Text.Trim();
            if (name == String.Empty)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.CATEGORY_NAME_IS_EMPTY, this);
                return;
            }
            if (_InstalledCategories.Contains(name))
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.PRIORTY_IN_USE, this);
                return;
            }
            // Until Outlook gives the category its ID, the ID is its name.
            _SelectedCategory = new InternalCategory(name, name, (int)_Category.Color, (int)OlCategoryShortcutKey.olCategoryShortcutKeyNone, 0);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorPicker = new TorleRen.Client.Controls.ColorPicker();
            this.btnOk = new TorleRen.Client.Controls.InlookButton();
            this.btnCancel = new TorleRen.Client.Controls.InlookButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(60, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 45);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Color:";
            // 
            // colorPicker
            // 
            this.colorPicker.Location = new System.Drawing.Point(60, 42);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.Size = new System.Drawing.Size(75, 21);
            this.colorPicker.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(104, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(185, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewPriority
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(275, 115);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPriority";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Category";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
