using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace TorleRen.WPFClient
{
    /// <summary>
    /// Members take the implicit values 0 to 15 in declaration order. Inserting or reordering
    /// members shifts every later value wherever they are stored or compared as integers.
    /// </summary>
    public enum ToolbarButton
    {
        Print,
        SaveAs,
        CopyToClipboard,
        Send,
        MoveToPie,
        MoveToPie3D,
        MoveToColumn,
        MoveToColumn3D,
        Purchase,
        Preferences,
        ColumnSeries,
        TrendLines,
        FocusAll,
        MaximizeGrid,
        MaximizeChart1,
        MaximizeChart2
    }

}
