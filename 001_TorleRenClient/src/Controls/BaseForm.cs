using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// The base of the add-in's own windows: their common look.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            BackColor = Color.FloralWhite;
        }
    }
}
