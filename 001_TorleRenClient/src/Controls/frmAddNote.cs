using System.Drawing;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// Edits the note kept with a mail being written.
    /// </summary>
    public class frmAddNote : Form
    {
        private TextBox txtNote;

        public frmAddNote(string noteText)
        {
            Text = ResourceManager.GetString(ResourcesStrings.ADD_ITEM_NOTE);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 220);
            txtNote = new TextBox { Name = "txtNote", Multiline = true, Location = new Point(12, 12), Size = new Size(336, 160), Text = noteText };
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 185) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 185) };
            Controls.AddRange(new Control[] { txtNote, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        public string UserText
        {
            get { return txtNote.Text; }
        }
    }
}
