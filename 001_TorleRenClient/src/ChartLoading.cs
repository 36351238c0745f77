using System.Windows.Forms;
using System.Windows.Forms.Integration;
using TorleRen.WPFClient;

namespace TorleRen.Client
{
    /// <summary>
    /// The "loading" overlay ChartArea shows over the chart panels while their data loads: the
    /// WPF busy indicator (PleaseWait), switched on.
    /// </summary>
    public class ChartLoading : UserControl
    {
        private ElementHost _host;

        public ChartLoading()
        {
            _host = new ElementHost();
            _host.Dock = DockStyle.Fill;
            PleaseWait wait = new PleaseWait();
            wait.IsBusy = true;
            _host.Child = wait;
            Controls.Add(_host);
        }
    }
}
