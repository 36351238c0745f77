using System;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// Asks for the date a deferred mail comes back on (the "Specific Date" defer option).
    /// </summary>
    public class DueDateSelector : Form
    {
        private MonthCalendar calDueDate;

        public DueDateSelector()
        {
            Text = ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_SPECIFIC_DATE);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 230);
            calDueDate = new MonthCalendar { Name = "calDueDate", Location = new Point(12, 12), MaxSelectionCount = 1, MinDate = DateTime.Today.AddDays(1) };
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 195) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(172, 195) };
            Controls.AddRange(new Control[] { calDueDate, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The chosen day (midnight).
        /// </summary>
        public DateTime SelectedDate
        {
            get { return calDueDate.SelectionStart.Date; }
            set { calDueDate.SetDate(value); }
        }
    }
}
