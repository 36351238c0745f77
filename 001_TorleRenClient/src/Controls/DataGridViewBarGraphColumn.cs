using System;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A read-only column of bar graph cells; MaxValue is the largest value of the column, the
    /// length of a full bar.
    /// </summary>
    public class DataGridViewBarGraphColumn : DataGridViewColumn
    {
        private long _MaxValue;

        public DataGridViewBarGraphColumn()
        {
            CellTemplate = new DataGridViewBarGraphCell();
            ReadOnly = true;
        }

        public long MaxValue
        {
            get { return _MaxValue; }
        }

        /// <summary>
        /// Finds the largest value in the column; DBNull counts as 0.
        /// </summary>
        public void CalcMaxValue()
        {
            _MaxValue = 0;
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                object value = row.Cells[Index].Value;
                if (value != null && !Convert.IsDBNull(value))
                {
                    _MaxValue = Math.Max(_MaxValue, Convert.ToInt64(value));
                }
            }
        }
    }
}
