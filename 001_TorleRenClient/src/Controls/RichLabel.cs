using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// A read-only rich text box used as a label for the longer texts of the wizard steps.
    /// </summary>
    public class RichLabel : RichTextBox
    {
        public RichLabel()
        {
            ReadOnly = true;
            TabStop = false;
            ScrollBars = RichTextBoxScrollBars.None;
            Cursor = Cursors.Default;
        }
    }
}
