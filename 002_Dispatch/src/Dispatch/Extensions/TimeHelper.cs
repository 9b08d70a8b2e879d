/*
 * Splits a nullable date-time into the two pickers' values, joins them back, and finds a month's
 * last day or a time rounded up.
 */
namespace Dispatch.Extensions
{
    /// <summary>
    /// The forms edit a date and a time in two pickers; these split and join them.
    /// </summary>
    public static class TimeHelper
    {
        public static (DateTime date, DateTime time) DateAndTimeFromDate(DateTime? dateTime)
        {
            // A null value becomes now, so a new form starts at the current date and time.
            var value = dateTime ?? DateTime.Now;

            return (value.Date, value);
        }

        public static DateTime DateTimeFromDateAndTime(DateTime? date, DateTime? time)
        {
            // A null date gives year 1 (DateTime.MinValue's date); a null time gives midnight.
            return date.GetValueOrDefault().Date + (time?.TimeOfDay ?? TimeSpan.Zero);
        }

        public static DateTime LastDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        public static DateTime RoundUp(this DateTime dateTime, int minutes)
        {
            var interval = TimeSpan.FromMinutes(minutes).Ticks;

            // Ceiling division on ticks, keeping Kind: 10:07 with 15 minutes gives 10:15, while
            // 10:15 stays 10:15; 0 minutes throws DivideByZeroException.
            return new DateTime((dateTime.Ticks + interval - 1) / interval * interval, dateTime.Kind);
        }
    }
}
