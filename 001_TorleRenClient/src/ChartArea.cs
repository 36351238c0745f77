/*
 * Shows one analysis as a grid on the left and one or two charts on the right, with an optional
 * organization filter bar on top. AddChart picks the grid and chart objects from the settings'
 * analysis type and starts their data loads on pool threads. A UI timer then polls the shared
 * reset events until every needed load has signalled, and only then initializes, docks and shows
 * the controls and raises ChartInitDone. Grid and chart reload events, and a change of
 * organization, run the whole build again. Toolbar buttons switch chart types or export a combined
 * bitmap of the grid and first chart to a file, the clipboard, a printer or a new Outlook mail.
 * The filter bar reads domains and category rules and writes rule changes through the rule
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using TorleRen.Client.Analysis;
using TorleRen.Client.Analysis.Domain;
using TorleRen.Client.Controls;
using TorleRen.Client.Grids;
using TorleRen.Client.Grids.Domain;
using TorleRen.Client.Logic;
using TorleRen.Client.WPFClient;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using Microsoft.Office.Interop.Outlook;
using TorleRen.WPFClient;
using Exception = System.Exception;
using Font = System.Drawing.Font;
using Timer = System.Windows.Forms.Timer;
using OutlookCategory = Microsoft.Office.Interop.Outlook.Category;

namespace TorleRen.Client
{
    /// <summary>
    /// Owners subscribe to ChartInitDone, assign ChartSetting and then call UpdateChart. A build
    /// that finds no chart, finishes its layout or fails in the layout raises ChartInitDone once on
    /// the UI thread.
    /// </summary>
    public class ChartArea : UserControl
    {
        /// <summary>
        /// First chart. Every build that shows controls has one, and the chart-type toolbar
        /// handlers and the exports read it.
        /// </summary>
        protected BaseAnalysis _analysis;
        /// <summary>
        /// Second chart, set only for the two summary types. When it is set, the layout changes to
        /// two half-height charts.
        /// </summary>
        protected BaseAnalysis _analysis2;
        protected AnalysisDetails _settings;
        protected ChartLoading _chartLoading;
        protected BaseGrid _grid;
        /// <summary>
        /// Domain list bound to cmbCustomer. It stays null while ChartSetting is unset, so
        /// InitDomain tries the load again next time.
        /// </summary>
        ArrayList m_Domains;
        /// <summary>
        /// Each build replaces these with fresh unsignalled events, and its pool-thread loaders set
        /// them. The timer tick reads them without blocking.
        /// </summary>
        ManualResetEvent _gridManualResetEvent;
        ManualResetEvent _chartManualResetEvent;
        ManualResetEvent _chart2ManualResetEvent;
        /// <summary>
        /// Importance of the category last shown or applied for the current domain. A picker change
        /// to the same importance writes no rules.
        /// </summary>
        private int iSelectedDomainPriority;
        /// <summary>
        /// Polls for load completion. AddChart stops and disposes the previous timer before it
        /// creates a new one, so at most one is running.
        /// </summary>
        private Timer uiUpdateTmr;

        private System.ComponentModel.IContainer components;
        protected Panel pnlLeft;
        protected Panel pnlRight;
        private Panel pnlTop;
        private Label label2;
        private Label label1;
        private ComboBox cmbCustomer;
        private Panel panel1;
        private Panel pnlPadRight;
        private TextColorPicker cmbCategoryPicker;
        private SaveFileDialog saveFileDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;

        public delegate void ChartInitDoneHandler();
        /// <summary>
        /// Raised on the UI thread, from AddChart or the timer tick, when a build has placed its
        /// controls, failed during layout, or found no chart to show.
        /// </summary>
        public event ChartInitDoneHandler ChartInitDone;
        
        /// <summary>
        /// _chartLoading is created once here, then added to and removed from Controls on every
        /// build.
        /// </summary>
        public ChartArea()
        {
            InitializeComponent();
            _chartLoading = new ChartLoading();
        }

        /// <summary>
        /// Rebuilds all controls from scratch. ChartSetting must be set first, because the factory
        /// methods switch on its AnalysisType.
        /// </summary>
        public virtual void UpdateChart()
        {
            AddChart();
        }

        /// <summary>
        /// Buttons not listed here are ignored. Save, Print, SendTo and CopyToClipboard all export
        /// the same combined bitmap. The chart-type buttons come in pairs that share one handler,
        /// and the handler reads the button to pick the type.
        /// </summary>
        public virtual void topPane_ToolbarButtonClicked(ToolbarButton button)
        {
            switch (button)
            {
                case ToolbarButton.Save:
                    HandleSave();
                    break;
                case ToolbarButton.Print:
                    HandlePrint();
                    break;
                case ToolbarButton.SendTo:
                    HandleSendTo();
                    break;
                case ToolbarButton.CopyToClipboard:
                    HandleCopytoClipboard();
                    break;
                case ToolbarButton.PieChart:
                case ToolbarButton.PieChartWith3D:
                    HandlePieChart(button);
                    break;
                case ToolbarButton.VerticalBarChart:
                case ToolbarButton.HorizontalBarChart:
                    HandleBarChart(button);
                    break;
                case ToolbarButton.TrendChart:
                case ToolbarButton.TrendChartWithArea:
                    HandleTrendChart(button);
                    break;
                case ToolbarButton.PurchaseNow:
                    HandlePurchaseNow();
                    break;
            }
        }

        /// <summary>
        /// With a second chart, the area reports the combined pie-and-trend type instead of the
        /// first chart's own settings. Needs a first chart; with neither chart the getter throws
        /// NullReferenceException.
        /// </summary>
        public ChartUISettings ChartSettings
        {
            get
            {
                if (_analysis2 == null)
                {
                    return _analysis.GetChartUISettings();
                }

                return new ChartUISettings
                {
                    UIType = ChartUIType.PieAndTrend
                };

            }
        }

        /// <summary>
        /// The settings that the whole build reads: the factory methods switch on AnalysisType, and
        /// the loaders and Init calls receive the object. ShowFilters and the organization combo
        /// also write its Domain.
        /// </summary>
        public AnalysisDetails ChartSetting
        {
            set { _settings = value; }
            get { return _settings; }
        }

        /// <summary>
        /// The bar's visibility doubles as the filter state. Domain reads it, so hiding the bar
        /// makes the domain empty. Setting true loads the domains and categories (each only once),
        /// writes the selected domain into the settings and selects the matching priority. Setting
        /// false only hides the bar.
        /// </summary>
        public bool ShowFilters
        {
            get { return pnlTop.Visible; }
            set
            {
                pnlTop.Visible = value;
                if (value)
                {
                    InitDomain();
                    // The loaders read the domain from the settings, so the one the combo shows
                    // goes there before the first load too.
                    if (ChartSetting != null)
                    {
                        ChartSetting.Domain = Domain;
                    }
                    // UpdateOrganization walks the picker's AvailableCategories, which InitDomain
                    // has just filled.
                    UpdateOrganization();
                }
            }
        }

        /// <summary>
        /// Only the two panels are emptied. The filter bar and the loading control are left as they
        /// are.
        /// </summary>
        public virtual void Clear()
        {
            pnlLeft.Controls.Clear();
            pnlRight.Controls.Clear();
        }

        /// <summary>
        /// Clears the old controls and creates new objects from ChartSetting.AnalysisType. Data
        /// loads on pool threads and a timer finishes the layout. When the type has no first chart
        /// (LargestMeetings and unlisted types), it stops after Clear, leaves the area empty and
        /// raises ChartInitDone.
        /// </summary>
        private void AddChart()
        {
            Clear();

            // A reload while the previous load is still polling replaces that load, so its timer
            // stops too.
            if (uiUpdateTmr != null)
            {
                uiUpdateTmr.Stop();
                uiUpdateTmr.Tick -= uiUpdateTmr_Tick;
                uiUpdateTmr.Dispose();
                uiUpdateTmr = null;
            }

            // The factory methods set ShowFilters as they choose a type, so this call may also
            // reload the filter bar and write the domain into ChartSetting before any loader reads
            // it. CreateGridAnalysis runs last of the three, so its ShowFilters value is the one
            // that stands when several of them set it.
            _analysis = CreateChartAnalysis();
            if (_analysis == null)
            {
                // Nothing loads, so the owner is told at once and enables its nav bar again.
                OnInitDone();
                return;
            }

            _analysis2 = CreateChartAnalysis2();
            // Both panels stay hidden while _chartLoading fills the control. The timer tick shows
            // them again.
            pnlLeft.Visible = false;
            pnlRight.Visible = false;
            _chartLoading.Dock = DockStyle.Fill;
            Controls.Add(_chartLoading);
            _grid = CreateGridAnalysis();
            // There are three load shapes: grid with one chart, grid with two charts, or a chart
            // alone. Each overload creates only the events that the tick will later check.
            if (_grid != null)
            {
                if (_analysis2 == null)
                {
                    HandleGetData(ChartSetting, _grid, _analysis);
                }
                else
                {
                    HandleGetData(ChartSetting, _grid, _analysis, _analysis2);
                }
            }
            else
            {
                HandleGetData(ChartSetting, _analysis);
            }
            // Ticks arrive on the UI thread every 500 ms, so the loaded controls are initialized
            // and added there and not on the pool threads. For example, loads that finish after
            // 1.2 s are picked up at the third tick (1.5 s).
            uiUpdateTmr = new Timer();
            uiUpdateTmr.Interval = 500;
            uiUpdateTmr.Enabled = true;
            uiUpdateTmr.Tick += uiUpdateTmr_Tick;
            uiUpdateTmr.Start();
        }

        /// <summary>
        /// Each tick checks the needed events with WaitOne(0), which returns at once, and leaves as
        /// soon as one is unset; the next tick tries again. A loader that threw still sets its
        /// event, so the layout goes ahead even after a failed load.
        /// </summary>
        void uiUpdateTmr_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_grid != null && !_gridManualResetEvent.WaitOne(0))
                {
                    return;
                }

                if (!_chartManualResetEvent.WaitOne(0))
                {
                    return;
                }

                if (_analysis2 != null && !_chart2ManualResetEvent.WaitOne(0))
                {
                    return;
                }


                // The timer is stopped before the layout, so this build's layout runs only once.
                uiUpdateTmr.Enabled = false;
                uiUpdateTmr.Stop();

                if (_grid != null)
                {
                    // Init runs here on the UI thread after GetData has finished. The handlers
                    // attach to the objects this build created.
                    _grid.Init(ChartSetting, true);
                    _grid.GridUpdated += m_Analysis_ReloadAnalysis;
                    _grid.Dock = DockStyle.Fill;
                    // The left panel is sized to the grid's width as read after Init.
                    pnlLeft.Width = _grid.Width;
                }

                // With two charts, the first takes the top half of pnlRight and the second sits
                // one pixel below it. For example, a 464-pixel pnlRight gives each chart a height
                // of 232 and the second a Top of 233. Legends are hidden on both charts.
                if (_analysis2 != null)
                {
                    _analysis.Dock = DockStyle.Top;
                    _analysis.Height = pnlRight.Height/2;
                    _analysis.ShowChartLegend = false;
                } 
                else
                {
                    _analysis.Dock = DockStyle.Fill;
                }

                _analysis.Init(ChartSetting);
                _analysis.ReloadAnalysis += m_Analysis_ReloadAnalysis;


                if (_analysis2 != null)
                {
                    _analysis2.ShowChartLegend = false;
                    _analysis2.Init(ChartSetting);
                    _analysis2.ReloadAnalysis += m_Analysis_ReloadAnalysis;
                    _analysis2.Height = pnlRight.Height/2;
                    _analysis2.Top = _analysis.Height + 1;
                    // The second chart is not docked, so its width is set by hand to the area's
                    // width minus the grid panel's width.
                    _analysis2.Width = Width - pnlLeft.Width;
                }

                // The overlay is removed before the panels are filled and made visible.
                Controls.Remove(_chartLoading);

                if (_grid != null)
                {
                    pnlLeft.Controls.Add(_grid);
                    pnlLeft.Visible = true;
                }

                if (_analysis2 != null)
                {
                    pnlRight.Controls.Add(_analysis2);
                }

                pnlRight.Visible = true;
                pnlRight.Controls.Add(_analysis);

                OnInitDone();
            }
            catch (Exception ex)
            {
                LogWriter.GetLogger().WriteError("ChartArea uiUpdateTmr_Tick Failed", ex);
                Controls.Remove(_chartLoading);
                OnInitDone();
            }
            
        }

        /// <summary>
        /// The events are created before the work items are queued, so each worker finds its event
        /// in place when it calls Set.
        /// </summary>
        private void HandleGetData(AnalysisDetails ChartSetting, BaseGrid grid, BaseAnalysis analysis, BaseAnalysis analysis2)
        {
            _gridManualResetEvent = new ManualResetEvent(false);
            _chartManualResetEvent = new ManualResetEvent(false);
            _chart2ManualResetEvent = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(GetGridData);
            ThreadPool.QueueUserWorkItem(GetChartData);
            ThreadPool.QueueUserWorkItem(GetChart2Data);
        }

        private void HandleGetData(AnalysisDetails ChartSetting, BaseGrid grid, BaseAnalysis analysis)
        {
            _gridManualResetEvent = new ManualResetEvent(false);
            _chartManualResetEvent = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(GetGridData);
            ThreadPool.QueueUserWorkItem(GetChartData);

        }

        private void HandleGetData(AnalysisDetails ChartSetting, BaseAnalysis analysis)
        {
            _chartManualResetEvent = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(GetChartData);

        }

        /// <summary>
        /// Runs on a pool thread and reads _grid and ChartSetting from the fields. The event is set
        /// whether GetData returns or throws, so the timer does not wait on a failed load. The
        /// exception itself is dropped.
        /// </summary>
        private void GetGridData(object obj)
        {
            try
            {
                _grid.GetData(ChartSetting);
                _gridManualResetEvent.Set();

            }
            catch (Exception)
            {
                _gridManualResetEvent.Set();
            }
        }

        /// <summary>
        /// Same pattern as GetGridData, for the first chart, whose event every build checks.
        /// </summary>
        private void GetChartData(object obj)
        {
            try
            {
                _analysis.GetData(ChartSetting);
                _chartManualResetEvent.Set();

            }
            catch (Exception)
            {
                _chartManualResetEvent.Set();
            }
        }

        /// <summary>
        /// Same pattern again, for the second chart, which only the summary types have.
        /// </summary>
        private void GetChart2Data(object obj)
        {
            try
            {
                _analysis2.GetData(ChartSetting);
                _chart2ManualResetEvent.Set();

            }
            catch (Exception)
            {
                _chart2ManualResetEvent.Set();
            }
        }

        /// <summary>
        /// Bound to the grid's GridUpdated and to each chart's ReloadAnalysis. Any of them triggers
        /// a full rebuild with new grid and chart objects, rather than an update of the existing
        /// ones.
        /// </summary>
        protected virtual void m_Analysis_ReloadAnalysis(object sender, EventArgs ea)
        {
            AddChart();
        }

        /// <summary>
        /// Types with no case get no grid and are laid out as charts only. The four domain cases
        /// also set the filter bar: hidden for the per-domain list grids, shown for the two
        /// summaries.
        /// </summary>
        protected virtual BaseGrid CreateGridAnalysis()
        {
            BaseGrid grid;
            switch (ChartSetting.AnalysisType)
            {
                case AnalysisTypes.CalendarWhoSchedules:
                    grid = new TopMeetingSchedulers();
                    break;
                case AnalysisTypes.CalendarAboveXParticipants:
                    grid = new TopLargestMeetings();
                    break;
                case AnalysisTypes.EmailSenders:
                    grid = new TopEmailsSender();
                    break;
                case AnalysisTypes.Calendar1on1:
                    grid = new TopOneOnOneMeetings();
                    break;
                case AnalysisTypes.CalendarRecurring:
                    grid = new TopRecurringMeetings();
                    break;
                case AnalysisTypes.EmailReciepients:
                    grid = new TopEmailsRecipients();
                    break;
                case AnalysisTypes.ReceivedEmailLargeDistributionLists:
                    grid = new TopReceivedEmailsWithLotsOfParticipants();
                    break;
                case AnalysisTypes.SentEmailLargeDistributionLists:
                    grid = new TopSentEmailsWithLotsOfParticipants();
                    break;
                case AnalysisTypes.DomainSentEmails:
                    grid = new TopEmailsRecipientsByDomain();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainReceivedEmails:
                    grid = new TopEmailsSenderByDomain();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainMeetings:
                    grid = new TopMeetingsByDomain();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainEmailsSummary:
                    grid = new TopEmailsForDomain();
                    ShowFilters = true;
                    break;
                case AnalysisTypes.DomainMeetingsSummary:
                    grid = new TopMeetingsForDomain();
                    ShowFilters = true;
                    break;
                default:
                    grid = null;
                    break;
            }
            return grid;
        }

        /// <summary>
        /// Returns null for CalendarAboveXParticipants and for unlisted types, which makes AddChart
        /// stop early. Each case also sets ShowFilters, which is shown only for DomainResponseTime
        /// and the two summary types.
        /// </summary>
        protected virtual BaseAnalysis CreateChartAnalysis()
        {
            BaseAnalysis analysis;
            switch (ChartSetting.AnalysisType)
            {
                case AnalysisTypes.Calendar1on1:
                    analysis = new OneOnOneMeetings();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.CalendarAboveXParticipants:
                    analysis = null;
                    ShowFilters = false;
                    break;
                case AnalysisTypes.CalendarRecurring:
                    analysis = new RecurringMeetings();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.CalendarTimeSpent:
                    analysis = new HoursSpentInMeetings();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.CalendarWhoSchedules:
                    analysis = new MeetingSchedulers();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.ReceivedEmailLargeDistributionLists:
                    analysis = new WhoSendsMeEmailsWithLotsOfParticipants();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.EmailReciepients:
                    analysis = new ToWhomISendEmails();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.EmailSenders:
                    analysis = new WhoSendsMeEmails();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.EmailSentRecieved:
                    analysis = new NumberOfEmailsIHandle();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.TimeEmailImportance:
                    analysis = new ReceivedEmailsByCategoriesAnalysis();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.TimeMeetingImportance:
                    analysis = new MeetingsByCategoriesAnalysis();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.SentEmailLargeDistributionLists:
                    analysis = new ToWhoISendEmailsWithLotsOfParticipants();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.TimeEmailImportanceTrend:
                    analysis = new EmailImportanceTrend();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.TimeMeetingImportanceTrend:
                    analysis = new MeetingImportanceTrend();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.InboxTrend:
                    analysis = new NumberOfInboxEmails();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.ResponseTimeTrend:
                    analysis = new ResponseTimeTrend();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainResponseTime:
                    analysis = new DomainResponseTimeTrend();
                    ShowFilters = true;
                    break;
                case AnalysisTypes.DomainSentEmails:
                    analysis = new DomainSentEmails();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainReceivedEmails:
                    analysis = new DomainReceivedEmails();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainMeetings:
                    analysis = new DomainMeetingsAnalysis();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainMeetingImportance:
                    analysis = new DomainMeetingImportance();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainEmailsImportance:
                    analysis = new DomainEmailsImpotance();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainEmailImportanceTrend:
                    analysis = new DomainEmailsImportanceTrend();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainMeetingImportanceTrend:
                    analysis = new DomainMeetingImportanceTrend();
                    ShowFilters = false;
                    break;
                case AnalysisTypes.DomainEmailsSummary:
                    analysis = new DomainEmailsTrend();
                    ShowFilters = true;
                    break;
                case AnalysisTypes.DomainMeetingsSummary:
                    analysis = new DomainMeetingTrend();
                    ShowFilters = true;
                    break;
                default:
                    analysis = null;
                    break;
            }
        
            return analysis;
        }

        /// <summary>
        /// Only the two summary types get a second chart. ChartSettings reports that two-chart
        /// layout as PieAndTrend.
        /// </summary>
        protected virtual BaseAnalysis CreateChartAnalysis2()
        {
            BaseAnalysis analysis;
            switch (ChartSetting.AnalysisType)
            {
                case AnalysisTypes.DomainEmailsSummary:
                    analysis = new DomainEmailDistribution();
                    ShowFilters = true;
                    break;
                case AnalysisTypes.DomainMeetingsSummary:
                    analysis = new DomainMeetingDistribution();
                    ShowFilters = true;
                    break;
                default:
                    analysis = null;
                    break;
            }
            return analysis;
        }

        /// <summary>
        /// Passes a fixed web address to Process.Start, which opens it with the system's default
        /// handler.
        /// </summary>
        public void HandlePurchaseNow()
        {
            var sInfo = new ProcessStartInfo("http://www.chartvendor.example/product_comparison.aspx");
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// CombineImages returns null after reporting its own error, and in that case no dialog
        /// opens.
        /// </summary>
        private void HandleSave()
        {
            Bitmap bmp = CombineImages();
            if (bmp == null)
            {
                return;
            }
            
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }

            ImageFormat format;
            // The format comes from the last three characters of the chosen name. "chart.gif"
            // gives "gif" and GIF, while "chart.jpeg" gives "peg" and falls to the PNG default.
            switch (saveFileDialog1.FileName.Substring(saveFileDialog1.FileName.Length - 3))
            {
                case "png":
                    format = ImageFormat.Png;
                    break;
                case "bmp":
                    format = ImageFormat.Bmp;
                    break;
                case "jpg":
                    format = ImageFormat.Jpeg;
                    break;
                case "gif":
                    format = ImageFormat.Gif;
                    break;
                default:
                    format = ImageFormat.Png;
                    break;
            }
            
            bmp.Save(saveFileDialog1.FileName, format);
            bmp.Dispose();

        }

        /// <summary>
        /// Puts the combined grid-and-chart image on the clipboard. A null from CombineImages means
        /// an error has already been shown.
        /// </summary>
        private void HandleCopytoClipboard()
        {
            Bitmap bmp = CombineImages();
            if (bmp == null)
            {
                return;
            }
            
            Clipboard.SetImage(bmp);
        }

        /// <summary>
        /// Runs only when HelperUtils.CheckSpecialFolder returns true. It saves the image as a BMP
        /// in the user's special folder, with the current tick count in the name so repeated sends
        /// get different files, then opens a new mail with that file attached.
        /// </summary>
        private void HandleSendTo()
        {
            Bitmap bmp = CombineImages();
            if (bmp == null)
            {
                return;
            }

            bool isSpecialFolder = HelperUtils.CheckSpecialFolder();

            if (isSpecialFolder)
            {
                string path = HelperUtils.UserSpecialFolderPath + "\\InlookChart" + DateTime.Now.Ticks + ".bmp";
                bmp.Save(path, ImageFormat.Bmp);
                var attachement = new List<string> { path };
                
                OutlookUtils.CreateEmailWithAttachment(string.Empty, string.Empty, string.Empty, attachement, OlAttachmentType.olOLE, string.Empty, true);
            }

        }

        /// <summary>
        /// Sets landscape pages and a left margin of 20 hundredths of an inch. Printing starts only
        /// after the user confirms the dialog, and Doc_PrintImage draws each page.
        /// </summary>
        private void HandlePrint()
        {
            printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Doc_PrintImage);
            printDialog1.Document = printDocument1;
            printDocument1.DefaultPageSettings.Margins.Left = 20;
            printDocument1.DefaultPageSettings.Landscape = true;
            
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Vertical maps to Column and horizontal to Column3D. With a second chart, the bar type
        /// goes to that chart and the first chart keeps its type.
        /// </summary>
        private void HandleBarChart(TorleRen.WPFClient.ToolbarButton button)
        {
            ChartUIType type;
            if (button == ToolbarButton.VerticalBarChart)
            {
                type = ChartUIType.Column;
            }
            else
            {
                type = ChartUIType.Column3D;
            }

            if (_analysis2 == null)
            {
                _analysis.UpdateChartUIType(type);
                return;
            }

            _analysis2.UpdateChartUIType(type);

        }

        /// <summary>
        /// Trend types always go to the first chart, also in the two-chart layout.
        /// </summary>
        private void HandleTrendChart(TorleRen.WPFClient.ToolbarButton button)
        {
            ChartUIType type;
            if (button == ToolbarButton.TrendChart)
            {
                type = ChartUIType.Trend;
            }
            else
            {
                type = ChartUIType.SeriesColumn;
            }

            _analysis.UpdateChartUIType(type);
        }

        /// <summary>
        /// Uses the same routing as the bar types: the second chart when there is one, otherwise
        /// the first.
        /// </summary>
        private void HandlePieChart(TorleRen.WPFClient.ToolbarButton button)
        {
            ChartUIType type;

            if (button == ToolbarButton.PieChart)
            {
                type = ChartUIType.Pie;
            }
            else
            {
                type = ChartUIType.Pie3D;
            }

            if (_analysis2 == null)
            {
                _analysis.UpdateChartUIType(type);
                return;
            }

            _analysis2.UpdateChartUIType(type);
        }

       

        /// <summary>
        /// Builds a fresh combined image for the page and draws it at the top-left corner of the
        /// margin bounds. No further pages are requested, so a print job has one page.
        /// </summary>
        private void Doc_PrintImage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Bitmap bmp = CombineImages();
            if (bmp == null)
            {
                return;
            }
           
            var printFont = new Font("Arial", 30);
            float x, y;
            x = e.MarginBounds.Left;
            y = e.MarginBounds.Top;

            e.Graphics.DrawImage(bmp, x, y);
        }

        /// <summary>
        /// Adds the grid image first (when there is a grid), then the first chart's image; the
        /// second chart is not part of any export. Combine takes ownership of both bitmaps. Any
        /// failure is reported through UIUtils.HandleException and returns null, which every caller
        /// checks.
        /// </summary>
        private Bitmap CombineImages()
        {
            try
            {
                var lbmp = new List<Bitmap>();

                if (_grid != null)
                {
                    Bitmap gridImag = _grid.ExportGrid();
                    lbmp.Add(gridImag);
                }

                Bitmap chartImg = _analysis.ExportChart();
                lbmp.Add(chartImg);

                Bitmap combined = Combine(lbmp);
            
                return combined;

            }
            catch (Exception e)
            {
                UIUtils.HandleException("Failed to combine grid and chart", e);
                return null;
            }
            
        }

        /// <summary>
        /// Lays the images out in pairs: the first of a pair at the left of a row, the second right
        /// after it. With one image the canvas is that image's size. Example: a 250x400 grid and a
        /// 448x464 chart give width 250+448=698. heightCount starts at 400, and the taller chart
        /// adds 464 to it for 864, so the canvas is 698x864, with the grid at (0,0), the chart at
        /// (250,0) and the rest black from the Clear.
        /// </summary>
        private Bitmap Combine(List<Bitmap> images)
        {
            Bitmap combinedImage = null;
            int neededWidth;
            int neededHeight;
            int widthCount;
            int heightCount;
            int count;


            try
            {
                neededWidth = 0;
                neededHeight = 0;
                widthCount = 0;
                heightCount = 0;
                count = 0;
                if (images.Count == 1)
                {
                    neededWidth = images[0].Width;
                    neededHeight = images[0].Height;
                }
                else
                {
                    foreach (Bitmap bmp in images)
                    {
                        if (count == 0)
                        {
                            widthCount = widthCount + bmp.Width;
                            heightCount = bmp.Height;
                            count++;
                        }
                        else
                        {
                            if (bmp.Height > heightCount)
                            {
                                heightCount += bmp.Height;
                            }
                            neededHeight += heightCount;
                            widthCount = widthCount + bmp.Width;
                            if (widthCount > neededWidth)
                            {
                                neededWidth = widthCount;
                            }
                            widthCount = 0;
                            heightCount = 0;
                            count = 0;
                        }
                    }
                }

                combinedImage = new Bitmap(neededWidth, neededHeight);
                int widthIndex = 0;
                int heightIndex = 0;
                int heightCorrection = 0;
                count = 0;
                using (Graphics g = Graphics.FromImage(combinedImage))
                {
                    g.Clear(Color.Black);
                    foreach (Bitmap bmp in images)
                    {
                        g.DrawImage(bmp, new Rectangle(widthIndex, heightIndex, bmp.Width, bmp.Height));
                        widthIndex += bmp.Width;
                        if (count == 0)
                        {
                            heightCorrection = bmp.Height;
                            count = 1;
                        }
                        else
                        {
                            if (bmp.Height > heightCorrection)
                            {
                                heightIndex += bmp.Height;
                            }
                            else
                            {
                                heightIndex += heightCorrection;
                            }
                            widthIndex = 0;
                            heightCorrection = 0;
                            count = 0;
                        }
                    }
                }

                return combinedImage;


            }
            catch (Exception e)
            {
                if(combinedImage != null)
                {
                    combinedImage.Dispose();
                }
                throw e;
            }
            finally
            {
                // Every input bitmap is disposed whether combining succeeded or not, so callers
                // must not use the images they passed in; only the returned bitmap is theirs. On
                // failure, the partly drawn canvas is disposed before the exception is rethrown.
                foreach (Bitmap bmp in images)
                {
                    bmp.Dispose();
                }
            }
        }


        /// <summary>
        /// Raises ChartInitDone only when it has subscribers. Every call site runs on the UI
        /// thread.
        /// </summary>
        protected void OnInitDone()
        {
            if (ChartInitDone != null)
            {
                ChartInitDone();
            }
        }

        #region Domains

        /// <summary>
        /// The organization combo's selected value while the bar is visible, otherwise an empty
        /// string.
        /// </summary>
        string Domain
        {
            get
            {
                if (ShowFilters)
                {
                    return (string)cmbCustomer.SelectedValue;
                    
                }
                return "";
            }
        }

        /// <summary>
        /// Loads the domains seen between the settings' start and end dates and binds them to the
        /// combo; calling it again rebinds a fresh list. Without settings nothing loads and
        /// m_Domains stays null.
        /// </summary>
        private void LoadDomainsList()
        {
            if(ChartSetting != null)
            {
                m_Domains = TorleRenLogic.Instance().LoadDomains(ChartSetting.StartDate, ChartSetting.EndDate);
                cmbCustomer.DataSource = m_Domains;
            }

        }

        /// <summary>
        /// Each part runs once: the domain list while m_Domains is null, and the category picker
        /// while it has no categories. The guard on AvailableCategories also stops
        /// SelectedColorChanged from being subscribed twice.
        /// </summary>
        protected void InitDomain()
        {
            if (m_Domains == null)
            {
                LoadDomainsList();
            }

            if (cmbCategoryPicker.AvailableCategories == null)
            {
                IRuleManager manager = RuleManagerFactory.GetRuleManager();
                SortedList avilableCat = UIUtils.CreateInternalCategoryList(manager.InstalledCategories);
                cmbCategoryPicker.AvailableCategories = avilableCat;
                // The no-selection entry is chosen before the handler is attached, so this
                // assignment writes no rules.
                cmbCategoryPicker.SelectedCategory = InternalCategory.NO_SELECTION_CATEGORY;
                cmbCategoryPicker.SelectedColorChanged += cmbPriority_SelectedIndexChanged;
            }
            
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, so it runs only for user choices; code that sets
        /// SelectedIndex must call it itself, as the ignore branch does. It copies the domain into
        /// the settings, reselects that domain's priority and rebuilds the charts.
        /// </summary>
        private void cmbCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChartSetting.Domain = Domain;
            UpdateOrganization();
            UpdateChart();
        }

        /// <summary>
        /// Picking the ignore category marks the domain shown in the combo as ignored in the cache,
        /// reloads the list, selects its first entry and rebuilds for that domain. Any other
        /// category writes Email domain rules for the current domain, and a wait form's close
        /// delegate is passed to the rule update.
        /// </summary>
        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategoryPicker.SelectedCategory != null)
            {
                var category = cmbCategoryPicker.SelectedCategory;
                if (category == InternalCategory.IGNORE_CATEGORY)
                {
                    CacheManager cm = CacheManager.GetCacheManager();
                    cm.UpdateDomainIgnoreState(cmbCustomer.Text, true);

                    LoadDomainsList();
                    cmbCustomer.SelectedIndex = 0;
                    cmbCustomer_SelectedIndexChanged(this,null);
                    return;
                }
                
                // Because importance is compared rather than the category itself, picking another
                // category with the same importance writes nothing.
                if (iSelectedDomainPriority != category.Importance)
                {
                    PleaseWaitForm form = new PleaseWaitForm();
                    RuleDefinition[] apply = new[]
                                                 {
                                                     new RuleDefinition(AnalysisType.Email,null,category,RuleApplyTo.Domain,string.Empty, Domain),
                                                     new RuleDefinition(AnalysisType.Email,null,category,RuleApplyTo.Domain,string.Empty,Domain)
                                                 };

                    IRuleManager manager = RuleManagerFactory.GetRuleManager();
                    manager.UpdateRules(apply, form.CloseFormDel, true);
                    iSelectedDomainPriority = category.Importance;
                    form.InternalShowMe(FindForm());
                }
            }
        }

        /// <summary>
        /// Shows the priority stored for the current domain by taking the first rule returned for
        /// it and selecting the picker category with the same id. With no rules, or no matching id,
        /// the picker and iSelectedDomainPriority keep their previous values. Needs
        /// AvailableCategories to have been filled by InitDomain.
        /// </summary>
        private void UpdateOrganization()
        {
            IRuleManager manager = RuleManagerFactory.GetRuleManager();

            var rules = manager.GetRulesForDomains(new[] { Domain }, AnalysisType.Email);

            foreach (DictionaryEntry singleResult in cmbCategoryPicker.AvailableCategories)
            {
                if (rules.Count > 0)
                {
                    var category = (InternalCategory)singleResult.Value;
                    if (category.CategoryId == rules[0].Category.CategoryId)
                    {
                        iSelectedDomainPriority = category.Importance;
                        cmbCategoryPicker.SelectedCategory = category;
                        break;
                    }

                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container, which was also passed to the category
        /// picker's constructor, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The panels are added right, left, top, and WinForms docks the last-added control first.
        /// So pnlTop takes the top strip, pnlLeft the left 250 pixels below it, and pnlRight fills
        /// the rest. The DUMMY category stays the picker's selection until InitDomain replaces it
        /// with the no-selection entry.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            InternalCategory dummyCategory = new InternalCategory();
            pnlLeft = new Panel();
            pnlRight = new Panel();
            pnlTop = new Panel();
            label2 = new Label();
            cmbCategoryPicker = new TextColorPicker(components);
            pnlPadRight = new Panel();
            cmbCustomer = new ComboBox();
            label1 = new Label();
            panel1 = new Panel();
            saveFileDialog1 = new SaveFileDialog();
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printDialog1 = new PrintDialog();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLeft
            // 
            pnlLeft.BackColor = Color.White;
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Location = new Point(0, 44);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(250, 464);
            pnlLeft.TabIndex = 0;
            // 
            // pnlRight
            // 
            pnlRight.BackColor = Color.White;
            pnlRight.Dock = DockStyle.Fill;
            pnlRight.Location = new Point(250, 44);
            pnlRight.Name = "pnlRight";
            pnlRight.Size = new Size(448, 464);
            pnlRight.TabIndex = 1;
            // 
            // pnlTop
            // 
            pnlTop.BackColor = Color.White;
            pnlTop.Controls.Add(label2);
            pnlTop.Controls.Add(cmbCategoryPicker);
            pnlTop.Controls.Add(pnlPadRight);
            pnlTop.Controls.Add(cmbCustomer);
            pnlTop.Controls.Add(label1);
            pnlTop.Controls.Add(panel1);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(698, 44);
            pnlTop.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Right;
            label2.Font = new Font("Verdana", 8F);
            label2.Location = new Point(394, 10);
            label2.Margin = new Padding(5);
            label2.Name = "label2";
            label2.Padding = new Padding(0, 2, 5, 0);
            label2.Size = new Size(150, 15);
            label2.TabIndex = 3;
            label2.Text = "Set organization priority";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbCategoryPicker
            // 
            cmbCategoryPicker.AvailableCategories = null;
            cmbCategoryPicker.Dock = DockStyle.Right;
            cmbCategoryPicker.DrawMode = DrawMode.OwnerDrawFixed;
            cmbCategoryPicker.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategoryPicker.FormattingEnabled = true;
            cmbCategoryPicker.Location = new Point(544, 10);
            cmbCategoryPicker.Name = "cmbCategoryPicker";
            dummyCategory.CategoryId = "DUMMY";
            dummyCategory.Color = OlCategoryColor.olCategoryColorNone;
            dummyCategory.HasUpdated = false;
            dummyCategory.Importance = 0;
            dummyCategory.Name = "DUMMY";
            dummyCategory.ShortcutKey = OlCategoryShortcutKey.olCategoryShortcutKeyNone;
            cmbCategoryPicker.SelectedCategory = dummyCategory;
            cmbCategoryPicker.Size = new Size(142, 21);
            cmbCategoryPicker.TabIndex = 6;
            // 
            // pnlPadRight
            // 
            pnlPadRight.Dock = DockStyle.Right;
            pnlPadRight.Location = new Point(686, 10);
            pnlPadRight.Name = "pnlPadRight";
            pnlPadRight.Size = new Size(12, 34);
            pnlPadRight.TabIndex = 0;
            // 
            // cmbCustomer
            // 
            cmbCustomer.Dock = DockStyle.Left;
            cmbCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCustomer.FormattingEnabled = true;
            cmbCustomer.Location = new Point(207, 10);
            cmbCustomer.Name = "cmbCustomer";
            cmbCustomer.Size = new Size(130, 21);
            cmbCustomer.TabIndex = 0;
            cmbCustomer.SelectionChangeCommitted += cmbCustomer_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Left;
            label1.Font = new Font("Verdana", 8F);
            label1.Location = new Point(0, 10);
            label1.Margin = new Padding(5);
            label1.Name = "label1";
            label1.Padding = new Padding(5, 2, 5, 0);
            label1.Size = new Size(207, 15);
            label1.TabIndex = 2;
            label1.Text = "Select an organization to analyze";
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(698, 10);
            panel1.TabIndex = 4;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.Filter = "JPEG Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif|PNG Image|*.png";
            // 
            // printDialog1
            // 
            printDialog1.UseEXDialog = true;
            // 
            // ChartArea
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(pnlRight);
            Controls.Add(pnlLeft);
            Controls.Add(pnlTop);
            Name = "ChartArea";
            Size = new Size(698, 508);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

    }
}
