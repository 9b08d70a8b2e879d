using System;

namespace Common.DTOs.ScheduleEvent
{
    public class ScheduleEventDeleteDto
    {
        public int Days { get; set; }
        public DateTime StartDate { get; set; }
    }
}
