using System;
using System.Windows;
using System.Windows.Controls;
using TorleRen.Client.WPFClient;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;

namespace TorleRen.WPFClient
{
    /// <summary>
    /// The analytics window's toolbar: the date range of the reports (the last week, month or two
    /// months up to now) and the export, chart type, settings and purchase buttons. The chart type
    /// buttons are enabled by the kind of chart shown (UISettings).
    /// </summary>
    public partial class TopPane : UserControl
    {
        private static readonly int[] RANGE_DAYS = { 7, 30, 60 };
        private const int DEFAULT_RANGE_INDEX = 1;

        private DateTime _SelectedStartTime;
        private DateTime _SelectedEndTime;

        public delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs e);
        public delegate void ToolbarButtonClickedHandler(ToolbarButton button);

        /// <summary>
        /// Happens when the user picks another date range.
        /// </summary>
        public event SelectionChangedHandler DateSelectionUpdated;

        /// <summary>
        /// Happens when a toolbar button is clicked.
        /// </summary>
        public event ToolbarButtonClickedHandler ToolbarButtonClicked;

        public TopPane()
        {
            this.InitializeComponent();

            itemOneWeek.Content = ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1WEEK);
            itemOneMonth.Content = ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_1MONTH);
            itemTwoMonths.Content = ResourceManager.GetString(ResourcesStrings.TIME_PERIOD_2MONTH);

            btnSave.Content = ResourceManager.GetString(ResourcesStrings.SAVE_CHART);
            btnPrint.Content = ResourceManager.GetString(ResourcesStrings.PRINT_CHART);
            btnCopy.Content = ResourceManager.GetString(ResourcesStrings.COPY_CHART);
            btnSendTo.Content = ResourceManager.GetString(ResourcesStrings.EMAIL_CHART);
            btnPie.Content = ResourceManager.GetString(ResourcesStrings.PIE_CHART);
            btnPie3D.Content = ResourceManager.GetString(ResourcesStrings.PIE_CHART_3D);
            btnBar.Content = ResourceManager.GetString(ResourcesStrings.BAR_CHART);
            btnHorizontalBar.Content = ResourceManager.GetString(ResourcesStrings.HORIZONTAL_BAR_CHART);
            btnTrend.Content = ResourceManager.GetString(ResourcesStrings.TREND_CHART);
            btnTrendWithArea.Content = ResourceManager.GetString(ResourcesStrings.TREND_CHART_WITH_AREA);
            btnSettings.Content = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SETTINGS);
            btnPurchase.Content = ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_PURCHASE_NOW);

            SetRange(RANGE_DAYS[DEFAULT_RANGE_INDEX]);
            UISettings = null;
        }

        /// <summary>
        /// Selects the default range (the last month). Called before the window subscribes to
        /// DateSelectionUpdated, so this first selection reloads nothing.
        /// </summary>
        public void Init()
        {
            cmbDateRange.SelectedIndex = DEFAULT_RANGE_INDEX;
        }

        public DateTime SelectedStartTime
        {
            get { return _SelectedStartTime; }
        }

        public DateTime SelectedEndTime
        {
            get { return _SelectedEndTime; }
        }

        /// <summary>
        /// The settings of the chart shown: pie buttons for column and pie charts, trend buttons
        /// for trend charts, bar buttons for both. With no settings no chart type can be chosen.
        /// </summary>
        public ChartUISettings UISettings
        {
            set
            {
                bool columnOrPie = false;
                bool trend = false;
                if (value != null)
                {
                    ChartUIType type = value.UIType;
                    columnOrPie = type == ChartUIType.Column || type == ChartUIType.Column3D || type == ChartUIType.Pie
                        || type == ChartUIType.Pie3D || type == ChartUIType.PieAndTrend;
                    trend = type == ChartUIType.Trend || type == ChartUIType.SeriesColumn || type == ChartUIType.PieAndTrend;
                }

                btnPie.IsEnabled = btnPie3D.IsEnabled = columnOrPie;
                btnBar.IsEnabled = btnHorizontalBar.IsEnabled = columnOrPie || trend;
                btnTrend.IsEnabled = btnTrendWithArea.IsEnabled = trend;
            }
        }

        /// <summary>
        /// The range ends now and starts the given number of days before.
        /// </summary>
        private void SetRange(int days)
        {
            _SelectedEndTime = DateTime.Now;
            _SelectedStartTime = _SelectedEndTime - new TimeSpan(days, 0, 0, 0);
        }

        private void cmbDateRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbDateRange.SelectedIndex < 0)
            {
                return;
            }

            SetRange(RANGE_DAYS[cmbDateRange.SelectedIndex]);

            if (DateSelectionUpdated != null)
            {
                DateSelectionUpdated(this, e);
            }
        }

        /// <summary>
        /// Each button carries its ToolbarButton in its Tag.
        /// </summary>
        private void ToolbarButton_Click(object sender, RoutedEventArgs e)
        {
            if (ToolbarButtonClicked != null)
            {
                ToolbarButtonClicked((ToolbarButton)((Button)sender).Tag);
            }
        }
    }
}
