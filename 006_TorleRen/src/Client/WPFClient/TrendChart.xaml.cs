/*
 * Draws one or more date-based series on a Telerik chart, either as spline lines or as columns.
 * Init stores the settings and field names. Each AddSeries call keeps its DataView and name and,
 * through HandleAddSeries, adds a series mapping and a table copy to _ChartData at the same index.
 * Bind hands _ChartData to the chart and fixes the X axis range and label step from each table's
 * first and last row dates. SwitchUIView clears mappings and tables, replays every stored view and
 * binds again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TorleRen.WPFClient;
using TorleRen.Utils;
using TorleRen.Common;
using TorleRen.Outlook.Logic;
using Telerik.Windows.Controls.Charting;
using System.IO;
using BarSeries = Telerik.Windows.Controls.Charting.BarSeries;

namespace TorleRen.Client.WPFClient
{
    /// <summary>
    /// Interaction logic for TrendChart.xaml
    /// </summary>
    public partial class TrendChart : System.Windows.Controls.UserControl
    {
        public delegate void ChartUpdatedHandler(object sender, TorleRen.WPFClient.ChartUpdatedArgs cu);


        /// <summary>
        /// Set true once any added view has rows; nothing in this class sets it back.
        /// </summary>
        private bool bHasRecords = false;






        /// <summary>
        /// Read in HandleAddSeries, so it must be set before AddSeries for a series to take its
        /// category color.
        /// </summary>
        protected TorleRen.Utils.Enums.ChartColoringModel _coloringModel;
        /// <summary>
        /// Installed categories, searched by series name to find a series color.
        /// </summary>
        protected Hashtable _installedCategories = null;



        protected ChartUISettings _chartUISettings;


        /// <summary>
        /// Renders the chart into an in-memory image, rewinds the stream so Image.FromStream reads
        /// from the start, and returns the GDI+ Bitmap with the stream left open, as
        /// Image.FromStream needs.
        /// </summary>
        public System.Drawing.Bitmap ExportChart()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            radChart1.ExportToImage(stream);
            stream.Position = 0;

            System.Drawing.Bitmap b = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);

            return b;
        }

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
        /// Applies legend visibility to the chart at once, with no rebuild needed.
        /// </summary>
        public bool ShowLegend
        {
            set {
                if (value)
                {
                    radChart1.DefaultView.ChartLegend.Visibility = Visibility.Visible;
                }
                else
                {
                    radChart1.DefaultView.ChartLegend.Visibility = Visibility.Collapsed;
                }
            }
        }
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

        #region Private Memebers

        /// <summary>
        /// Three parallel lists at matching indices: _ChartData holds the table copies bound to the
        /// chart, _DataView the source views and _DataViewNames their names. SwitchUIView rebuilds
        /// _ChartData from the other two.
        /// </summary>
        private List<DataTable> _ChartData = new List<DataTable>();
        private List<DataView> _DataView = new List<DataView>();
        private List<String> _DataViewNames = new List<String>();


        private string m_strXField = "";
        private string m_strYField = "";

        /// <summary>
        /// Index of the last mapping added; -1 means none yet, so the first HandleAddSeries assigns
        /// CollectionIndex 0.
        /// </summary>
        private int _SeriesIndex = -1;

        #endregion
        public TrendChart()
        {
            InitializeComponent();

            radChart1.DefaultView.ChartArea.SmartLabelsEnabled = true;


            // X values are dates, labelled with the current culture's short date pattern.
            this.radChart1.DefaultView.ChartArea.AxisX.IsDateTime = true;



            ((Axis)this.radChart1.DefaultView.ChartArea.AxisX).DefaultLabelFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;


            this.radChart1.DefaultView.ChartArea.AxisX.LabelRotationAngle = (double)(30);
            this.radChart1.DefaultView.ChartArea.AxisX.LayoutMode = AxisLayoutMode.AllLabelsOnOneLevel;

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

            
            this.radChart1.DefaultView.ChartArea.NoDataString = ResourceManager.GetString(TorleRen.Utils.Enums.ResourcesStrings.NO_AVAILABLE_DATA);

            IRuleManager ruleMgr = RuleManagerFactory.GetRuleManager();
            _installedCategories = ruleMgr.InstalledCategories;
        }

        #region IChartUI

        /// <summary>
        /// Only stores the settings and field names. It must run before AddSeries, because
        /// HandleAddSeries reads the UI type and both fields.
        /// </summary>
        public void Init(ChartUISettings chartUISettings, string XField, string YField)
        {
            _chartUISettings = chartUISettings;
            m_strXField = XField;
            m_strYField = YField;
        }

        /// <summary>
        /// Does nothing before Init. Otherwise it resets the mappings, series index, items source
        /// and _ChartData. It then re-adds every stored view in its original order, so mapping
        /// indices again match table positions, and calls Bind.
        /// </summary>
        public void SwitchUIView(TorleRen.Utils.Enums.ChartUIType view)
        {
            if(_chartUISettings == null)
            {
                return;
            }
            _chartUISettings.UIType = view;


            this.radChart1.SeriesMappings.Clear();
            _SeriesIndex = -1;
            this.radChart1.ItemsSource = null;

            _ChartData.Clear();

            int i = 0;
            foreach (DataView data in _DataView)
            {
                HandleAddSeries(data, _DataViewNames[i]);
                i++;
            }

            Bind();
        }

        #endregion

        /// <summary>
        /// Keeps the view and name for later SwitchUIView replays and adds its series now; the
        /// chart shows it only after Bind.
        /// </summary>
        public void AddSeries(DataView view, string strName)
        {
            if (view.Count > 0)
            {
                bHasRecords = true;
            }

            _DataView.Add(view);
            _DataViewNames.Add(strName);

            HandleAddSeries(view, strName);
        }

        /// <summary>
        /// Binds all tables, then reads each non-empty table's first and last X values as its start
        /// and end, so rows are expected in date order. Through GetLowerOrHigherDate, maxStartDate
        /// ends as the earliest start and minEndDate as the latest end. The axis is fixed to that
        /// span with step 1. If no table has rows, both stay DateTime.MinValue and the span is zero
        /// days.
        /// </summary>
        public void Bind()
        {
            this.radChart1.ItemsSource = _ChartData;

            DateTime maxStartDate = DateTime.MinValue;
            DateTime minEndDate = DateTime.MinValue;

            foreach (DataTable table in _ChartData)
            {
                if (table.Rows.Count > 0)
                {
                    DateTime startDate = Convert.ToDateTime(table.Rows[0][m_strXField].ToString());
                    DateTime endDate = Convert.ToDateTime(table.Rows[table.Rows.Count - 1][m_strXField].ToString());

                    maxStartDate = GetLowerOrHigherDate(maxStartDate, startDate, false);
                    minEndDate = GetLowerOrHigherDate(minEndDate, endDate, true);
                }
            }

            (this.radChart1.DefaultView.ChartArea.AxisX).AutoRange = false;
            (this.radChart1.DefaultView.ChartArea.AxisX).MinValue = maxStartDate.ToOADate() ;
            (this.radChart1.DefaultView.ChartArea.AxisX).MaxValue = minEndDate.ToOADate() ;
            (this.radChart1.DefaultView.ChartArea.AxisX).Step = 1;

            TimeSpan t = minEndDate.Subtract(maxStartDate);

            // Label step from the span in whole days: under 20 gives 1, 20 to 44 gives 2, and 45
            // or more gives 3. For example, a 30-day span gets LabelStep 2.
            int days = t.Days;
            if(days < 20)
            {
                this.radChart1.DefaultView.ChartArea.AxisX.LabelStep = 1;
            }
            if(days >=20 && days < 45)
            {
                this.radChart1.DefaultView.ChartArea.AxisX.LabelStep = 2;
            }
            if(days >= 45)
            {
                this.radChart1.DefaultView.ChartArea.AxisX.LabelStep = 3;
            }
        }

        /// <summary>
        /// Returns the later date when returnHigher is true, else the earlier, and treats
        /// DateTime.MinValue as unset. With the first value unset, the second is returned whatever
        /// returnHigher is. Equal dates return date2 when asking for the higher and date1 when
        /// asking for the lower.
        /// </summary>
        private DateTime GetLowerOrHigherDate(DateTime date1, DateTime date2, bool returnHigher)
        {
            if (date1 == DateTime.MinValue)
            {
                return date2;
            }
            if (date2 == DateTime.MinValue)
            {
                return date1;
            }

            int result = date1.CompareTo(date2);

            if (returnHigher)
            {
                if (result > 0)
                {
                    return date1;
                }
                else
                {
                    return date2;
                }
            }
            else
            {
                if (result > 0)
                {
                    return date2;
                }
                else
                {
                    return date1;
                }
            }
        }
        #region Private Methods

        /// <summary>
        /// Adds one series mapping whose CollectionIndex is the next _SeriesIndex. The view's table
        /// copy is appended to _ChartData at the end, so the mapping's index points at that table.
        /// Trend and any unlisted type draw splines, and SeriesColumn draws bars.
        /// </summary>
        private void HandleAddSeries(DataView view, string strName)
        {
            SeriesMapping mapping = new SeriesMapping();
            mapping.CollectionIndex = _SeriesIndex = (++_SeriesIndex);
            mapping.ChartAreaName = strName;
            mapping.LegendLabel = strName;



            switch (_chartUISettings.UIType)
            {
                case TorleRen.Utils.Enums.ChartUIType.Trend:
                default:
                    {
                        mapping.SeriesDefinition = new SplineSeriesDefinition();
                        break;
                    }
                case TorleRen.Utils.Enums.ChartUIType.SeriesColumn:
                    {
                        mapping.SeriesDefinition = new BarSeriesDefinition();
                        break;
                    }
            }

            // Hover and selection act on the whole series rather than on a single point.
            mapping.SeriesDefinition.InteractivitySettings.HoverScope = InteractivityScope.Series;
            mapping.SeriesDefinition.InteractivitySettings.SelectionScope = InteractivityScope.Series;

            //Add ItemMappings to the SeriesMapping collection.
            //These mappings are used to map properties from CLR objects (such as 'Value') to data point members
            //that can be understood by the Chart (such as 'YValue').
            mapping.ItemMappings.Add(new ItemMapping(m_strXField, DataPointMember.XValue));
            mapping.ItemMappings.Add(new ItemMapping(m_strYField, DataPointMember.YValue));


            //Show tooltips near data points in the Chart.
            mapping.SeriesDefinition.ShowItemToolTips = true;
            // Tool tips show the point's X value as a short date.
            mapping.SeriesDefinition.ItemToolTipFormat = "#X{d}";


            mapping.SeriesDefinition.ShowItemLabels = true;
            this.radChart1.SeriesMappings.Add(mapping);

            //default colors to installed categories
            if (_coloringModel == TorleRen.Utils.Enums.ChartColoringModel.ColorByPriority)
            {
                //map chart categories to installed categories
               InternalCategory category = WPFUIUtils.FindInternalCategoryFromName(_installedCategories, strName);

               //translate to media color
               System.Windows.Media.Color color = WPFUIUtils.ConvertOlCategoryColorToMediaColor(category.Color);
               System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);

               // Fill and stroke both take the category brush, so lines and columns carry the
               // category color.
               mapping.SeriesDefinition.Appearance.Fill = brush; 
               mapping.SeriesDefinition.Appearance.Stroke = brush; 
            }


            // ToTable copies the view's current rows into a new table, so later changes reach the
            // chart only when SwitchUIView rebuilds from the stored views.
            _ChartData.Add(view.ToTable());
        }
        #endregion
        public event ChartUpdatedHandler ChartUpdated;
    }
}
