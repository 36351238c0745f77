/*
 * Builds a fixed-size about dialog in code that shows the product name, its version and one line
 * of licence state, with a single OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client
{
    /// <summary>
    /// The product, its version and the licence state.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Text = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ABOUT);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 140);
            // The checks run in order, so an expired licence shows "expired" even during a trial.
            // A trial shows its end date in short date form. Otherwise the licence level is shown
            // by name.
            string licence = GlobalSettings.LicensingOptions.IsLicenseExpired ? "expired"
                           : GlobalSettings.LicensingOptions.IsTrialVersion ? "trial until " + GlobalSettings.LicensingOptions.TrialVersionEndTime.ToShortDateString()
                           : AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel.ToString();
            Label lblInfo = new Label
            {
                Name = "lblInfo", Location = new Point(12, 12), Size = new Size(296, 80),
                Text = string.Format("TorleRen\r\nVersion {0}\r\nLicence: {1}", AddInManager.Instance.ProductVersion, licence)
            };
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(233, 105) };
            Controls.AddRange(new Control[] { lblInfo, btnOk });
            // The OK button is both the accept and the cancel button, so Enter and Escape each
            // close the dialog with DialogResult.OK.
            AcceptButton = CancelButton = btnOk;
        }
    }
}
