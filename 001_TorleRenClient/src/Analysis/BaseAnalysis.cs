/*
 * A WinForms user control that hosts one WPF chart inside an ElementHost and gives every analysis
 * subclass a common shape. A subclass assigns its chart to one of the three protected chart fields
 * and then calls base Init, which stores the settings and puts that chart into the host. Export
 * and UI-type switching are forwarded to whichever chart field is set. Clicking the maximize icon
 * builds a fresh copy of the runtime subclass, runs GetData and then Init on it with the stored
 * settings, and shows the copy modally in a window sized from the enclosing ChartArea.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TorleRen.Common;
using TorleRen.Client.WPFClient;
using static TorleRen.Utils.Enums;
using System.Data;
using TorleRen.Client.Controls;
using TorleRen.Client.Properties;

namespace TorleRen.Client.Analysis
{
	/// <summary>
	/// Class for all charts in InLook.
	/// Provides all the supported charts with consistent interface.
	/// </summary>
	public class BaseAnalysis : UserControl
	{
        #region Designer code

        /// <summary>
        /// Docked to fill the control; Init replaces its Child with the subclass's WPF chart.
        /// </summary>
        protected System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.ComponentModel.IContainer components;
        private PictureBox picMaximize;

        /// <summary>
        /// Filled by a subclass's GetData and read by that subclass's Init, so GetData has to run
        /// first for the analyses that use it.
        /// </summary>
        protected DataTable m_Data;
        protected AnalysisDetails _ChartSettings;
        protected ChartUISettings _ChartUISettings;
        protected TrendChart _trendChart;
        protected ColumnAndPieChart _columnAndPieChart;
        protected StackedBarChart _stackedBarChart;
        /// <summary>
        /// Copied onto the chart only inside a subclass Init, so the value must be set before Init
        /// to affect the shown chart.
        /// </summary>
        protected bool _ShowLegend = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAnalysis"/> class.
        /// </summary>
        protected BaseAnalysis()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public void Init()
        {

        }

        /// <summary>
        /// Inits Analysis with the given settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public virtual void Init(AnalysisDetails settings )
        {
            // Kept so subclasses can read the dates and domain after this call, and so the
            // maximize click can rebuild the same analysis.
            _ChartSettings = settings;

            // Each set field overwrites Child in turn, so if several were set the stacked bar
            // chart would win over column/pie, and column/pie over trend. Subclasses must assign
            // their field before calling this method.
            if (_trendChart != null)
                elementHost1.Child = _trendChart;

            if (_columnAndPieChart != null)
                elementHost1.Child = _columnAndPieChart;

            if (_stackedBarChart != null)
                elementHost1.Child = _stackedBarChart;
			
            
         

        }

        public virtual void GetData(object settings)
        {
        }

        /// <summary>
        /// Updates UI view of the chart.
        /// </summary>
        /// <param name="uiType">The UI type.</param>
        public void UpdateChartUIType(ChartUIType uiType)
        {
            if (_columnAndPieChart != null)
                _columnAndPieChart.SwitchUIView(uiType);

            if (_trendChart != null)
                _trendChart.SwitchUIView(uiType);
        }


        /// <summary>
        /// Gets current chart UI settings.
        /// </summary>
        public virtual ChartUISettings GetChartUISettings()
        {
            // Null until a subclass Init has built the settings.
            return _ChartUISettings;
        }

        /// <summary>
        /// Sets a value indicates whether to show the chart legend or not.
        /// </summary>
        public bool ShowChartLegend
        {
            set { _ShowLegend = value; }
        }

        /// <summary>
        /// Exports bitmap of the chart.
        /// </summary>
        /// <returns></returns>
        public Bitmap ExportChart()
        {
            // Checked in the order trend, column/pie, stacked bar; null is returned when no chart
            // field has been set.
            if (_trendChart != null)
                return _trendChart.ExportChart();

            if (_columnAndPieChart != null)
                return _columnAndPieChart.ExportChart();

            if (_stackedBarChart != null)
                return _stackedBarChart.ExportChart();
			
			return null;
        }

        #region Handle Maximize

        public bool ShowMaximizeBox
        {
            set
            {
                // The maximized copy sets this to false so it cannot open another maximize window
                // from inside the dialog.
                picMaximize.Visible = value;
            }
        }

        #endregion



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
            
			base.Dispose( disposing );
		}
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.picMaximize = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMaximize)).BeginInit();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(500, 500);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // picMaximize
            // 
            this.picMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picMaximize.BackColor = System.Drawing.Color.Red;
            this.picMaximize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMaximize.Image = global::TorleRen.Client.Properties.Resources.Maximize;
            this.picMaximize.Location = new System.Drawing.Point(481, 3);
            this.picMaximize.Name = "picMaximize";
            this.picMaximize.Size = new System.Drawing.Size(16, 16);
            this.picMaximize.TabIndex = 1;
            this.picMaximize.TabStop = false;
            this.picMaximize.Click += new System.EventHandler(this.picMaximize_Click);
            // 
            // BaseAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picMaximize);
            this.Controls.Add(this.elementHost1);
            this.Name = "BaseAnalysis";
            this.Size = new System.Drawing.Size(500, 500);
            this.Resize += new System.EventHandler(this.BaseAnalysis_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picMaximize)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
		#endregion

        public delegate void ReloadAnalyisHandler(object sender, EventArgs ea);
        protected void OnReloadAnalysis()
        {
            // The event is invoked without a null check, so a handler must be attached before a
            // chart reports an update.
            ReloadAnalysis(this, new EventArgs());
        }
        public event ReloadAnalyisHandler ReloadAnalysis;

        private void BaseAnalysis_Resize(object sender, EventArgs e)
        {
            
            // Keeps the icon 5 pixels from the right edge; for a width of 500 and a 16-pixel icon,
            // Left becomes 500 - 16 - 5 = 479.
            picMaximize.Left = this.Size.Width - picMaximize.Width - 5;
        }

        #region Control events handling

        private void picMaximize_Click(object sender, EventArgs e)
        {
            // CreateInstance needs a public parameterless constructor on the runtime subclass.
            // GetData runs before Init because the column-chart subclasses bind m_Data inside
            // Init.
            BaseAnalysis m_Analysis = Activator.CreateInstance(this.GetType()) as BaseAnalysis;
            m_Analysis.GetData(_ChartSettings);
            m_Analysis.Init(_ChartSettings);
            m_Analysis.ShowMaximizeBox = false;

            MaximizeWindow frmMaximize = new MaximizeWindow();
            // The copy gets the same analysis settings and this instance's UI settings.
            frmMaximize.Init(_ChartSettings, _ChartUISettings,  m_Analysis);
            Control ctrl = FindChartAreaControl();
            frmMaximize.Width = ctrl.Width;
            // The dialog is made 175 pixels taller than the chart area; a 600-pixel area gives a
            // 775-pixel window.
            frmMaximize.Height = ctrl.Height + 175;
            frmMaximize.ShowDialog();

        }

        private Control FindChartAreaControl()
        {
            Control m_Parent = this.Parent;

            // Compares exact types, so a subclass of ChartArea does not stop the walk. If no
            // ancestor is a ChartArea, m_Parent becomes null and GetType throws, so this control
            // must sit inside one.
            while (m_Parent.GetType() != typeof(ChartArea))
            {
                m_Parent = m_Parent.Parent;
            }
            return m_Parent;

        }

        #endregion

    }
}
