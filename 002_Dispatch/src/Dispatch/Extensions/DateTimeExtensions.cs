namespace Dispatch.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Whether the time of day of <paramref name="date"/> is later than that of <paramref name="time"/> (an
        /// account's visitor end time is a time of day, whatever date it carries).
        /// </summary>
        public static bool IsAfter(this DateTime date, DateTime time)
        {
            return date.TimeOfDay > time.TimeOfDay;
        }

        /// <summary>
        /// The day of the month as 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th ... 21st.
        /// </summary>
        public static string ToOrdinalDayString(this DateTime date)
        {
            var day = date.Day;
            var suffix = (day % 100) is 11 or 12 or 13
                ? "th"
                : (day % 10) switch
                {
                    1 => "st",
                    2 => "nd",
                    3 => "rd",
                    _ => "th"
                };

            return $"{day}{suffix}";
        }
    }
}
