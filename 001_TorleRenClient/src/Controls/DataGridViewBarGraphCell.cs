/*
 * Draws a numeric cell as a red horizontal bar scaled against its owning bar-graph column's
 * maximum, with the formatted value after it. The base class paints background and borders, then
 * the bar width is computed to leave room for the widest label, and the label is drawn just past
 * the bar's end.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TorleRen.Client.Controls
{
    public class DataGridViewBarGraphCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // An empty formatted value makes the base paint background and borders without text,
            // because the text is drawn later beside the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                       value, "", errorText, cellStyle, advancedBorderStyle, paintParts);

            decimal data = 0;
            if (Convert.IsDBNull(value))
                data = 0;
            else
                data = Convert.ToDecimal(value);

            // A zero or DBNull value is scaled as one, so it still gets a bar one part in the
            // maximum wide.
            if (data == 0)
                data = 1;

            
            DataGridViewBarGraphColumn gridColumn = ((DataGridViewBarGraphColumn)this.OwningColumn);
            gridColumn.CalcMaxValue();

            long gridMaxValue = gridColumn.MaxValue; 
            Font cellFont = gridColumn.InheritedStyle.Font;

            SizeF maxStringSize = graphics.MeasureString(gridMaxValue.ToString(), cellFont);
            // Reserves the width of the maximum value's text plus 6 pixels: a 200-pixel cell with
            // a 30-pixel label leaves 164 for the bar.
            float maxBarWidth = cellBounds.Width - maxStringSize.Width - 4 - 2;

            // Converts the value to a pixel width: 50 against a maximum of 200 in 164 pixels gives
            // 41.
            data = Convert.ToDecimal( (Convert.ToDouble(data) / Convert.ToDouble(gridMaxValue)) * Convert.ToDouble(maxBarWidth));
            RectangleF barBounds = new RectangleF(
                cellBounds.X + 1,
                cellBounds.Y + 4,
                Convert.ToSingle(data),
                cellBounds.Height - 8);

            graphics.FillRectangle(Brushes.Red, barBounds);

            string stringData = formattedValue.ToString();
            SizeF stringSize = graphics.MeasureString(stringData, cellFont);

            // The offset is relative to the cell, 5 pixels past the bar's end and vertically
            // centred; cellBounds is added when drawing.
            PointF baseLineStart = new PointF(Convert.ToSingle(data + Decimal.One + new Decimal(4)), (cellBounds.Height - stringSize.Height) / 2);
            Color freshestColor = gridColumn.InheritedStyle.ForeColor;

            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                freshestColor = gridColumn.InheritedStyle.SelectionForeColor;

            using (SolidBrush freshestBrush = new SolidBrush(freshestColor))
            {
                graphics.DrawString(
                                    stringData,
                                    cellFont,
                                    freshestBrush,
                                    cellBounds.X + baseLineStart.X,
                                    cellBounds.Y + baseLineStart.Y);
            }
        }
    }
}
