using System;
using System.Windows.Forms;
using TorleRen.Client.Analysis;
using TorleRen.Client.Grids;
using TorleRen.Client.WPFClient;
using TorleRen.Common;

namespace TorleRen.Client
{
    /// <summary>
    /// Modal window that shows one chart or grid enlarged. IsUpdated tells the opener that the
    /// user changed something in it (a grid's categories or a chart's data), so the opener reloads.
    /// </summary>
    public class MaximizeWindow : Form
    {
        private bool _IsUpdated;

        public bool IsUpdated
        {
            get { return _IsUpdated; }
        }

        public MaximizeWindow()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        public void Init(AnalysisDetails settings, ChartUISettings uiSettings, BaseAnalysis analysis)
        {
            analysis.Dock = DockStyle.Fill;
            analysis.ReloadAnalysis += new BaseAnalysis.ReloadAnalyisHandler(analysis_ReloadAnalysis);
            Controls.Add(analysis);
        }

        public void Init(AnalysisDetails settings, BaseGrid grid)
        {
            grid.Dock = DockStyle.Fill;
            grid.GridUpdated += new BaseGrid.GridUpdatedHandler(grid_GridUpdated);
            Controls.Add(grid);
        }

        private void analysis_ReloadAnalysis(object sender, EventArgs ea)
        {
            _IsUpdated = true;
        }

        private void grid_GridUpdated(object sender, GridUpdatedArgs args)
        {
            _IsUpdated = true;
        }
    }
}
