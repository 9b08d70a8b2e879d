/*
 * One calendar entry with an optional reminder time and an optional user.
 */
using System;

namespace Common.DTOs.Calendar;

public class CalendarEventDto
{
    public string Description { get; set; }
    public DateTime EventDateTime { get; set; }

    public int EventId { get; set; }

    /// <summary>
    /// All-day events show no time. Other events show a two-digit 12-hour time with AM/PM, such as
    /// 09:05 PM.
    /// </summary>
    public string EventTime => IsAllDayEvent ? string.Empty : EventDateTime.ToString("hh:mm tt");

    public bool IsAllDayEvent { get; set; }
    public int LocationId { get; set; }
    public DateTime? RemindDateTime { get; set; }
    public int? UserId { get; set; }
}
