/*
 * A DataGridView column whose cells show an Outlook-style category. Each cell paints a dropdown
 * arrow, a color icon and the category name, taken from the "colCategory" field of the grid's
 * DataTable, in place of normal text. Clicking a cell fills its own popup menu with the installed
 * categories from the rule manager, preselects the cell's value, and shows the popup below the
 * cell, or above it when the screen lacks room. Picking a color writes the category into the cell,
 * accepts changes on the table and raises the cell's SelectedColorChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Client.Properties;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Data;
using System.ComponentModel;

namespace TorleRen.Client.Controls
{
    class CategoryPickerDataGridViewCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Created once per cell instance and reused on every click. Its color plate's selection is
        /// what SelectedCategory reads and writes.
        /// </summary>
        private CategoryAndTextMenuHelper _colorPlateMenu;

        public CategoryPickerDataGridViewCell()
            : base()
        {
            _colorPlateMenu = new CategoryAndTextMenuHelper();
            _colorPlateMenu.ColorPlate.SelectedColorChanged += new EventHandler(colorPlate_SelectedColorChanged);
        }

        public InternalCategory SelectedCategory
        {
            get
            {
                if (_colorPlateMenu != null)
                {
                    return _colorPlateMenu.ColorPlate.SelectedCategory;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _colorPlateMenu.ColorPlate.SelectedCategory = value;
            }
        }

        protected override void Paint(
        Graphics graphics,
        Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
        DataGridViewElementStates elementState, object value,
        object formattedValue, string errorText,
        DataGridViewCellStyle cellStyle,
        DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
        {
            // Paint the base content
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                  elementState, value, formattedValue, errorText,
                  cellStyle, advancedBorderStyle, paintParts);
            // Cells styled with a WhiteSmoke background get the second arrow image and all others
            // the first. The arrow sits 19 pixels left of the right edge, so a 100-wide cell at
            // X=0 draws it at X=81.
            if (cellStyle.BackColor == Color.WhiteSmoke)
            {
                graphics.DrawImage(Resources.GridComboDropDownArrowColor2, cellBounds.X + cellBounds.Width - 19, cellBounds.Y + 2);
            }
            else
            {
                graphics.DrawImage(Resources.GridComboDropDownArrowColor1, cellBounds.X + cellBounds.Width - 19, cellBounds.Y + 2);
            }

            // The grid must be bound to a DataTable holding a "colCategory" column of
            // InternalCategory values or DBNull, or this cast throws.
            DataTable dt = (DataTable)this.DataGridView.DataSource;
            // The row index check skips rows the table does not hold, such as the new row or any
            // row of an empty table.
            if (rowIndex < dt.Rows.Count && !Convert.IsDBNull(dt.Rows[rowIndex]["colCategory"]))
            {
                InternalCategory category = (InternalCategory)dt.Rows[rowIndex]["colCategory"];

                Image image = UIUtils.CreateOutlookStyleColorIcon(category);

                graphics.DrawImage(image, new Point(cellBounds.X + 5, cellBounds.Y + 4));
                string text = category.Name;
                // The name starts just after the icon, at the cell's left plus 5 plus the icon
                // width.
                graphics.DrawString(text, UIStyles.GridTextFont, Brushes.Black, new Point(cellBounds.X + 5 + image.Width, cellBounds.Y + 4));
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);

            IRuleManager ruleManager = RuleManagerFactory.GetRuleManager();

            //initialize the combobox with the categories
            _colorPlateMenu.ColorPlate.AvailableColors = UIUtils.CreateInternalCategoryList(ruleManager.InstalledCategories);
            // DBNull means the row has no category, so the plate opens with nothing selected.
            _colorPlateMenu.ColorPlate.SelectedCategory = Convert.IsDBNull(this.Value) ? null : (InternalCategory)this.Value;

            //Set its left and top properties to the X and bottom of the current cell
            //if enough space on screen; otherwise, Y is set to top - height of combobox
            Rectangle rec = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            Point optimalLocation = CalculateOptimalLocation(rec);

            // The location is already in screen coordinates, because CalculateOptimalLocation
            // converts it with PointToScreen.
            _colorPlateMenu.Location = optimalLocation;
            _colorPlateMenu.Show();
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // An empty formatted value keeps the base Paint from drawing any text, leaving the
            // icon and name drawn by Paint as the only content.
            return "";
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            DataTable dt = (DataTable)this.DataGridView.DataSource;
            if (rowIndex < dt.Rows.Count && !Convert.IsDBNull(dt.Rows[rowIndex]["colCategory"]))
            {
                InternalCategory category = (InternalCategory)dt.Rows[rowIndex]["colCategory"];

                SizeF sizef = graphics.MeasureString(category.Name, UIStyles.GridTextFont);
                Size s = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
                // The width is the measured name rounded up plus 50 pixels, while the height stays
                // the base height. A name measuring 60.2 pixels gives 61 + 50 = 111.
                int width = Convert.ToInt32(Math.Ceiling(sizef.Width)) + 50;
                return new Size(width, s.Height);
            }
            else
            {
                return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            }
        }

        private Point CalculateOptimalLocation(Rectangle rec)
        {
            Point topLeft = new Point(rec.Left, rec.Top);
            Point bottomLeft = new Point(rec.Left, rec.Top + rec.Height);

            Screen screen = Screen.FromControl(this.DataGridView);
            // The popup opens below the cell only if working-area height minus the cell's bottom
            // screen Y minus the popup height is positive. With 1040, 900 and 150 the result is
            // negative, so it opens above, at the cell top minus 150.
            if (screen.WorkingArea.Height - DataGridView.PointToScreen(bottomLeft).Y - _colorPlateMenu.Height > 0)
            {
                return DataGridView.PointToScreen(bottomLeft);
            }
            else
            {
                return DataGridView.PointToScreen(new Point(topLeft.X, topLeft.Y - _colorPlateMenu.Height));
            }
        }

        #region "ColorPlate Handlers"
        void colorPlate_SelectedColorChanged(object sender, EventArgs e)
        {
            DataGridView grid = this.DataGridView;
            // A cell that is not attached to a grid has no row to update, so the selection is
            // ignored.
            if (grid == null) return;

            // The category is stored in the bound row, and AcceptChanges then commits every
            // pending change on the table, so no row stays marked as modified.
            this.Value = _colorPlateMenu.ColorPlate.SelectedCategory;

            ((DataTable)grid.DataSource).AcceptChanges();
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Events
        public event EventHandler SelectedColorChanged;
        #endregion Events

    }

    public class DataGridViewCategoryPickerColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewCategoryPickerColumn()
            : base()
        {
            // New cells in this column are built from this template, so they paint and pick
            // categories as described above.
            this.CellTemplate = new CategoryPickerDataGridViewCell();
        }

    }
}
