/*
 * Turns a DataGridRow into its 1-based row number for display. As a markup extension, it hands
 * every XAML use one shared instance.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Dispatch.Converters
{
    public class RowToIndexConverter : MarkupExtension, IValueConverter
    {
        private static RowToIndexConverter converter;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // GetIndex is zero-based, so the first row shows 1. Any value that is not a row gives
            // -1.
            return value is DataGridRow row && row is not null ? (row.GetIndex() + 1) : -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The static field is created on first use and then returned to every later caller.
            if (converter is not null)
                return converter;
            converter = new();
            return converter;
        }
    }
}
