/*
 * Owner-drawn list of categories that a host fills through AvailableColors and reads through
 * SelectedCategory. Setting AvailableColors rebuilds the rows, resizes the control to fit them and
 * reapplies the remembered selection. The SelectedCategory setter highlights the matching row
 * without raising an event. A click or Enter copies the highlighted row into SelectedCategory and
 * raises SelectedColorChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Common;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A list of categories, each drawn by its icon and name. A click, or Enter on the focused
    /// entry, picks it as SelectedCategory and raises SelectedColorChanged. The plate sizes itself
    /// to its entries.
    /// </summary>
    public class CategoryAndTextPlate : UserControl
    {
        /// <summary>
        /// Fixed row height: the AvailableColors setter sizes the plate to the entry count times
        /// this plus 2, so 5 categories make it 102 pixels high.
        /// </summary>
        private const int ITEM_HEIGHT = 20;
        private const int MIN_WIDTH = 175;

        private ListBox lstCategories;
        private InternalCategory _SelectedCategory;

        public event EventHandler SelectedColorChanged;

        public CategoryAndTextPlate()
        {
            lstCategories = new ListBox();
            SuspendLayout();
            lstCategories.BorderStyle = BorderStyle.FixedSingle;
            lstCategories.Dock = DockStyle.Fill;
            lstCategories.DrawMode = DrawMode.OwnerDrawFixed;
            lstCategories.Font = UIStyles.GridTextFont;
            // Without integral height the list keeps the exact height the plate is given instead
            // of snapping to whole rows.
            lstCategories.IntegralHeight = false;
            lstCategories.ItemHeight = ITEM_HEIGHT;
            lstCategories.Name = "lstCategories";
            lstCategories.DrawItem += new DrawItemEventHandler(lstCategories_DrawItem);
            lstCategories.MouseClick += new MouseEventHandler(lstCategories_MouseClick);
            lstCategories.KeyDown += new KeyEventHandler(lstCategories_KeyDown);
            Controls.Add(lstCategories);
            Size = new Size(MIN_WIDTH, 200);
            ResumeLayout(false);
        }

        /// <summary>
        /// The entries are the InternalCategory values of the list, in its order.
        /// </summary>
        public SortedList AvailableColors
        {
            set
            {
                lstCategories.Items.Clear();
                int width = MIN_WIDTH;
                using (Graphics graphics = CreateGraphics())
                {
                    foreach (DictionaryEntry entry in value)
                    {
                        InternalCategory category = (InternalCategory)entry.Value;
                        lstCategories.Items.Add(category);
                        // The width grows to the widest name plus 30 for the icon and margins,
                        // never below MIN_WIDTH. A name measuring 160 gives 190, while one of 100
                        // keeps 175.
                        width = Math.Max(width, (int)graphics.MeasureString(category.Name, lstCategories.Font).Width + 30);
                    }
                }
                Size = new Size(width, lstCategories.Items.Count * ITEM_HEIGHT + 2);
                // Items.Clear dropped the highlight, so the stored category is applied again to
                // mark its row among the new entries.
                SelectedCategory = _SelectedCategory;
            }
        }

        /// <summary>
        /// A category is found in the list by its ID, so a copy of a listed category marks it.
        /// </summary>
        public InternalCategory SelectedCategory
        {
            get { return _SelectedCategory; }
            // The value is stored even when no row matches, in which case nothing is highlighted;
            // null clears the highlight.
            set
            {
                _SelectedCategory = value;
                lstCategories.ClearSelected();
                if (value == null)
                {
                    return;
                }
                foreach (InternalCategory category in lstCategories.Items)
                {
                    if (category == value || category.CategoryId == value.CategoryId)
                    {
                        lstCategories.SelectedItem = category;
                        return;
                    }
                }
            }
        }

        public void FocusColorPlate()
        {
            lstCategories.Focus();
        }

        private void PickSelected()
        {
            if (lstCategories.SelectedItem == null)
            {
                return;
            }
            // The selected row is assigned to the field, not through the setter, so the
            // highlighted row stays as it is. The event fires even if the same category is picked
            // again.
            _SelectedCategory = (InternalCategory)lstCategories.SelectedItem;
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, EventArgs.Empty);
            }
        }

        private void lstCategories_MouseClick(object sender, MouseEventArgs e)
        {
            PickSelected();
        }

        private void lstCategories_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PickSelected();
            }
        }

        private void lstCategories_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the list is empty, so only the background and focus are drawn.
            if (e.Index >= 0)
            {
                InternalCategory category = (InternalCategory)lstCategories.Items[e.Index];
                Image icon = UIUtils.CreateOutlookStyleColorIcon(category);
                // The icon is centred vertically in the row, and the name starts 8 pixels to its
                // right.
                e.Graphics.DrawImage(icon, e.Bounds.X + 3, e.Bounds.Y + (e.Bounds.Height - icon.Height) / 2);
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(category.Name, e.Font, brush, e.Bounds.X + icon.Width + 8, e.Bounds.Y + 3);
                }
            }
            e.DrawFocusRectangle();
        }
    }
}
