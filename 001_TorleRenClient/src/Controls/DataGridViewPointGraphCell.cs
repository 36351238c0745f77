/*
 * Draws a grid cell as a colored dot chosen from its numeric value, not as text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// План датагрид
    /// </summary>
    public class DataGridViewPointGraphCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // An empty formatted value makes the base paint the background and borders without
            // text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);

            decimal Value = 0;
            // A database null counts as 0, so it draws green.
            if (Convert.IsDBNull(value))
            {
                Value = 0;
            }
            else
            {
                Value = Convert.ToDecimal(value);
            }

           // The cast throws if the owning column is of another type.
           DataGridViewPointGraphColumn col = (DataGridViewPointGraphColumn)this.OwningColumn;

            Font font = col.InheritedStyle.Font;

            //Calculate cell layout
            Color CollorPoint = Color.Red;
            // Only exactly 3 and 2 give red and orange; any other value, such as 1 or 2.5, gives
            // green.
            if (Value == 3)
            {
                CollorPoint = Color.Red;
            }
            else if (Value == 2)
            {
                CollorPoint = Color.Orange;
            }
            else
            {
                CollorPoint = Color.Green;
            }

            // The diameter is the cell height minus 2, so a 22-pixel row gives a 20-pixel circle,
            // 5 pixels in from the left edge.
            RectangleF r = new RectangleF(cellBounds.X + 5, cellBounds.Y, cellBounds.Height - 2, cellBounds.Height - 2);
            graphics.FillEllipse(new SolidBrush(CollorPoint), r);
        } 
    }
}
