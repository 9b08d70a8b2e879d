/*
 * An employee's vacation, with optional start and end dates and a location.
 */
using Common.DTOs.User;
using System;

namespace Common.DTOs.ScheduleEvent
{
    public class VacationDto
    {
        public UserNameDto Employee { get; set; }
        public int EmployeeType { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Defaults to location 1 unless set.
        /// </summary>
        public int Location { get; set; } = 1;
        public DateTime? StartDate { get; set; }
    }
}
