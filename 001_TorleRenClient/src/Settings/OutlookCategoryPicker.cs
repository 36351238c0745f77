/*
 * Lists the categories the rule manager reports from Outlook, each with a colour icon and a
 * checkbox, and hands back the ticked ones as InternalCategory objects. All loading happens in the
 * constructor, so the list shows the categories as they were when the form was created. The caller
 * reads SelectedItems once the dialog returns OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Common;
using TorleRen.Outlook.Logic;

namespace TorleRen.Client.Settings
{
    /// <summary>
    /// Lists Outlook's own categories, to import the ticked ones as categories (priorities) of the
    /// add-in.
    /// </summary>
    public class OutlookCategoryPicker : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private ListView lwCategories;
        private ImageList categoryImages;
        private InlookButton btnOk;
        private InlookButton btnCancel;

        public OutlookCategoryPicker()
        {
            InitializeComponent();
            // SortedList orders the entries by the keys of the returned dictionary, and that order
            // becomes the display order.
            SortedList outlookCategories = new SortedList(RuleManagerFactory.GetRuleManager().GetOutlookCategories());
            foreach (InternalCategory category in outlookCategories.Values)
            {
                // Icons are keyed by the colour's name, so one icon is made for each distinct
                // colour and shared by every category of that colour.
                if (!categoryImages.Images.ContainsKey(category.Color.ToString()))
                {
                    categoryImages.Images.Add(category.Color.ToString(), UIUtils.CreateOutlookStyleColorIcon(category.Color));
                }
                ListViewItem item = new ListViewItem(category.Name);
                item.Tag = category;
                item.ImageKey = category.Color.ToString();
                lwCategories.Items.Add(item);
            }
        }

        /// <summary>
        /// The ticked categories.
        /// </summary>
        public List<InternalCategory> SelectedItems
        {
            get
            {
                List<InternalCategory> selected = new List<InternalCategory>();
                // CheckedItems follows the checkboxes, not the highlighted selection, so a row
                // that is only clicked is not returned.
                foreach (ListViewItem item in lwCategories.CheckedItems)
                {
                    selected.Add((InternalCategory)item.Tag);
                }
                return selected;
            }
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

        /// <summary>
        /// The container owns the image list, so disposing the container also frees the colour
        /// icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lwCategories = new System.Windows.Forms.ListView();
            this.categoryImages = new System.Windows.Forms.ImageList(this.components);
            this.btnOk = new TorleRen.Client.Controls.InlookButton();
            this.btnCancel = new TorleRen.Client.Controls.InlookButton();
            this.SuspendLayout();
            // 
            // lwCategories
            // 
            this.lwCategories.CheckBoxes = true;
            this.lwCategories.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lwCategories.Location = new System.Drawing.Point(12, 12);
            this.lwCategories.Name = "lwCategories";
            this.lwCategories.Size = new System.Drawing.Size(250, 200);
            this.lwCategories.SmallImageList = this.categoryImages;
            this.lwCategories.TabIndex = 0;
            this.lwCategories.UseCompatibleStateImageBehavior = false;
            this.lwCategories.View = System.Windows.Forms.View.List;
            // 
            // categoryImages
            // 
            this.categoryImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.categoryImages.ImageSize = new System.Drawing.Size(14, 14);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(106, 222);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Import";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(187, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // OutlookCategoryPicker
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(275, 257);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lwCategories);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutlookCategoryPicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Outlook Categories";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
