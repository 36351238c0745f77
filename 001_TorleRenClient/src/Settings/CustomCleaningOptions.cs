/*
 * Edits a working copy of one archive level's custom rules, each pairing a subject expression with
 * a folder name. Init copies the caller's list and fills the view. Add checks a new rule and
 * appends it, and Remove drops the selected one; both keep the list and the view in the same
 * order. After the dialog closes, the caller reads CustomRegex and can call ValidateConfiguration
 * to refuse an empty set.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// The custom archive rules of one level: each is a regular expression matched against the
    /// subject and the name of the folder a match goes to, where %MATCHname% stands for a group
    /// of the match. The first rule that matches decides the folder.
    /// </summary>
    public class CustomCleaningOptions : BaseForm
    {
        private ListView lwRegex;
        private ColumnHeader colExpression;
        private ColumnHeader colFolder;
        private Label lblExpression;
        private TextBox txtExpression;
        private Label lblFolder;
        private TextBox txtFolder;
        private InlookButton btnAdd;
        private InlookButton btnRemove;
        private InlookButton btnOk;
        private InlookButton btnCancel;

        /// <summary>
        /// The level stamped on every rule that Add creates; only Init sets it.
        /// </summary>
        private ArchiveLevel _Level;
        private List<RegexWrapper> _CustomRegex = new List<RegexWrapper>();

        public CustomCleaningOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a copy of the given rules; new rules get the given level.
        /// </summary>
        public void Init(ArchiveLevel level, List<RegexWrapper> customRegex)
        {
            _Level = level;
            // A new list is built, so adds and removes change only this form's list and not the
            // list the caller passed in. A null list starts an empty set.
            _CustomRegex = customRegex == null ? new List<RegexWrapper>() : new List<RegexWrapper>(customRegex);
            lwRegex.Items.Clear();
            foreach (RegexWrapper regex in _CustomRegex)
            {
                AddItem(regex);
            }
        }

        /// <summary>
        /// Returns the working list itself, so it holds the edits whether the dialog ended with OK
        /// or Cancel; the caller must check DialogResult before using it.
        /// </summary>
        public List<RegexWrapper> CustomRegex
        {
            get { return _CustomRegex; }
        }

        /// <summary>
        /// Custom archiving needs at least one rule.
        /// </summary>
        public bool ValidateConfiguration()
        {
            return _CustomRegex.Count > 0;
        }

        private void AddItem(RegexWrapper regex)
        {
            ListViewItem item = new ListViewItem(regex.Expression);
            item.SubItems.Add(regex.MatchingResult);
            // The Tag keeps the wrapper, so Remove can take it out of _CustomRegex starting from
            // the row alone.
            item.Tag = regex;
            lwRegex.Items.Add(item);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A field that holds only spaces counts as empty.
            if (txtExpression.Text.Trim() == String.Empty || txtFolder.Text.Trim() == String.Empty)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.MANDATORY_FIELD, this);
                return;
            }
            try
            {
                // A malformed pattern such as "(abc" makes the Regex constructor throw
                // ArgumentException; the exception's message is shown and nothing is added.
                new Regex(txtExpression.Text);
            }
            catch (ArgumentException ex)
            {
                InlookMessageBox.ShowWarningMessageBox(ex.Message, this);
                return;
            }
            // The expression is stored as typed, so spaces at its ends stay part of the pattern,
            // while the folder name is trimmed; each rule gets a fresh Guid.
            RegexWrapper regex = new RegexWrapper(Guid.NewGuid(), _Level, txtExpression.Text, txtFolder.Text.Trim());
            _CustomRegex.Add(regex);
            AddItem(regex);
            txtExpression.Text = String.Empty;
            txtFolder.Text = String.Empty;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lwRegex.SelectedItems.Count == 0)
            {
                return;
            }
            // MultiSelect is off, so SelectedItems holds at most one row.
            _CustomRegex.Remove((RegexWrapper)lwRegex.SelectedItems[0].Tag);
            lwRegex.Items.Remove(lwRegex.SelectedItems[0]);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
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
            this.lwRegex = new System.Windows.Forms.ListView();
            this.colExpression = new System.Windows.Forms.ColumnHeader();
            this.colFolder = new System.Windows.Forms.ColumnHeader();
            this.lblExpression = new System.Windows.Forms.Label();
            this.txtExpression = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnAdd = new TorleRen.Client.Controls.InlookButton();
            this.btnRemove = new TorleRen.Client.Controls.InlookButton();
            this.btnOk = new TorleRen.Client.Controls.InlookButton();
            this.btnCancel = new TorleRen.Client.Controls.InlookButton();
            this.SuspendLayout();
            // 
            // lwRegex
            // 
            this.lwRegex.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colExpression, this.colFolder });
            this.lwRegex.FullRowSelect = true;
            this.lwRegex.HideSelection = false;
            this.lwRegex.Location = new System.Drawing.Point(12, 12);
            this.lwRegex.MultiSelect = false;
            this.lwRegex.Name = "lwRegex";
            this.lwRegex.Size = new System.Drawing.Size(420, 150);
            this.lwRegex.TabIndex = 0;
            this.lwRegex.UseCompatibleStateImageBehavior = false;
            this.lwRegex.View = System.Windows.Forms.View.Details;
            // 
            // colExpression
            // 
            this.colExpression.Text = "Subject expression";
            this.colExpression.Width = 220;
            // 
            // colFolder
            // 
            this.colFolder.Text = "Folder";
            this.colFolder.Width = 180;
            // 
            // lblExpression
            // 
            this.lblExpression.AutoSize = true;
            this.lblExpression.Location = new System.Drawing.Point(12, 175);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.Text = "Subject expression:";
            // 
            // txtExpression
            // 
            this.txtExpression.Location = new System.Drawing.Point(130, 172);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(302, 20);
            this.txtExpression.TabIndex = 1;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(12, 203);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "Folder (%MATCHname%):";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(130, 200);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(302, 20);
            this.txtFolder.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(276, 228);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(357, 228);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(276, 270);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(357, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CustomCleaningOptions
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 305);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtExpression);
            this.Controls.Add(this.lblExpression);
            this.Controls.Add(this.lwRegex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomCleaningOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Archiving Rules";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
