/*
 * Main analytics window: two WPF panes hosted in WinForms ElementHosts (a top pane with date range
 * and toolbar, a left navigation pane) sit beside a ChartArea. The constructor only builds and
 * paints the controls; Init must then be called to wire the events, build the shared
 * AnalysisDetails from the top pane's dates and start a one-second timer whose first tick selects
 * the default report. Date changes, chart switches, section switches and an OK from the settings
 * dialog all go through ReloadChart, which disables the navigation pane until the chart area
 * raises ChartInitDone. The last analysis type of the people and organization sections is
 * remembered, so switching back restores it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Common;
using TorleRen.Data;
using TorleRen.Client.Controls;
using TorleRen.Client.Outlook;
using TorleRen.Client.Settings;
using TorleRen.WPFClient;

namespace TorleRen.Client {
   public class DalbenexAnalytics : BaseForm, IAction, IMainForm {

      private const int DAYS_7 = 7;
      private const int DAYS_30 = 30;
      private const int DAYS_60 = 60;
      #region --- Dalbenex Analytics Member Variables ---

      /// <summary>
      /// Analysis type restored on entering the organization section; it starts as
      /// DomainResponseTime and is overwritten with the chart's current type each time the user
      /// moves to the people section.
      /// </summary>
      private AnalysisTypes LastCustomerAnalysisType = AnalysisTypes.DomainResponseTime;

      /// <summary>
      /// Counterpart of LastCustomerAnalysisType for the people section, saved when moving to the
      /// organization section.
      /// </summary>
      private AnalysisTypes LastPeopleAnalysisType = AnalysisTypes.ResponseTimeTrend;
      private IContainer components;
      /// <summary>
      /// True when the form runs on its own UI thread; read only on close to decide whether to end
      /// that thread's message loop.
      /// </summary>
      private bool _IsNewUIThread;

      /// <summary>
      /// Settings object handed to chartArea1; the date and chart handlers change it in place and
      /// ReloadChart assigns it back to the chart area before each update, so those handlers need
      /// Init to have created it.
      /// </summary>
      private AnalysisDetails _AnalysisDetails;
      private FormHeader formHeader1;
      private Panel pnlTop;
      private Panel pnlLeftArea;
      private Panel pnlToolbar;
      private System.Windows.Forms.Integration.ElementHost elementHost2;
      private TorleRen.WPFClient.LeftPane navBar;
      private System.Windows.Forms.Integration.ElementHost elementHost1;
      private TorleRen.WPFClient.TopPane topPane1;
      private System.Windows.Forms.Timer timerLoadFirstChart;
      private ChartArea chartArea1;
      public event UpdateRulesHandler UpdateRulesEvent;
      public event IndexingHandler IndexingEvent;

      #endregion

      #region --- Constructor ---
      
      /// <summary>
      /// Only builds controls and turns on double-buffered user painting; no handlers or chart
      /// settings exist until Init runs.
      /// </summary>
      public DalbenexAnalytics (bool isNewUIThread) {
         InitializeComponent();

         this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

         _IsNewUIThread = isNewUIThread;

         chartArea1.ShowFilters = false;
      }

      /// <summary>
      /// Handlers are subscribed before _AnalysisDetails is created, so the window must not take
      /// user input until Init has returned.
      /// </summary>
      public void Init() {

         try {
            topPane1.Init();
            topPane1.DateSelectionUpdated += new TorleRen.WPFClient.TopPane.SelectionChangedHandler(topPane_DateSelectionUpdated);

            // The chart area subscribes before this form, and multicast delegates run in
            // subscription order, so the chart area sees each toolbar click first.
            topPane1.ToolbarButtonClicked += new TorleRen.WPFClient.TopPane.ToolbarButtonClickedHandler(chartArea1.topPane_ToolbarButtonClicked);
            topPane1.ToolbarButtonClicked += new TorleRen.WPFClient.TopPane.ToolbarButtonClickedHandler(topPane1_ToolbarButtonClicked);

         } catch (Exception e) {
            e.ToString();
         }


         navBar.Init();
         navBar.MoveToPeopleAnalysis += new TorleRen.WPFClient.LeftPane.ChangeHandler(navBar_MoveToPeopleAnalysis);
         navBar.MoveToOrganizationAnalysis += new TorleRen.WPFClient.LeftPane.ChangeHandler(navBar_MoveToOrganizationAnalysis);
         navBar.ChangeChart += new TorleRen.WPFClient.LeftPane.ChangeHandler(navBar_ChangeChart);
         chartArea1.ChartInitDone += new ChartArea.ChartInitDoneHandler(chartArea1_ChartInitDone);

         _AnalysisDetails = new AnalysisDetails();

         // The initial range comes from whatever the top pane selected in its own Init, not from
         // the DAYS constants.
         _AnalysisDetails.StartDate = topPane1.SelectedStartTime;
         _AnalysisDetails.EndDate = topPane1.SelectedEndTime;
         chartArea1.ChartSetting = _AnalysisDetails;

         // The first chart is not loaded here but deferred to the timer's first tick, about one
         // second later.
         timerLoadFirstChart.Enabled = true;
      }

      #region Bar Events

      /// <summary>
      /// Swaps sections: e.g. if the chart shows ResponseTimeTrend, that becomes
      /// LastPeopleAnalysisType and the chart switches to LastCustomerAnalysisType, initially
      /// DomainResponseTime.
      /// </summary>
      void navBar_MoveToOrganizationAnalysis(object sender, ChartTypeChangedArgs cce) {

         LastPeopleAnalysisType = chartArea1.ChartSetting.AnalysisType;
         chartArea1.ChartSetting.AnalysisType = LastCustomerAnalysisType;
         _AnalysisDetails.AnalysisType = LastCustomerAnalysisType;
         // The chart is cleared before the reload so the previous section's chart is not left on
         // screen while the new one is built.
         chartArea1.Clear();
         this.Validate();
         ReloadChart();
      }

      /// <summary>
      /// Mirror of navBar_MoveToOrganizationAnalysis: the current type is saved for the
      /// organization section and the saved people type restored.
      /// </summary>
      void navBar_MoveToPeopleAnalysis(object sender, ChartTypeChangedArgs cce) {

         LastCustomerAnalysisType = chartArea1.ChartSetting.AnalysisType;
         chartArea1.ChartSetting.AnalysisType = LastPeopleAnalysisType;
         _AnalysisDetails.AnalysisType = LastPeopleAnalysisType;
         chartArea1.Clear();
         this.Validate();
         ReloadChart();
      }

      #endregion

      /// <summary>
      /// The event args are ignored; both ends of the range are read back from the top pane, so a
      /// change to either end reloads with the full current range.
      /// </summary>
      private void topPane_DateSelectionUpdated(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {

         _AnalysisDetails.StartDate = topPane1.SelectedStartTime;
         _AnalysisDetails.EndDate = topPane1.SelectedEndTime;
         ReloadChart();
      }

      /// <summary>
      /// Only the shared settings change here; the per-section Last fields are updated solely when
      /// switching sections.
      /// </summary>
      private void navBar_ChangeChart(object sender, ChartTypeChangedArgs cce) {

         _AnalysisDetails.AnalysisType = cce.ChartType;
         ReloadChart();
      }

      /// <summary>
      /// ExitThread ends the message loop of the calling thread, so it is used only when this form
      /// owns a dedicated UI thread.
      /// </summary>
      private void DalbenexAnalytics_FormClosed (object sender, FormClosedEventArgs e) {
         if (_IsNewUIThread) {
            Application.ExitThread();
         }
      }

      /// <summary>
      /// The timer is disabled before any other work, so even if LoadingDone or SetDefaultReport
      /// throws, the tick runs only once and the error is just logged.
      /// </summary>
      private void timerLoadFirstChart_Tick(object sender, EventArgs e) {

         try {
            lock (this) {
               timerLoadFirstChart.Enabled = false;
               timerLoadFirstChart.Stop();

               navBar.LoadingDone();
               navBar.SetDefaultReport();
            }
         } catch (Exception ex) {
            LogWriter.GetLogger().WriteError("DalbenexAnalytics timerLoadFirstChart_Tick Failed", ex);
         }
      }

      /// <summary>
      /// Buttons other than Settings and Purchase are left to the chart area's handler, which
      /// already ran for this click.
      /// </summary>
      private void topPane1_ToolbarButtonClicked(TorleRen.WPFClient.ToolbarButton button) {
         switch (button) {
            case ToolbarButton.Settings:
               HandleSettings();
               break;

            case ToolbarButton.Purchase:
               HandlePurchase();
               break;
         }
      }

      /// <summary>
      /// Opens the product comparison page through the shell's default handler for the URL, outside
      /// this application.
      /// </summary>
      private void HandlePurchase () {
         ProcessStartInfo startInfo2 = new ProcessStartInfo("http://www.vendor.example/product_comparison.aspx");
         Process.Start(startInfo2);
      }

      /// <summary>
      /// The settings dialog is modal; the chart reloads only on OK, so cancelling leaves the
      /// current chart untouched.
      /// </summary>
      private void HandleSettings() {

         SettingsWindow window = new SettingsWindow();
         DialogResult result = window.ShowDialog();

         if (result == DialogResult.OK) {
            ReloadChart();
         }
      }

      /// <summary>
      /// The navigation pane stays disabled from here until chartArea1_ChartInitDone, so no second
      /// chart request can start while one is being built.
      /// </summary>
      private void ReloadChart() {

         chartArea1.ChartSetting = _AnalysisDetails;
         navBar.IsEnabled = false;
         chartArea1.UpdateChart();

         // UISettings is copied from ChartSettings (not ChartSetting) right after the update and
         // again when the chart reports init done.
         this.topPane1.UISettings = chartArea1.ChartSettings;
         chartArea1.Visible = true;
      }

      /// <summary>
      /// Completion callback of UpdateChart and the only place that re-enables the navigation pane
      /// after ReloadChart.
      /// </summary>
      void chartArea1_ChartInitDone() {
         this.topPane1.UISettings = chartArea1.ChartSettings;
         navBar.IsEnabled = true;
         chartArea1.Visible = true;
      }

      /// <summary>
      /// Passes the rules and close handler to any UpdateRulesEvent subscribers on the calling
      /// thread; with no subscribers nothing happens.
      /// </summary>
      public void MarshalUIThreadRulesUpdateAction(RuleDefinition[] rules, CloseFormHandler handler) {

         if (UpdateRulesEvent != null) {
            UpdateRulesEvent(rules, handler);
         }
      }
      #endregion

      #region --- Dispose ---
      /// <summary>
      /// The components container owns the first-chart timer, so disposing it stops and releases
      /// that timer.
      /// </summary>
      protected override void Dispose (bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DalbenexAnalytics));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.formHeader1 = new TorleRen.Client.Controls.FormHeader();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.topPane1 = new TorleRen.WPFClient.TopPane();
            this.pnlLeftArea = new System.Windows.Forms.Panel();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.navBar = new TorleRen.WPFClient.LeftPane();
            // Created with the components container so Dispose releases it.
            this.timerLoadFirstChart = new System.Windows.Forms.Timer(this.components);
            this.chartArea1 = new TorleRen.Client.ChartArea();
            this.pnlTop.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.pnlLeftArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.formHeader1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1159, 82);
            this.pnlTop.TabIndex = 3;
            // 
            // formHeader1
            // 
            this.formHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(30)))), ((int)(((byte)(53)))));
            this.formHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formHeader1.Location = new System.Drawing.Point(0, 0);
            this.formHeader1.Margin = new System.Windows.Forms.Padding(0);
            this.formHeader1.Name = "formHeader1";
            this.formHeader1.RightPanelVisible = true;
            this.formHeader1.ShowNarrowMargins = false;
            this.formHeader1.Size = new System.Drawing.Size(1159, 82);
            this.formHeader1.TabIndex = 0;
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.Controls.Add(this.elementHost1);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.Location = new System.Drawing.Point(0, 82);
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.Size = new System.Drawing.Size(1159, 92);
            this.pnlToolbar.TabIndex = 3;
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Margin = new System.Windows.Forms.Padding(0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(1159, 92);
            this.elementHost1.TabIndex = 14;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.topPane1;
            // 
            // pnlLeftArea
            // 
            this.pnlLeftArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlLeftArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeftArea.Controls.Add(this.elementHost2);
            this.pnlLeftArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftArea.Location = new System.Drawing.Point(0, 174);
            this.pnlLeftArea.Name = "pnlLeftArea";
            this.pnlLeftArea.Size = new System.Drawing.Size(165, 567);
            this.pnlLeftArea.TabIndex = 4;
            // 
            // elementHost2
            // 
            this.elementHost2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost2.Location = new System.Drawing.Point(0, 0);
            this.elementHost2.Margin = new System.Windows.Forms.Padding(0);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(163, 565);
            this.elementHost2.TabIndex = 0;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.navBar;
            // 
            // timerLoadFirstChart
            // 
            this.timerLoadFirstChart.Interval = 1000;
            this.timerLoadFirstChart.Tick += new System.EventHandler(this.timerLoadFirstChart_Tick);
            // 
            // chartArea1
            // 
            this.chartArea1.BackColor = System.Drawing.Color.White;
            // Designer default; Init replaces this null with the shared AnalysisDetails before the
            // first reload.
            this.chartArea1.ChartSetting = null;
            this.chartArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartArea1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.chartArea1.Location = new System.Drawing.Point(165, 174);
            this.chartArea1.Name = "chartArea1";
            this.chartArea1.ShowFilters = false;
            this.chartArea1.Size = new System.Drawing.Size(994, 567);
            this.chartArea1.TabIndex = 5;
            // 
            // DalbenexAnalytics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1159, 741);
            // WinForms docks later-added controls first: pnlTop takes the top 82 pixels,
            // pnlToolbar the next 92, pnlLeftArea the left 165, and chartArea1 fills the rest.
            this.Controls.Add(this.chartArea1);
            this.Controls.Add(this.pnlLeftArea);
            this.Controls.Add(this.pnlToolbar);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // The window cannot be resized below 1022 by 714, which keeps the toolbar, the
            // navigation pane and a usable chart visible.
            this.MinimumSize = new System.Drawing.Size(1022, 714);
            this.Name = "DalbenexAnalytics";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dalbenex Time Management";
            // The form opens maximized; ClientSize and CenterScreen apply only once it is
            // restored.
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // Closing is handled in DalbenexAnalytics_FormClosed, which decides whether to end the
            // UI thread.
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DalbenexAnalytics_FormClosed);
            this.pnlTop.ResumeLayout(false);
            this.pnlToolbar.ResumeLayout(false);
            this.pnlLeftArea.ResumeLayout(false);
            this.ResumeLayout(false);

      }
   }
}
