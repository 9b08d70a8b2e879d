/*
 * An employee type, an event type and a start and end date, sent together as one query.
 */
using System;

namespace Common.DTOs.ScheduleEvent
{
    public class ScheduleEventByTypeDto
    {
        public int EmployeeType { get; set; }
        public DateTime EndDate { get; set; }
        public int EventType { get; set; }
        public DateTime StartDate { get; set; }
    }
}
