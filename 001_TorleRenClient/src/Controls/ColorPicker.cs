/*
 * Two owner-drawn combo boxes for categories. ColorPicker lists OlCategoryColor values, which
 * FillColors rebuilds whenever SelectedCategory or AvailableCategories is set. When the user picks
 * a swatch, ColorPicker writes it straight into the Color of the SelectedCategory object and then
 * raises SelectedColorChanged. TextColorPicker lists InternalCategory objects taken from a
 * SortedList, selects by reference or CategoryId, and raises SelectedColorChanged only for choices
 * the user commits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Common;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A drop-down of colour swatches: the colour of SelectedCategory first, then the colours of
    /// AvailableCategories (placeholder categories that carry only a colour). Picking a swatch
    /// gives SelectedCategory that colour and raises SelectedColorChanged.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        private List<InternalCategory> _AvailableCategories;
        private InternalCategory _SelectedCategory;
        /// <summary>
        /// Set during FillColors so that selecting the first item while refilling is not taken as
        /// the user's pick.
        /// </summary>
        private bool _IsFilling;

        public event EventHandler SelectedColorChanged;

        public ColorPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Adding the control to the container lets the container dispose it along with itself.
        /// </summary>
        public ColorPicker(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public List<InternalCategory> AvailableCategories
        {
            get { return _AvailableCategories; }
            set
            {
                _AvailableCategories = value;
                FillColors();
            }
        }

        public InternalCategory SelectedCategory
        {
            get { return _SelectedCategory; }
            set
            {
                _SelectedCategory = value;
                FillColors();
            }
        }

        /// <summary>
        /// Items are distinct colours, with the selected category's colour first so index 0 shows
        /// its current colour. For a selected Red and available Red, Blue, Red, the list is Red,
        /// Blue. Contains compares the boxed enum values, so equal colours make one entry.
        /// </summary>
        private void FillColors()
        {
            _IsFilling = true;
            Items.Clear();
            if (_SelectedCategory != null)
            {
                Items.Add(_SelectedCategory.Color);
            }
            if (_AvailableCategories != null)
            {
                foreach (InternalCategory category in _AvailableCategories)
                {
                    if (!Items.Contains(category.Color))
                    {
                        Items.Add(category.Color);
                    }
                }
            }
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
            _IsFilling = false;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 5, e.Bounds.Height - 5);
                // Each item is cast to OlCategoryColor, so Items must hold only such values, as
                // FillColors ensures.
                using (Brush brush = new SolidBrush(UIUtils.ConvertOlCategoryColorToColor((OlCategoryColor)Items[e.Index])))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Gray, swatch);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Without a selected category, a pick changes nothing and raises no event.
            if (_IsFilling || SelectedIndex < 0 || _SelectedCategory == null)
            {
                return;
            }
            // The category object given to SelectedCategory is changed in place, so any holder of
            // the same reference sees the new colour.
            _SelectedCategory.Color = (OlCategoryColor)SelectedItem;
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A drop-down of categories, each shown by its icon and name, from the sorted list
    /// UIUtils.CreateInternalCategoryList gives. A choice of the user raises SelectedColorChanged.
    /// </summary>
    public class TextColorPicker : ComboBox
    {
        private SortedList _AvailableCategories;

        public event EventHandler SelectedColorChanged;

        public TextColorPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public TextColorPicker(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public SortedList AvailableCategories
        {
            get { return _AvailableCategories; }
            set
            {
                _AvailableCategories = value;
                // Rebuilding clears the current selection, and the values are added in the sorted
                // order of their keys.
                Items.Clear();
                if (value != null)
                {
                    foreach (DictionaryEntry entry in value)
                    {
                        Items.Add(entry.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A category is found in the list by its ID, so a copy of a listed category selects it.
        /// </summary>
        public InternalCategory SelectedCategory
        {
            // Returns null while nothing is selected.
            get { return SelectedItem as InternalCategory; }
            // A null value, or one with no matching reference or ID, leaves nothing selected.
            set
            {
                foreach (InternalCategory category in Items)
                {
                    if (value != null && (category == value || category.CategoryId == value.CategoryId))
                    {
                        SelectedItem = category;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                InternalCategory category = (InternalCategory)Items[e.Index];
                Image icon = UIUtils.CreateOutlookStyleColorIcon(category);
                // The icon is centred vertically in the item bounds.
                e.Graphics.DrawImage(icon, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - icon.Height) / 2);
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    // The name is drawn in the control's Font rather than e.Font, 5 pixels to the
                    // right of the icon.
                    e.Graphics.DrawString(category.Name, Font, brush, e.Bounds.X + icon.Width + 5, e.Bounds.Y + 1);
                }
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// SelectionChangeCommitted comes only from the user's choice, so setting SelectedCategory
        /// in code raises no SelectedColorChanged.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, EventArgs.Empty);
            }
        }
    }
}
