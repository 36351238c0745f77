/*
 * Runs the categories tab of the settings window. It shows the installed categories in priority
 * order and lets the user add, rename, recolor, delete, clear, import, reorder and restore them.
 * LoadSettings fills the list and a name-keyed Hashtable from the rule manager, and each list
 * item's Tag holds its category object. Add, rename, recolor, delete, clear and import send their
 * change to the rule manager at once, while Up and Down only reorder the list. SaveSettings later
 * turns list positions into priorities and reinstalls search folders. Several handlers first check
 * the Outlook connection and stop with a warning when it is down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;
using TorleRen.Common;
using System.Drawing;

using Microsoft.Office.Interop.Outlook;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Settings
{
    public class CategoriesSettings : BaseSettingTab 
    {
        /// <summary>
        /// Installed categories keyed by name, loaded in LoadSettings and kept in step with the
        /// list by each add, rename, delete, clear and import. The same table is handed to the
        /// NewPriority dialog.
        /// </summary>
        private Hashtable _installedCategories;
        /// <summary>
        /// Container that owns the image list and color picker; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lwCategories;
        private System.Windows.Forms.ImageList categoryImages;
        private System.Windows.Forms.TextBox txtCatName;
        private TorleRen.Client.Controls.ColorPicker colorPicker;
        private TorleRen.Client.Controls.InlookButton btnNew;
        private TorleRen.Client.Controls.InlookButton btnDelete;
        private TorleRen.Client.Controls.InlookButton btnRename;
        private TorleRen.Client.Controls.InlookButton btnUp;
        private TorleRen.Client.Controls.InlookButton btnDown;
        private TorleRen.Client.Controls.InlookButton btnDeleteRules;
        private System.Windows.Forms.Label lblSeparator;
        private TorleRen.Client.Controls.InlookButton btnClear;
        private TorleRen.Client.Controls.InlookButton btnImport;
        private TorleRen.Client.Controls.InlookButton btnRestoreDefaultCategories;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Builds the controls and tags this page as the categories tab for the base settings
        /// class.
        /// </summary>
        public CategoriesSettings()
        {
            InitializeComponent();
            _SettingTabType = SettingsWindowTabs.CATEGORIES_TAB;
        }

        /// <summary>
        /// Does nothing unless some change set _IsUpdated. If Outlook is unreachable it warns and
        /// returns without clearing the flag, so nothing is written.
        /// </summary>
        public override void SaveSettings()
        {
            if (!_IsUpdated)
            {
                return;
            }
            if (!AddInManager.CheckOutlookConnectiviy)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                return;
            }
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            InternalCategory cat;
            // Priorities follow list order starting at 1. With three items listed as A, B, C, they
            // get 1, 2 and 3, both on the object in the Tag and through the rule manager.
            int priority = 1;
            foreach (ListViewItem i in lwCategories.Items)
            {
                cat = (InternalCategory)i.Tag;
                cat.Importance = priority;
                rulesManager.UpdateCategoryPriority(cat, priority);
                priority++;
            }
            rulesManager.InstallSearchFolders();
        }

        /// <summary>
        /// Rebuilds the list from the rule manager, replacing whatever was shown. It also becomes
        /// the new source for _installedCategories.
        /// </summary>
        public override void LoadSettings()
        {
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            _installedCategories = rulesManager.InstalledCategories;
            // The SortedList is walked through its Values, so items are added in the order of its
            // sorted keys, which come from the categories' importance.
            SortedList priorities = UIUtils.GetPrioritiesByImportance(_installedCategories);
            ListViewItem item;
            lwCategories.Items.Clear();
            foreach (InternalCategory cat in priorities.Values)
            {
                // Icons are keyed by the color's enum text, so each color's icon is created once
                // and then shared by every category of that color.
                if(!categoryImages.Images.ContainsKey(cat.Color.ToString()))
                {
                    categoryImages.Images.Add(cat.Color.ToString(), UIUtils.CreateOutlookStyleColorIcon(cat.Color));
                }
                item = new ListViewItem();
                item.Tag = cat;
                item.Text = cat.Name;
                item.ImageKey = cat.Color.ToString();
                lwCategories.Items.Add(item);
            }
            // Selecting the first item fires SelectedIndexChanged, which fills the name box and
            // color picker; an empty list leaves them as they are.
            if (lwCategories.Items.Count > 0)
            {
                lwCategories.Items[0].Selected = true;
            }
            // The picker gets one entry per color the rule manager reports as available.
            colorPicker.AvailableCategories = CreateDummyInternalCategories(rulesManager.GetAvailableCategories());
            _IsLoading = false;
        }

        /// <summary>
        /// Fails on the first installed category whose name is the empty string and returns its
        /// message; an empty table passes.
        /// </summary>
        public override bool ValidateData(out ResourcesStrings errorMessage)
        {
            errorMessage = ResourcesStrings.NONE;
            foreach (InternalCategory i in _installedCategories.Values)
            {
                if (i.Name == "")
                {
                    errorMessage = ResourcesStrings.CATEGORY_NAME_IS_EMPTY;
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Copies the selected item's name and category into the editing controls. It returns early
        /// because deselection also raises this event with nothing selected.
        /// </summary>
        private void lwCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lwCategories.SelectedItems.Count == 0)
            {
                return;
            }
            // move selected category to the edit box.
            txtCatName.Text = lwCategories.SelectedItems[0].Text;
            // move selected category's icon to the color picker.
            colorPicker.SelectedCategory = (InternalCategory)lwCategories.SelectedItems[0].Tag;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!AddInManager.CheckOutlookConnectiviy)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                return;
            }
            if (lwCategories.SelectedItems.Count < 1)
            {
                return;
            }
            InternalCategory selectedCategory = (InternalCategory)lwCategories.SelectedItems[0].Tag;
            // Only the name matters for this check, so a throwaway category is built with the
            // typed text and zero for the numeric fields.
            if (!ValidateItem(new InternalCategory(selectedCategory.CategoryId, txtCatName.Text, 0, 0, 0)))
            {
                return;
            }
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            string oldCatName = selectedCategory.Name;
            int catIndex = -1;
            Category cat = null;
            // Any existing category with the typed name blocks the rename, including the selected
            // one itself, so renaming to the same name shows the warning.
            if (rulesManager.FindCategoryByName(txtCatName.Text, out cat, out catIndex))
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.PRIORTY_IN_USE, this.FindForm());
                return;
            }
            // The name is changed on the same object referenced by the list item's Tag, and
            // oldCatName is kept so the rule manager can find the category under its previous
            // name. The page's table keys the category by its new name.
            selectedCategory.Name = txtCatName.Text;
            _installedCategories.Remove(oldCatName);
            _installedCategories[selectedCategory.Name] = selectedCategory;
            lwCategories.SelectedItems[0].Text = selectedCategory.Name;
            lwCategories.SelectedItems[0].Tag = selectedCategory;
            // Called after the local updates, with the old name so the rule manager can find the
            // category it already holds.
            rulesManager.UpdateCategory(oldCatName, selectedCategory);
            _IsUpdated = true;
            OnSettingsChanged();
            
            
        }

        /// <summary>
        /// Asks for a new category in the NewPriority dialog, seeded with the first free color,
        /// then adds it to the rule manager, the list and the table. Any exception is logged and
        /// shown as a failure message.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            InternalCategory cat;
            OlCategoryColor color;
            Int32 intColor;
            try
            {
                if (!AddInManager.CheckOutlookConnectiviy)
                {
                    InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                    return;
                }
                // When every available color is already used, nothing can be added.
                color = FindUnusedCategoryColor();
                if (color == OlCategoryColor.olCategoryColorNone)
                {
                    InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.NO_AVAILABLE_CATEGORIES_TO_ADD, this.FindForm());
                    return;
                }
                NewPriority newPriorityForm = new NewPriority();
                newPriorityForm.DefaultColor = color;
                newPriorityForm.AvailableColors = colorPicker.AvailableCategories;
                newPriorityForm.InstalledCategories = _installedCategories;
                DialogResult result = newPriorityForm.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                cat = newPriorityForm.SelectedCategory;
                intColor = Convert.ToInt32(cat.Color);
                // The new category goes last. With four items listed it gets importance 5, and
                // inserting at Items.Count appends it.
                cat.Importance = lwCategories.Items.Count + 1;
                if (!categoryImages.Images.ContainsKey(cat.Color.ToString()))
                {
                    categoryImages.Images.Add(cat.Color.ToString(), UIUtils.CreateOutlookStyleColorIcon(cat.Color));
                }
                IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
                rulesManager.InsertNewCategory(cat);
                ListViewItem item = new ListViewItem();
                item.Tag = cat;
                item.Text = cat.Name;
                item.ImageKey = cat.Color.ToString();
                lwCategories.Items.Insert(lwCategories.Items.Count, item);
                item.Selected = true;
                // Hashtable.Add throws if the name is already a key, and that exception ends up in
                // the catch below.
                _installedCategories.Add(cat.Name, cat);
                _IsUpdated = true;
                OnSettingsChanged();
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("btnNew_Click - Failed to create category", ex);
                InlookMessageBox.ShowCriticalMessageBox(ResourceManager.GetString(ResourcesStrings.FAILED_TO_CREATE_CATEGORY), this);
            }
            
        }

        /// <summary>
        /// Deletes the selected category after the user confirms, and asks a second time when rules
        /// refer to it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if(!AddInManager.CheckOutlookConnectiviy)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                return;
            }
            if(lwCategories.SelectedItems.Count < 1)
            {
                return;
            }
            DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.DELETE_CATEGORY, this.FindForm());
            if (result != DialogResult.Yes)
            {
                return;
            }
            // The category is looked up by the selected item's text rather than its Tag, so this
            // relies on the hashtable key matching the visible name.
            InternalCategory category = (InternalCategory)_installedCategories[lwCategories.SelectedItems[0].Text];
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            // A category with rules is deleted, together with its rules, only when the user
            // agrees; otherwise it stays in Outlook and on this page.
            if (rulesManager.FindInternalRulesByCategory(category).Count > 0)
            {
                result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.CATEGORY_HAS_RULES, this.FindForm());
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }
            // The category is removed from the rule manager before the page's table and list.
            // Afterwards the first remaining item is selected, if there is one.
            rulesManager.DeleteCategory(category);
            _installedCategories.Remove(lwCategories.SelectedItems[0].Text);
            lwCategories.Items.Remove(lwCategories.SelectedItems[0]);
            if (lwCategories.Items.Count > 0)
            {
                lwCategories.Items[0].Selected = true;
            }
            _IsUpdated = true;
            OnSettingsChanged();
            
        }

        /// <summary>
        /// Applies the color chosen in the picker. The icon is made if missing, shown on the
        /// selected item unless the color is None, and the category is sent to the rule manager
        /// under its current name.
        /// </summary>
        private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!AddInManager.CheckOutlookConnectiviy)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                return;
            }
            InternalCategory category = colorPicker.SelectedCategory;
            if (!categoryImages.Images.ContainsKey(category.Color.ToString()))
            {
                categoryImages.Images.Add(category.Color.ToString(), UIUtils.CreateOutlookStyleColorIcon(category.Color));
            }
            if (category.Color != OlCategoryColor.olCategoryColorNone && lwCategories.SelectedItems.Count > 0)
            {
                lwCategories.SelectedItems[0].ImageKey = category.Color.ToString();
            }
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            rulesManager.UpdateCategory(category.Name, category);
        }

        /// <summary>
        /// Moves the selected item one place up; at the top it stays put. The change only reaches
        /// the rule manager through SaveSettings.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lwCategories.SelectedItems.Count > 0)
            {
                ListViewItem item = lwCategories.SelectedItems[0];
                int index = item.Index;
                int itemsCount = lwCategories.Items.Count;
                if (index != 0)
                {
                    lwCategories.Items.Remove(item);
                    lwCategories.Items.Insert(index - 1, item);
                }
                // The flag is set even when the item did not move.
                _IsUpdated = true;
            }
            
        }

        /// <summary>
        /// Mirrors btnUp_Click. The last item, at index Count - 1, cannot move down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lwCategories.SelectedItems.Count > 0)
            {
                ListViewItem item = lwCategories.SelectedItems[0];
                int index = item.Index;
                int itemsCount = lwCategories.Items.Count;
                if (index != (itemsCount-1))
                {
                    lwCategories.Items.Remove(item);
                    lwCategories.Items.Insert(index+1, item);
                }
                _IsUpdated = true;
            }
        }

        /// <summary>
        /// After a yes, asks the rules manager held by AddInManager.Instance to delete all rules,
        /// passing no close handler.
        /// </summary>
        private void btnDeleteRules_Click(object sender, EventArgs e)
        {
            DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.DO_YOU_WANT_TO_DELETE_RULES, this.FindForm());
            if (result != DialogResult.Yes)
            {
                return;
            }
            AddInManager.Instance.RulesManagerProp.DeleteAllRules((CloseFormHandler)null);
        }

        /// <summary>
        /// Returns the first color in the picker's list, skipping None, that no installed category
        /// uses. For example, with available None, Red, Blue and Red installed, it returns Blue. It
        /// returns None when every color is taken.
        /// </summary>
        private OlCategoryColor FindUnusedCategoryColor()
        {
            bool colorExists;
            foreach (InternalCategory colItem in colorPicker.AvailableCategories)
            {
                if (colItem.Color != OlCategoryColor.olCategoryColorNone)
                {
                    colorExists = false;
                    foreach (InternalCategory item in _installedCategories.Values)
                    {
                        if (colItem.Color == item.Color)
                        {
                            colorExists = true;
                        }
                    }
                    if (!colorExists)
                    {
                        return colItem.Color;
                    }
                }
            }
            return OlCategoryColor.olCategoryColorNone;

        }

        /// <summary>
        /// Wraps each color in a category so the picker can list it. The id and name are the same
        /// fixed strings for every entry, and importance is zero.
        /// </summary>
        private List<InternalCategory> CreateDummyInternalCategories(List<OlCategoryColor> colors)
        {
            List<InternalCategory> categories = new List<InternalCategory>();
            foreach (OlCategoryColor i in colors)
            {
                categories.Add(
                new InternalCategory("DummyCat", "DummyName", Convert.ToInt32(i), 0, 0)
                );
            }
            return categories;
        }

        /// <summary>
        /// Only rejects an exactly empty name and shows the warning itself. Whitespace-only names
        /// pass.
        /// </summary>
        private bool ValidateItem(InternalCategory cat)
        {
            if (cat.Name.Equals(String.Empty))
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.CATEGORY_NAME_IS_EMPTY, this.FindForm());
                return false;
            }
            return true;
        }

        /// <summary>
        /// After one confirmation, deletes every listed category from the rule manager, the table
        /// and the list, without the per-category rules prompt that Delete uses.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (!AddInManager.CheckOutlookConnectiviy)
            {
                InlookMessageBox.ShowWarningMessageBox(ResourcesStrings.OUTLOOK_NOT_CONNECTED, this.FindForm());
                return;
            }
            DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.CLEAR_CATEGORIES, this.FindForm());
            if (result == DialogResult.Yes)
            {
                IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
                InternalCategory cat;
                // Items are removed from lwCategories in the loop, so it runs over a copy.
                foreach (ListViewItem i in new ArrayList(lwCategories.Items))
                {
                    // Each category is found by the item's text, which relies on the table key
                    // matching the shown name.
                    cat = (InternalCategory)_installedCategories[i.Text];
                    _installedCategories.Remove(i.Text);
                    lwCategories.Items.Remove(i);
                    rulesManager.DeleteCategory(cat);
                }
                _IsUpdated = true;
                OnSettingsChanged();
            }
        }

        /// <summary>
        /// Adds the categories picked in OutlookCategoryPicker. Names already in the table are
        /// skipped, and the last one added ends up selected.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {


            OutlookCategoryPicker catPicker = new OutlookCategoryPicker();
            DialogResult result = catPicker.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return;
            }
            List<InternalCategory> selectedItems = catPicker.SelectedItems;
            if (selectedItems.Count > 0)
            {
                IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
                foreach(InternalCategory newCat in selectedItems)
                {
                    if (!_installedCategories.Contains(newCat.Name))
                    {
                        // Importance is worked out per category from the growing list. With three
                        // items, two imports get 4 and 5.
                        newCat.Importance = lwCategories.Items.Count + 1;
                        rulesManager.InsertNewCategory(newCat);
                        if (!categoryImages.Images.ContainsKey(newCat.Color.ToString()))
                        {
                            categoryImages.Images.Add(newCat.Color.ToString(), UIUtils.CreateOutlookStyleColorIcon(newCat.Color));
                        }
                        ListViewItem item = new ListViewItem();
                        item.Tag = newCat;
                        item.Text = newCat.Name;
                        item.ImageKey = newCat.Color.ToString();
                        lwCategories.Items.Insert(lwCategories.Items.Count, item);
                        item.Selected = true;
                        _installedCategories.Add(newCat.Name, newCat);
                    }
                }
                _IsUpdated = true;
                OnSettingsChanged();
            }
        }

        /// <summary>
        /// Handler of the Restore Defaults button. It asks the rule manager to create default
        /// categories and then reloads the page.
        /// </summary>
        private void inlookButton1_Click(object sender, EventArgs e)
        {
            IRuleManager rulesManager = RuleManagerFactory.GetRuleManager();
            Hashtable installedCategories = rulesManager.InstalledCategories;
            // It goes on only while two or fewer categories are installed; otherwise it returns
            // without any message.
            if (installedCategories.Count > 2)
                return;
            List<OlCategoryColor> colors = rulesManager.GetAvailableCategories();
            // With fewer than five available colors, it logs and shows a message instead of
            // creating anything.
            if (colors.Count < 5)
            {
                LogWriter.GetLogger().WriteTrace("Not Enough Categories available");
                InlookMessageBox.ShowContinueCancelMessageBox(ResourcesStrings.NOT_ENOUGH_CATEGORIES_AVAILABLE, this);
            }
            else
            {
                rulesManager.CreateDefaultCategories();
                this.LoadSettings();
            }
        }

        /// <summary>
        /// Opens the help topic on managing priorities.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            HelperUtils.OpenHelpContent(HelpTopicIds.IDH_TOPIC_MANAGING_INLOOK_PRIORITIES);
        }

        /// <summary>
        /// Releases the owned components when disposing, then lets the base class clean up.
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
        /// Creates and lays out the controls and wires their events. The Rename button runs
        /// btnUpdate_Click and Restore Defaults runs inlookButton1_Click. The color picker starts
        /// with a category whose color is None.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TorleRen.Common.InternalCategory internalCategory1 = new TorleRen.Common.InternalCategory();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesSettings));
            this.lwCategories = new System.Windows.Forms.ListView();
            this.categoryImages = new System.Windows.Forms.ImageList(this.components);
            this.txtCatName = new System.Windows.Forms.TextBox();
            this.colorPicker = new TorleRen.Client.Controls.ColorPicker(this.components);
            this.btnNew = new TorleRen.Client.Controls.InlookButton();
            this.btnDelete = new TorleRen.Client.Controls.InlookButton();
            this.btnRename = new TorleRen.Client.Controls.InlookButton();
            this.btnUp = new TorleRen.Client.Controls.InlookButton();
            this.btnDown = new TorleRen.Client.Controls.InlookButton();
            this.btnDeleteRules = new TorleRen.Client.Controls.InlookButton();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.btnClear = new TorleRen.Client.Controls.InlookButton();
            this.btnImport = new TorleRen.Client.Controls.InlookButton();
            this.btnRestoreDefaultCategories = new TorleRen.Client.Controls.InlookButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lwCategories
            // 
            this.lwCategories.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lwCategories.FullRowSelect = true;
            this.lwCategories.HideSelection = false;
            this.lwCategories.LargeImageList = this.categoryImages;
            this.lwCategories.Location = new System.Drawing.Point(54, 22);
            this.lwCategories.MultiSelect = false;
            this.lwCategories.Name = "lwCategories";
            this.lwCategories.Size = new System.Drawing.Size(211, 175);
            this.lwCategories.SmallImageList = this.categoryImages;
            this.lwCategories.TabIndex = 0;
            this.lwCategories.UseCompatibleStateImageBehavior = false;
            this.lwCategories.View = System.Windows.Forms.View.List;
            this.lwCategories.SelectedIndexChanged += new System.EventHandler(this.lwCategories_SelectedIndexChanged);
            // 
            // categoryImages
            // 
            this.categoryImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.categoryImages.ImageSize = new System.Drawing.Size(14, 14);
            this.categoryImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtCatName
            // 
            this.txtCatName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCatName.Location = new System.Drawing.Point(54, 217);
            this.txtCatName.Name = "txtCatName";
            this.txtCatName.Size = new System.Drawing.Size(211, 21);
            this.txtCatName.TabIndex = 4;
            // 
            // colorPicker
            // 
            this.colorPicker.AvailableCategories = null;
            this.colorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPicker.FormattingEnabled = true;
            this.colorPicker.Items.AddRange(new object[] {
            "Color"});
            this.colorPicker.Location = new System.Drawing.Point(271, 81);
            this.colorPicker.Name = "colorPicker";
            internalCategory1.CategoryId = "DUMMY";
            internalCategory1.Color = Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorNone;
            internalCategory1.HasUpdated = false;
            internalCategory1.Importance = 0;
            internalCategory1.Name = "DUMMY";
            internalCategory1.ShortcutKey = Microsoft.Office.Interop.Outlook.OlCategoryShortcutKey.olCategoryShortcutKeyNone;
            this.colorPicker.SelectedCategory = internalCategory1;
            this.colorPicker.Size = new System.Drawing.Size(75, 21);
            this.colorPicker.TabIndex = 5;
            this.colorPicker.SelectedColorChanged += new System.EventHandler(this.colorPicker_SelectedColorChanged);
            // 
            // btnNew
            // 
            this.btnNew.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnNew.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnNew.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNew.Location = new System.Drawing.Point(271, 23);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 24;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDelete.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnDelete.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDelete.Location = new System.Drawing.Point(271, 52);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 25;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRename
            // 
            this.btnRename.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRename.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnRename.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnRename.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRename.Location = new System.Drawing.Point(271, 214);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 26;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnUp.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnUp.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUp.Location = new System.Drawing.Point(12, 26);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(39, 23);
            this.btnUp.TabIndex = 27;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDown.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnDown.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDown.Location = new System.Drawing.Point(12, 55);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(39, 23);
            this.btnDown.TabIndex = 28;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnDeleteRules
            // 
            this.btnDeleteRules.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDeleteRules.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnDeleteRules.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnDeleteRules.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteRules.Location = new System.Drawing.Point(452, 22);
            this.btnDeleteRules.Name = "btnDeleteRules";
            this.btnDeleteRules.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteRules.TabIndex = 29;
            this.btnDeleteRules.Text = "Clear Rules";
            this.btnDeleteRules.UseVisualStyleBackColor = true;
            this.btnDeleteRules.Click += new System.EventHandler(this.btnDeleteRules_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.BackColor = System.Drawing.Color.Black;
            this.lblSeparator.Location = new System.Drawing.Point(409, 0);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(1, 350);
            this.lblSeparator.TabIndex = 30;
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClear.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnClear.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(3, 324);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 31;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnImport
            // 
            this.btnImport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnImport.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnImport.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnImport.Location = new System.Drawing.Point(194, 324);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(130, 23);
            this.btnImport.TabIndex = 32;
            this.btnImport.Text = "Import from Outlook";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnRestoreDefaultCategories
            // 
            this.btnRestoreDefaultCategories.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRestoreDefaultCategories.BtnShape = TorleRen.Client.Controls.InlookButtonEnums.BtnShape.Rectangle;
            this.btnRestoreDefaultCategories.BtnStyle = TorleRen.Client.Controls.InlookButtonEnums.Style.NotSelected;
            this.btnRestoreDefaultCategories.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRestoreDefaultCategories.Location = new System.Drawing.Point(84, 324);
            this.btnRestoreDefaultCategories.Name = "btnRestoreDefaultCategories";
            this.btnRestoreDefaultCategories.Size = new System.Drawing.Size(104, 23);
            this.btnRestoreDefaultCategories.TabIndex = 33;
            this.btnRestoreDefaultCategories.Text = "Restore Defaults";
            this.btnRestoreDefaultCategories.UseVisualStyleBackColor = true;
            this.btnRestoreDefaultCategories.Click += new System.EventHandler(this.inlookButton1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(387, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // CategoriesSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnRestoreDefaultCategories);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.btnDeleteRules);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.txtCatName);
            this.Controls.Add(this.lwCategories);
            this.Name = "CategoriesSettings";
            this.Size = new System.Drawing.Size(570, 425);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
