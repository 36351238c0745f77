/*
 * Column whose cells are read-only and built from a point-graph cell template.
 */
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    public class DataGridViewPointGraphColumn : DataGridViewColumn
    {
        public DataGridViewPointGraphColumn()
        {
            CellTemplate = new DataGridViewPointGraphCell();
            ReadOnly = true;
        }
    }
}
