// Compile-only stand-in for Telerik's chart parts (Telerik.Windows.Controls.Charting) as 006
// uses them: the default view with its title, legend and chart area, the axes, data series and
// points, series definitions, series mappings, the 3D camera extension and filter descriptors.
// WPF never runs here, so nothing is laid out or rendered; the objects only hold what is set.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.Charting
{
    public enum MarkerShape { None, Rectangle }

    public enum SpinAxis { None, Both }

    public enum LegendDisplayMode { None, SeriesLabel, DataPointLabel }

    public enum InteractivityScope { None, Item, Series }

    public enum AxisLayoutMode { Auto, AllLabelsOnOneLevel }

    public enum DataPointMember { None, XValue, XCategory, YValue }

    public class ChartDefaultView : Control
    {
        private readonly ChartTitle _ChartTitle = new ChartTitle();
        private readonly ChartLegend _ChartLegend = new ChartLegend();
        private readonly ChartArea _ChartArea = new ChartArea();

        public ChartTitle ChartTitle { get { return _ChartTitle; } }

        public ChartLegend ChartLegend { get { return _ChartLegend; } }

        public ChartArea ChartArea { get { return _ChartArea; } }

        public Dock ChartLegendPosition { get; set; }
    }

    public class ChartTitle : ContentControl
    {
        public static readonly DependencyProperty OuterBorderThicknessProperty =
            DependencyProperty.Register("OuterBorderThickness", typeof(Thickness), typeof(ChartTitle));

        public Thickness OuterBorderThickness
        {
            get { return (Thickness)GetValue(OuterBorderThicknessProperty); }
            set { SetValue(OuterBorderThicknessProperty, value); }
        }
    }

    public class ChartLegend : ItemsControl
    {
        public MarkerShape LegendItemMarkerShape { get; set; }
    }

    public class ChartLegendItem : ContentControl
    {
    }

    public class ChartArea : Control
    {
        private readonly AxisX _AxisX = new AxisX();
        private readonly AxisY _AxisY = new AxisY();
        private readonly DataSeriesCollection _DataSeries = new DataSeriesCollection();
        private readonly ChartExtensionCollection _Extensions = new ChartExtensionCollection();

        public AxisX AxisX { get { return _AxisX; } }

        public AxisY AxisY { get { return _AxisY; } }

        public DataSeriesCollection DataSeries { get { return _DataSeries; } }

        public ChartExtensionCollection Extensions { get { return _Extensions; } }

        /// <summary>The text shown when no series has points.</summary>
        public string NoDataString { get; set; }

        public bool SmartLabelsEnabled { get; set; }
    }

    public abstract class Axis : Control
    {
        protected Axis()
        {
            AutoRange = true;
            LabelStep = 1;
        }

        public string Title { get; set; }

        public string DefaultLabelFormat { get; set; }

        public bool AutoRange { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public double Step { get; set; }

        public int LabelStep { get; set; }
    }

    public class AxisX : Axis
    {
        private readonly TickPointCollection _TickPoints = new TickPointCollection();

        public bool IsDateTime { get; set; }

        public double LabelRotationAngle { get; set; }

        public AxisLayoutMode LayoutMode { get; set; }

        /// <summary>The ticks of the laid-out axis; nothing is laid out here, so it stays empty.</summary>
        public TickPointCollection TickPoints { get { return _TickPoints; } }
    }

    public class AxisY : Axis
    {
    }

    public class TickPoint
    {
        public string Label { get; set; }
    }

    public class TickPointCollection : Collection<TickPoint>
    {
    }

    public class DataPoint
    {
        public DataPoint()
        {
        }

        public DataPoint(string xCategory, double yValue)
        {
            XCategory = xCategory;
            YValue = yValue;
        }

        public string XCategory { get; set; }

        public double YValue { get; set; }

        public string LegendLabel { get; set; }

        public object Tooltip { get; set; }
    }

    /// <summary>The points of one series and how they are drawn.</summary>
    public class DataSeries : ObservableCollection<DataPoint>
    {
        public SeriesDefinition Definition { get; set; }
    }

    public class DataSeriesCollection : ObservableCollection<DataSeries>
    {
    }

    public class SeriesAppearanceSettings
    {
        public Cursor Cursor { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }
    }

    public class InteractivitySettings
    {
        public InteractivityScope HoverScope { get; set; }

        public InteractivityScope SelectionScope { get; set; }
    }

    /// <summary>The kind of series (bar, pie, spline...) and its labels, tooltips and look.</summary>
    public abstract class SeriesDefinition
    {
        private readonly SeriesAppearanceSettings _Appearance = new SeriesAppearanceSettings();
        private readonly InteractivitySettings _InteractivitySettings = new InteractivitySettings();

        public bool ShowItemLabels { get; set; }

        public bool ShowItemToolTips { get; set; }

        public string ItemLabelFormat { get; set; }

        public string ItemToolTipFormat { get; set; }

        public LegendDisplayMode LegendDisplayMode { get; set; }

        public SeriesAppearanceSettings Appearance { get { return _Appearance; } }

        public InteractivitySettings InteractivitySettings { get { return _InteractivitySettings; } }
    }

    public class BarSeriesDefinition : SeriesDefinition
    {
    }

    public class Bar3DSeriesDefinition : SeriesDefinition
    {
    }

    public class StackedBarSeriesDefinition : SeriesDefinition
    {
    }

    public class PieSeriesDefinition : SeriesDefinition
    {
    }

    public class Pie3DSeriesDefinition : SeriesDefinition
    {
    }

    public class SplineSeriesDefinition : SeriesDefinition
    {
    }

    /// <summary>The drawn bar series of a chart area.</summary>
    public class BarSeries : Control
    {
    }

    /// <summary>A label drawn on a series item; its fill is styled through FillProperty.</summary>
    public class SeriesItemLabel : ContentControl
    {
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(SeriesItemLabel));

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
    }

    /// <summary>Maps a field of the items in RadChart.ItemsSource to a member of the data points.</summary>
    public class ItemMapping
    {
        public ItemMapping()
        {
        }

        public ItemMapping(string fieldName, DataPointMember dataPointMember)
        {
            FieldName = fieldName;
            DataPointMember = dataPointMember;
        }

        public string FieldName { get; set; }

        public DataPointMember DataPointMember { get; set; }
    }

    public class ItemMappingCollection : ObservableCollection<ItemMapping>
    {
    }

    /// <summary>Builds one series from the collection at CollectionIndex of RadChart.ItemsSource.</summary>
    public class SeriesMapping
    {
        private readonly ItemMappingCollection _ItemMappings = new ItemMappingCollection();

        public int CollectionIndex { get; set; }

        public string ChartAreaName { get; set; }

        public string LegendLabel { get; set; }

        public SeriesDefinition SeriesDefinition { get; set; }

        public ItemMappingCollection ItemMappings { get { return _ItemMappings; } }
    }

    public class SeriesMappingCollection : ObservableCollection<SeriesMapping>
    {
    }

    public abstract class ChartExtension
    {
    }

    public class ChartExtensionCollection : ObservableCollection<ChartExtension>
    {
    }

    /// <summary>Lets the user turn and zoom a 3D chart area with the mouse.</summary>
    public class CameraExtension : ChartExtension
    {
        public bool ZoomEnabled { get; set; }

        public SpinAxis SpinAxis { get; set; }

        /// <summary>The angles, in degrees, the camera has been turned by so far.</summary>
        public double AngleX { get; private set; }

        public double AngleY { get; private set; }

        public void RotateX(double angle)
        {
            AngleX += angle;
        }

        public void RotateY(double angle)
        {
            AngleY += angle;
        }
    }

    /// <summary>Keeps only the items whose Member compares with Value by Operator.</summary>
    public class ChartFilterDescriptor
    {
        public ChartFilterDescriptor()
        {
        }

        public ChartFilterDescriptor(string member, Type memberType, FilterOperator filterOperator, object value)
        {
            Member = member;
            MemberType = memberType;
            Operator = filterOperator;
            Value = value;
        }

        public string Member { get; set; }

        public Type MemberType { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }
    }

    public class ChartFilterDescriptorCollection : ObservableCollection<ChartFilterDescriptor>
    {
    }
}
