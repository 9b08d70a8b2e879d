using Dispatch.Extensions;
using System;
using System.Windows.Data;

namespace Dispatch.Converters
{
    /// <summary>
    /// Formats a phone-number string into groups of three digits, then the rest, for display.
    /// ConvertBack hands the value back as it is.
    /// </summary>
    public class PhoneNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and non-string values both become an empty string.
            if (value is null || value is not string phoneNumber)
                return string.Empty;
            phoneNumber = phoneNumber.Replace(" ", string.Empty);
            // After spaces are removed, a string that is not numeric is returned as the original
            // value, spaces included.
            if (!phoneNumber.IsNumeric())
                return value;
            int length = phoneNumber.Length;
            // For example, "3125551234" gives "312 555 1234", "31255" gives "312 55", and "312" is
            // returned as is.
            return length <= 3 ? phoneNumber : length <= 6 ? $"{phoneNumber.Substring(0, 3)} {phoneNumber.Substring(3)}" : $"{phoneNumber.Substring(0, 3)} {phoneNumber.Substring(3, 3)} {phoneNumber.Substring(6)}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
    }
}
