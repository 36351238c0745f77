using System.Windows;
using System.Windows.Controls;

namespace TorleRen.WPFClient
{
    /// <summary>
    /// This control displays "Please Wait" if needed.
    /// </summary>
    public partial class PleaseWait : UserControl
    {
        public PleaseWait()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Write-only: callers switch the indicator on or off but cannot read its state.
        /// </summary>
        public bool IsBusy
        {
            set
            {
                this.busyIndicator.IsBusy = value;
            }
        }
    }
}
