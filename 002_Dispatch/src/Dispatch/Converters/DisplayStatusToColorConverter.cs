/*
 * Turns a display-status string into a background brush for a binding. Each of five known statuses
 * gets its own light colour. Any other string gets white, and a value that is not a string is
 * returned unchanged. A new brush is created on every call. Converting back is not supported, so
 * the converter suits one-way bindings only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Dispatch.Converters
{
    public class DisplayStatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string status)
            {
                // Matching is exact and case-sensitive, so "assigned" falls to the white default.
                switch (status)
                {
                    case "Assigned":
                        return new SolidColorBrush(Color.FromRgb(202, 235, 171));
                    case "Not Assigned":
                        return new SolidColorBrush(Color.FromRgb(242, 241, 182));
                    case "Future Request":
                        return new SolidColorBrush(Color.FromRgb(237, 237, 237));
                    case "Needs to Be Stickered":
                        return new SolidColorBrush(Color.FromRgb(250, 220, 172));
                    case "Stickered":
                        return new SolidColorBrush(Color.FromRgb(202, 224, 227));
                    default:
                        return new SolidColorBrush(Colors.White);
                }
            }
            // Null and other non-string values pass through untouched rather than being given a
            // brush.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
