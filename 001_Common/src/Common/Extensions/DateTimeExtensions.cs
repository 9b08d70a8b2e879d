/*
 * Date helpers for month starts, the latest occurrence of a weekday, the Sunday on or before a
 * date, and DateOnly conversion.
 */
namespace Common.Extensions;

public static class DateTimeExtensions
{
    public static DateTime FirstDayOfMonth(this DateTime date)
    {
        return new DateTime(date.Year, date.Month, 1, 0, 0, 0);
    }

    /// <summary>
    /// Walks back from today's midnight at most six days to the given weekday, then adds hour
    /// hours. Asking for Monday on a Wednesday goes back two days, and a matching day returns
    /// today.
    /// </summary>
    public static DateTime GetLastOccurrenceOfDay(DayOfWeek dayOfWeek, int hour = 0)
    {
        var date = DateTime.Today;

        if (date.DayOfWeek == dayOfWeek)
        {
            return DateTime.Today.AddHours(hour);
        }

        while (date.DayOfWeek != dayOfWeek)
        {
            date = date.AddDays(-1);
        }

        return date.AddHours(hour);
    }

    /// <summary>
    /// Same walk starting from endDate, but endDate's time of day is kept, so hour is added on top
    /// of that time.
    /// </summary>
    public static DateTime GetLastOccurrenceOfDay(DayOfWeek dayOfWeek, DateTime endDate, int hour = 0)
    {
        if (endDate.DayOfWeek == dayOfWeek)
        {
            return endDate.AddHours(hour);
        }

        var date = endDate;
        while (date.DayOfWeek != dayOfWeek)
        {
            date = date.AddDays(-1);
        }

        return date.AddHours(hour);
    }

    /// <summary>
    /// Returns the input unchanged when it is already the 1st. Otherwise it steps forward to the
    /// next 1st and keeps the time, so 30 Jan gives 1 Feb.
    /// </summary>
    public static DateTime GetNextBeginningOfMonth(this DateTime dateTime)
    {
        var date = dateTime;
        while (date.Day != 1)
        {
            date = date.AddDays(1);
        }

        return date;
    }

    public static DateTime GetSundayBefore(this DateTime date)
    {
        // DayOfWeek runs from 0 for Sunday to 6, so the modulo leaves it unchanged. Wednesday
        // steps back 3 days, a Sunday returns itself, and the time of day is kept.
        var daysSinceSunday = ((int)date.DayOfWeek + 7) % 7;
        return date.AddDays(-daysSinceSunday);
    }

    /// <summary>
    /// The inner call binds to DateOnly's own ToDateTime(TimeOnly), not to this extension, and
    /// gives midnight.
    /// </summary>
    public static DateTime ToDateTime(this DateOnly date)
    {
        return date.ToDateTime(TimeOnly.MinValue);
    }
}
