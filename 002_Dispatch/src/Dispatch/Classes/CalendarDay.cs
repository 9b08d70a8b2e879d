/*
 * Pairs a day number with the list of calendar events for that day.
 */
using Common.DTOs.Calendar;
using System.Collections.Generic;

namespace Dispatch.Classes
{
    public class CalendarDay
    {
        public int Day { get; set; }
        public List<CalendarEventDto> EventList { get; set; }
    }
}
