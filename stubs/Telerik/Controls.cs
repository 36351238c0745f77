// Compile-only stand-in for the Telerik WPF controls (Telerik.Windows.Controls) as 006 uses them
// in C# and XAML: RadChart, RadOutlookBar/RadOutlookBarItem, RadRadioButton, RadBusyIndicator,
// RadTransitionControl and the theme types. WPF never runs here, so nothing is rendered: each
// control derives from the nearest WPF base and carries only the members 006 sets or reads.
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.TransitionControl;

namespace Telerik.Windows.Controls
{
    /// <summary>A look for the controls; the stand-in keeps no resources.</summary>
    public class Theme
    {
    }

    public class Office_BlueTheme : Theme
    {
    }

    public static class StyleManager
    {
        /// <summary>The theme the controls created afterwards take.</summary>
        public static Theme ApplicationTheme { get; set; }
    }

    public class RadRadioButton : RadioButton
    {
    }

    public class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }

    /// <summary>The navigation bar: a selector whose items are RadOutlookBarItems.</summary>
    public class RadOutlookBar : Selector
    {
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is RadOutlookBarItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadOutlookBarItem();
        }
    }

    public class RadOutlookBarItem : HeaderedContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = Selector.IsSelectedProperty.AddOwner(typeof(RadOutlookBarItem));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }

    /// <summary>Shows its content, changing it with the given transition over the given time.</summary>
    public class RadTransitionControl : ContentControl
    {
        public static readonly DependencyProperty TransitionProperty =
            DependencyProperty.Register("Transition", typeof(TransitionProvider), typeof(RadTransitionControl));

        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.Register("Duration", typeof(TimeSpan), typeof(RadTransitionControl), new PropertyMetadata(TimeSpan.Zero));

        public TransitionProvider Transition
        {
            get { return (TransitionProvider)GetValue(TransitionProperty); }
            set { SetValue(TransitionProperty, value); }
        }

        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }
    }

    /// <summary>
    /// The chart: its default view (title, legend, chart area), series either added to the chart
    /// area directly or built through SeriesMappings from ItemsSource, and an item style hook.
    /// </summary>
    public class RadChart : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(RadChart));

        private readonly ChartDefaultView _DefaultView = new ChartDefaultView();
        private readonly SeriesMappingCollection _SeriesMappings = new SeriesMappingCollection();
        private readonly ChartFilterDescriptorCollection _FilterDescriptors = new ChartFilterDescriptorCollection();

        public ChartDefaultView DefaultView { get { return _DefaultView; } }

        public SeriesMappingCollection SeriesMappings { get { return _SeriesMappings; } }

        public ChartFilterDescriptorCollection FilterDescriptors { get { return _FilterDescriptors; } }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>Called for each item the chart styles (bar, slice, label, legend item).</summary>
        public Func<Control, Style, DataPoint, DataSeries, Style> CreateItemStyleDelegate { get; set; }

        /// <summary>Writes the chart as it is drawn now to the stream as a PNG image.</summary>
        public void ExportToImage(Stream stream)
        {
            RenderTargetBitmap bitmap = new RenderTargetBitmap(Math.Max(1, (int)ActualWidth), Math.Max(1, (int)ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
