/*
 * Binding converter that wraps a page's image in a new Image element for display. Any non-null
 * value must be a PageViewModel or the cast throws. Null passes through unchanged, and ConvertBack
 * returns its input as is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace TorleRen.WPFClient.TransitionControl
{
    public class ImageSourceToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                var result = new Image() { Source = ((PageViewModel)value).Image };

                return result;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
