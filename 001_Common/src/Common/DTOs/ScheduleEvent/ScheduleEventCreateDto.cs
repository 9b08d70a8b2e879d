/*
 * Request for creating schedule events from an employee type, an event type, a start date and a
 * list of employee shifts.
 */
using Common.Classes;
using System;
using System.Collections.Generic;

namespace Common.DTOs.ScheduleEvent
{
    public class ScheduleEventCreateDto
    {
        public int EmployeeType { get; set; }
        public int EventType { get; set; }
        /// <summary>
        /// Defaults to location 1 unless set.
        /// </summary>
        public int LocationId { get; set; } = 1;
        public List<EmployeeShift> Shifts { get; set; }
        public DateTime StartDate { get; set; }
    }
}
