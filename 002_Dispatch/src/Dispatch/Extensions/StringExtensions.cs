namespace Dispatch.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The first characters of a text, as many as fit a form's field.
        /// </summary>
        public static string First(this string value, int length)
        {
            return value == null || value.Length <= length ? value : value.Substring(0, length);
        }

        public static bool IsNumeric(this string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(char.IsDigit);
        }

        /// <summary>
        /// The last six characters of a VIN, as the yard and the reports know a vehicle by.
        /// </summary>
        public static string LastSix(this string value)
        {
            return value == null || value.Length <= 6 ? value : value.Substring(value.Length - 6);
        }

        /// <summary>
        /// A vehicle year typed with two digits as four (95 -> 1995, 05 -> 2005: a year after next year's is of the
        /// last century); anything else as it was typed.
        /// </summary>
        public static string ToFourDigitYearString(this string year)
        {
            if (year == null || year.Trim().Length != 2 || !year.Trim().IsNumeric())
            {
                return year;
            }

            var twoDigits = int.Parse(year.Trim());
            var century = twoDigits <= (DateTime.Today.Year + 1) % 100 ? 2000 : 1900;

            return (century + twoDigits).ToString();
        }

        /// <summary>
        /// The text without its spaces, tabs and line breaks (a plate as typed with a space).
        /// </summary>
        public static string RemoveWhitespace(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// A ten-digit phone number as (555) 555-0100; anything else as it was typed.
        /// </summary>
        public static string ToPhoneNumberFormat(this string phoneNumber)
        {
            if (phoneNumber == null)
            {
                return null;
            }

            var digits = new string(phoneNumber.Where(char.IsDigit).ToArray());

            if (digits.Length == 11 && digits[0] == '1')
            {
                digits = digits.Substring(1);
            }

            return digits.Length == 10 ? $"({digits[..3]}) {digits[3..6]}-{digits[6..]}" : phoneNumber;
        }

        /// <summary>
        /// A PascalCase name as words: InvoiceAndPictures as "Invoice And Pictures".
        /// </summary>
        public static string ToWords(this string value)
        {
            return value == null ? null : System.Text.RegularExpressions.Regex.Replace(value, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
