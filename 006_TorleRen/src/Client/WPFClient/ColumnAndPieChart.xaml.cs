/*
 * Builds a Telerik chart from a caller's DataTable and shows it as a flat or 3D column chart or a
 * flat or 3D pie chart. Init stores the table and field names and calls SetupChart. SetupChart
 * clears the series, picks a series definition from the UI type in the stored ChartUISettings, and
 * adds one data point per row of the filtered data. SwitchUIView and the toggle button change that
 * UI type and rebuild through the same SetupChart path. For 3D views a timer adds a mouse-driven
 * camera extension two seconds later, and pie views may install a per-item style delegate that
 * colors slices from installed categories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Data;
using TorleRen.WPFClient;
using TorleRen.Utils;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using BarSeries = Telerik.Windows.Controls.Charting.BarSeries;
using System.Windows.Input;
using System.IO;
using Telerik.Windows.Data;
using System.Windows.Threading;



namespace TorleRen.Client.WPFClient
{
    /// <summary>
    /// Interaction logic for ColumnAndPieChart.xaml
    /// </summary>
    public partial class ColumnAndPieChart : UserControl
    {
        /// <summary>
        /// Signature used by the ChartUpdated event declared near the end of the class.
        /// </summary>
        public delegate void ChartUpdatedHandler(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu);

        /// <summary>
        /// Row limit passed to DataUtil.FilterData for the column views; pie views pass
        /// MAX_SLICES_TO_DISPLAY instead.
        /// </summary>
        private const int MAX_BARS_TO_DISPLAY = 9;
        private const int MAX_SLICES_TO_DISPLAY = 20;
        /// <summary>
        /// Stored by Init and null until then; SetupChart, SwitchUIView and RadButton_Click all
        /// read its UIType, so they assume Init has already run with data.
        /// </summary>
        protected ChartUISettings _chartUISettings;
        protected TorleRen.Utils.Enums.ChartColoringModel _coloringModel;
        private string m_XField = "";
        private string m_YField = "";
        private string m_IDField = "";
        /// <summary>
        /// The caller's table, kept by reference; every rebuild reads it again.
        /// </summary>
        private DataTable m_Data = null;
        /// <summary>
        /// Filled only under ColorByUserByPriority, from the rule manager's answer for the row IDs.
        /// </summary>
        private List<RuleDefinition> _rules = null;
        /// <summary>
        /// Installed categories, which GetColorForItem searches by a point's X category name to
        /// find its color.
        /// </summary>
        protected Hashtable _installedCategories = null;
        /// <summary>
        /// Read only by the pie branch of SetupChart, so a new value takes effect at the next pie
        /// rebuild.
        /// </summary>
        protected bool _showLegend = true;



        /// <summary>
        /// One timer shared by all 3D rebuilds; timer_Tick stops it after its first tick.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

        public ColumnAndPieChart()
        {
            InitializeComponent();
            timer.Tick += new EventHandler(timer_Tick);

            // Categories are fetched once here, before any chart is built.
            IRuleManager ruleMgr = RuleManagerFactory.GetRuleManager();
            _installedCategories = ruleMgr.InstalledCategories;

            // Dark blue-grey title bar with white text; the lines below remove its border and
            // padding and fix its font and height.
            Color barBackground = Color.FromArgb(255, 15, 30, 53);
            Color barForeground = Color.FromArgb(255, 255, 255, 255);

            // chart title
            this.radChart1.DefaultView.ChartTitle.Background = new SolidColorBrush(barBackground);
            this.radChart1.DefaultView.ChartTitle.Foreground = new SolidColorBrush(barForeground);

            this.radChart1.DefaultView.ChartTitle.BorderThickness = new Thickness(0, 0, 0, 0);
            this.radChart1.DefaultView.ChartTitle.OuterBorderThickness = new Thickness(0, 0, 0, 0);
            this.radChart1.DefaultView.ChartTitle.Padding = new Thickness(0, 0, 0, 0);

            this.radChart1.DefaultView.ChartTitle.FontFamily = new FontFamily("Verdana");
            this.radChart1.DefaultView.ChartTitle.FontWeight = FontWeights.Normal;
            this.radChart1.DefaultView.ChartTitle.FontSize = 10.5;
            this.radChart1.DefaultView.ChartTitle.Height = 22;
            this.radChart1.DefaultView.ChartTitle.Margin = new Thickness(0, 0, 0, 0);
            this.radChart1.DefaultView.ChartTitle.VerticalContentAlignment = VerticalAlignment.Center;


            // legend settings
            this.radChart1.DefaultView.ChartLegendPosition = Dock.Bottom;

            this.radChart1.DefaultView.ChartLegend.LegendItemMarkerShape = MarkerShape.Rectangle;



            this.radChart1.DefaultView.ChartArea.AxisX.LabelRotationAngle = (double)(30);


            this.radChart1.DefaultView.ChartArea.NoDataString = ResourceManager.GetString(TorleRen.Utils.Enums.ResourcesStrings.NO_AVAILABLE_DATA);

            this.radChart1.DefaultView.ChartArea.Margin = new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Renders the chart into an in-memory image and returns it as a GDI+ Bitmap. The position
        /// is reset to 0 so Image.FromStream reads from the start, and the stream is left open, as
        /// Image.FromStream needs it for the bitmap's lifetime.
        /// </summary>
        public System.Drawing.Bitmap ExportChart()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            radChart1.ExportToImage(stream);
            stream.Position = 0;

            System.Drawing.Bitmap b = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

            return b;
        }

        /// <summary>
        /// Write-only; the value goes straight to the chart title's content.
        /// </summary>
        public string ChartTitle
        {
            set
            {
                this.radChart1.DefaultView.ChartTitle.Content = value;
            }
        }

        public string AxisXTitle
        {
            set
            {
                this.radChart1.DefaultView.ChartArea.AxisX.Title = value;
            }
        }
        public string AxisYTitle
        {
            set
            {
                this.radChart1.DefaultView.ChartArea.AxisY.Title = value;
            }
        }
        /// <summary>
        /// Read by SetupChart's pie branch and by GetColorForItem, so it must be set before the
        /// chart is built to affect coloring.
        /// </summary>
        public TorleRen.Utils.Enums.ChartColoringModel ColoringModel
        {
            get
            {
                return _coloringModel;
            }
            set
            {
                _coloringModel = value;
            }
        }

        /// <summary>
        /// Returns before storing anything when the table is null or has no rows, so an earlier
        /// chart and its settings stay as they were. Otherwise it keeps the settings, field names
        /// and table, then builds the chart at once.
        /// </summary>
        public void Init(ChartUISettings chartUISettings, DataTable tblData, string XField, string YField, string IDField)
        {
            if (tblData == null || tblData.Rows.Count == 0)
            {
                return;
            }


            _chartUISettings = chartUISettings;
            m_XField = XField;
            m_YField = YField;
            m_IDField = IDField;



            m_Data = tblData;
            // This adds a column to the caller's own table, once: the same table may come again
            // to refresh the chart.
            if (!m_Data.Columns.Contains("FormatedXField"))
                m_Data.Columns.Add("FormatedXField", typeof(string));

            if (tblData.Rows.Count == 0)
            {
                return;
            }

            SetupChart();
        }

        /// <summary>
        /// Overwrites the stored UI type and rebuilds from the stored table; it dereferences
        /// _chartUISettings, so a prior Init with data is required.
        /// </summary>
        public void SwitchUIView(TorleRen.Utils.Enums.ChartUIType view)
        {
            _chartUISettings.UIType = view;
            SetupChart();
        }

        public bool ShowLegend
        {
            set {
                _showLegend = value;
            }
        }
        

        /// <summary>
        /// Rebuilds the whole chart from m_Data. Existing series are cleared first, so repeated
        /// calls do not stack series. Unlisted UI types fall into the column branch through the
        /// default label. Any exception is rethrown as a new exception with the message "Failed to
        /// init chart" and the original as its inner exception.
        /// </summary>
        private void SetupChart()
        {
            DataTable gData = null;
            DataView dataView = null;
            DataPoint point = null;

            this.radChart1.DefaultView.ChartArea.DataSeries.Clear();

            try
            {

                if (m_Data != null && m_Data.Rows.Count > 0)
                {
                    switch (_chartUISettings.UIType)
                    {
                        case TorleRen.Utils.Enums.ChartUIType.Column:
                        case TorleRen.Utils.Enums.ChartUIType.Column3D:
                        default:

                            // Asks DataUtil for at most MAX_BARS_TO_DISPLAY rows, grouped by the X
                            // field and ordered descending on the Y field.
                            gData = DataUtil.FilterData(m_Data, m_XField, MAX_BARS_TO_DISPLAY, m_YField, "DESC");

                            dataView = new DataView(gData);

                            DataSeries iItem;
                            iItem = new DataSeries();
                            // Every type except Column3D, including any that reached the default
                            // label, gets flat bars.
                            if (_chartUISettings.UIType != TorleRen.Utils.Enums.ChartUIType.Column3D)
                            {
                                iItem.Definition = new BarSeriesDefinition();
                            }
                            else
                            {
                                iItem.Definition = new Bar3DSeriesDefinition();
                            }

                            iItem.Definition.ShowItemLabels = true;
                            iItem.Definition.ShowItemToolTips = true;
                            iItem.Definition.Appearance.Cursor = Cursors.Hand;
                            this.radChart1.DefaultView.ChartArea.DataSeries.Add(iItem);

                            // i counts points so that, in the 3D view, each existing X tick point
                            // is labelled with the matching category name; points past the current
                            // tick count get no manual label.
                            int i = 0;
                            foreach (System.Data.DataRow dataRow in dataView.ToTable().Rows)
                            {
                                point = new DataPoint(dataRow[m_XField].ToString(), Convert.ToDouble(dataRow[m_YField]));
                                iItem.Add(point);

                                if (_chartUISettings.UIType == TorleRen.Utils.Enums.ChartUIType.Column3D)
                                {
                                    if (i < this.radChart1.DefaultView.ChartArea.AxisX.TickPoints.Count)
                                    {
                                        this.radChart1.DefaultView.ChartArea.AxisX.TickPoints[i].Label = point.XCategory;
                                    }

                                    i++;
                                }
                            }


                            // The camera extension is not added here; timer_Tick adds it two
                            // seconds later.
                            if (_chartUISettings.UIType == TorleRen.Utils.Enums.ChartUIType.Column3D)
                            {
                                timer.Interval = TimeSpan.FromSeconds(2.0);
                                timer.Start();
                            }
                            break;
                        case TorleRen.Utils.Enums.ChartUIType.Pie:
                        case TorleRen.Utils.Enums.ChartUIType.Pie3D:


                            // Pie views take up to MAX_SLICES_TO_DISPLAY rows from the same
                            // filter, ordered descending on Y.
                            gData = DataUtil.FilterData(m_Data, m_XField, MAX_SLICES_TO_DISPLAY, m_YField, "DESC");

                            // Legend visibility is set only here, so the column branch leaves
                            // whatever the last pie rebuild chose.
                            if (!_showLegend)
                            {
                                this.radChart1.DefaultView.ChartLegend.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                this.radChart1.DefaultView.ChartLegend.Visibility = Visibility.Visible;
                            }


                            dataView = new DataView(gData);

                            DataSeries item;
                            item = new DataSeries();
                            // Flat pies show item labels, while 3D pies hide them and keep the
                            // legend and tool tips.
                            if (_chartUISettings.UIType == TorleRen.Utils.Enums.ChartUIType.Pie)
                            {
                                PieSeriesDefinition pieDef = new PieSeriesDefinition();
                                item.Definition = pieDef;
                                item.Definition.ShowItemLabels = true;
                            }
                            else
                            {
                                Pie3DSeriesDefinition pieDef = new Pie3DSeriesDefinition();
                                item.Definition = pieDef;

                                item.Definition.ShowItemLabels = false;
                            }


                            this.radChart1.DefaultView.ChartArea.DataSeries.Add(item);

                            item.Definition.ShowItemToolTips = true;

                            // Legend entries show each point's LegendLabel, which the loop below
                            // sets to the X value.
                            item.Definition.LegendDisplayMode = LegendDisplayMode.DataPointLabel;
                            item.Definition.Appearance.Cursor = Cursors.Hand;
                            // Labels show each slice's share of the total in p0 percent form, so a
                            // slice holding 3 of a total of 12 reads 25%.
                            item.Definition.ItemLabelFormat = "#%{p0}";

                            foreach (System.Data.DataRow dataRow in dataView.ToTable().Rows)
                            {
                                point = new DataPoint(dataRow[m_XField].ToString(), Convert.ToDouble(dataRow[m_YField]));
                                point.LegendLabel = dataRow[m_XField].ToString();
                                point.Tooltip = dataRow[m_XField].ToString();
                                item.Add(point);
                            }



                            if (_chartUISettings.UIType == TorleRen.Utils.Enums.ChartUIType.Pie3D)
                            {
                                timer.Interval = TimeSpan.FromSeconds(2.0);
                                timer.Start();
                            }

                            // Only the pie branch calls this, so a column rebuild keeps any style
                            // delegate a pie rebuild installed earlier.
                            GetDataForSpecialColoringModels();

                            break;
                    }

                }
            }
            catch (Exception exp)
            {
                throw new Exception("Failed to init chart", exp);
            }
        }
        

        #region Rotate 3D Extensions
        /// <summary>
        /// Stops the timer so it fires once per start, then adds a new camera extension to the
        /// chart area; a failure is logged and not rethrown.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                timer.Stop();
                
                this.radChart1.DefaultView.ChartArea.Extensions.Add(Generate3DRotationWithMouse());
                

                
            }
            catch (Exception exp)
            {
                LogWriter.GetLogger().WriteError("PleaseWaitControl timer_Tick Failed", exp);
            }
        }

        /// <summary>
        /// Camera with zoom on, spin allowed about both axes, and a starting turn of 10 about X and
        /// 10 about Y.
        /// </summary>
        private Telerik.Windows.Controls.Charting.CameraExtension Generate3DRotationWithMouse()
        {
           
            Telerik.Windows.Controls.Charting.CameraExtension extension = new Telerik.Windows.Controls.Charting.CameraExtension();
            extension.ZoomEnabled = true;
            extension.SpinAxis = Telerik.Windows.Controls.Charting.SpinAxis.Both;
            extension.RotateX(10);
            extension.RotateY(10);
            return extension;
        }

        #endregion
        /// <summary>
        /// Toggles between flat views: Column becomes Pie, and every other type, including Pie and
        /// both 3D types, becomes Column. It needs _chartUISettings from Init.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (_chartUISettings.UIType == TorleRen.Utils.Enums.ChartUIType.Column)
            {
                _chartUISettings.UIType = TorleRen.Utils.Enums.ChartUIType.Pie;
            }
            else
            {
                _chartUISettings.UIType = TorleRen.Utils.Enums.ChartUIType.Column;
            }
            SetupChart();
        }

        /// <summary>
        /// Under ColorByUserByPriority it gathers the ID field of every row of the unfiltered
        /// m_Data in row order. It then asks the rule manager for those users' rules under the
        /// settings' analysis type, keeps them in _rules, and installs the style delegate. Under
        /// ColorByPriority it only installs the delegate; other models leave the chart's delegate
        /// unchanged.
        /// </summary>
        private void GetDataForSpecialColoringModels()
        {
            if (_coloringModel == TorleRen.Utils.Enums.ChartColoringModel.ColorByUserByPriority)
            {
                IRuleManager ruleMgr = RuleManagerFactory.GetRuleManager();

                string[] itemIDs = new string[m_Data.Rows.Count];
                int i = 0;
                foreach (DataRow row in m_Data.Rows)
                {
                    itemIDs[i] = row[m_IDField].ToString();
                    i++;
                }

                _rules = ruleMgr.GetRulesForUsers(itemIDs, _chartUISettings.AnalysisType);

                radChart1.CreateItemStyleDelegate = BuildCustomItemStyleForPie;
            }
            if (_coloringModel == TorleRen.Utils.Enums.ChartColoringModel.ColorByPriority)
            {
                radChart1.CreateItemStyleDelegate = BuildCustomItemStyleForPie;
            }
        }

        /// <summary>
        /// Returns RoyalBlue unless the model is ColorByPriority and a point is given. In that case
        /// the point's X category name is looked up among the installed categories and that
        /// category's color is converted to a WPF color. Under ColorByUserByPriority this method
        /// therefore returns RoyalBlue for every item.
        /// </summary>
        private Color GetColorForItem(DataPoint point)
        {
            Color color = Colors.RoyalBlue;
            
            if (_coloringModel == TorleRen.Utils.Enums.ChartColoringModel.ColorByPriority &&
                point != null)
            {
                InternalCategory iCategory = WPFUIUtils.FindInternalCategoryFromName(_installedCategories, point.XCategory);

                // translate Category coloring rule to Media Color
                return WPFUIUtils.ConvertOlCategoryColorToMediaColor(iCategory.Color);
            }


            return color;
        }

        /// <summary>
        /// Style delegate the chart calls per item. It derives a new style from the one passed in
        /// and adds a single fill setter with the color from GetColorForItem, choosing the fill
        /// property by item type.
        /// </summary>
        private Style BuildCustomItemStyleForPie(Control item, Style style, DataPoint dataPoint, DataSeries dataSeries)
        {
            var customStyle = new Style(style.TargetType);
            customStyle.BasedOn = style;

            //set the color
            Brush currentBrushColor = new SolidColorBrush(GetColorForItem(dataPoint));
            customStyle.Setters.Add(new Setter(RetrieveDependencyProperty(item), currentBrushColor));

            return customStyle;
        }


        /// <summary>
        /// Item labels use SeriesItemLabel.FillProperty; legend items and every other control use
        /// Shape.FillProperty.
        /// </summary>
        private DependencyProperty RetrieveDependencyProperty(Control item)
        {
            if (item is SeriesItemLabel)
            {
                return SeriesItemLabel.FillProperty;
            }
            else if (item is ChartLegendItem)
            {
                return Shape.FillProperty;
            }
            else return Shape.FillProperty;
        }

        public event ChartUpdatedHandler ChartUpdated;
        #region Window Methods
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Drops any camera extensions added by timer_Tick when the control unloads.
        /// </summary>
        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (radChart1.DefaultView.ChartArea.Extensions.Count > 0)
            {
                radChart1.DefaultView.ChartArea.Extensions.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Caps the chart's height at the control's new height on each resize.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.radChart1.MaxHeight = e.NewSize.Height;
        }
    }

}
