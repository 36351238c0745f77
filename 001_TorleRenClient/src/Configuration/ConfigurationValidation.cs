/*
 * Modal dialog that lists missing configuration. SetMissingConfiguration fills a single list box,
 * and the OK or Cancel button closes the form with its DialogResult, with Esc counting as Cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorleRen.Common;

namespace TorleRen.Client.Configuration
{
    /// <summary>
    /// Shows what ConfigurationValidator found missing; OK goes on regardless, Cancel stops.
    /// </summary>
    public class ConfigurationValidation : Form
    {
        private ListBox lstMissing;

        public ConfigurationValidation()
        {
            Text = "Configuration Validation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 260);
            lstMissing = new ListBox { Name = "lstMissing", Location = new Point(12, 12), Size = new Size(356, 200) };
            // Because DialogResult is set on the buttons, clicking one closes a dialog shown with
            // ShowDialog without needing a click handler.
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 225) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 225) };
            Controls.AddRange(new Control[] { lstMissing, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Clears the list, then adds every category as "Category: " plus its name before every
        /// rule as "Rule: " plus its display name, keeping the given order. A second call replaces
        /// the first, and a null list throws when enumerated.
        /// </summary>
        public void SetMissingConfiguration(List<InternalRule> missingRules, List<InternalCategory> missingCategories)
        {
            lstMissing.Items.Clear();
            foreach (InternalCategory category in missingCategories)
                lstMissing.Items.Add("Category: " + category.Name);
            foreach (InternalRule rule in missingRules)
                lstMissing.Items.Add("Rule: " + rule.GetDisplayName());
        }
    }
}
