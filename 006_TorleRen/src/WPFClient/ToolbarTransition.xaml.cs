using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace TorleRen.WPFClient
{
    /// <summary>
    /// Members take the implicit values 0 to 18 in declaration order. Inserting or reordering
    /// members shifts every later value wherever they are stored or compared as integers.
    /// </summary>
    public enum ToolbarButton
    {
        Print,
        Save,
        CopyToClipboard,
        SendTo,
        PieChart,
        PieChartWith3D,
        VerticalBarChart,
        MoveToColumn3D,
        Purchase,
        Settings,
        ColumnSeries,
        TrendChart,
        FocusAll,
        MaximizeGrid,
        MaximizeChart1,
        MaximizeChart2,
        HorizontalBarChart,
        TrendChartWithArea,
        PurchaseNow
    }

}
