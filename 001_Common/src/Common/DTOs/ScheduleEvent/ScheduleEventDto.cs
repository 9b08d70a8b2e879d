/*
 * One scheduled event for an employee, with a TimeString built from its times for display and kept
 * out of the database mapping.
 */
using Common.DTOs.User;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.ScheduleEvent
{
    public class ScheduleEventDto
    {
        public UserNameDto Employee { get; set; }
        public int EmployeeType { get; set; }
        public DateTime EndDateTime { get; set; }
        public int EventType { get; set; }
        [NotMapped]
        public bool IsCurrentUser { get; set; }
        public int Location { get; set; }
        public int ScheduleEventId { get; set; }
        public DateTime StartDateTime { get; set; }
        [NotMapped]
        public string TimeString
        {
            get
            {
                // Event type 1 shows as OFF instead of a time range.
                if (EventType == 1)
                    return "OFF";
                else
                {
                    // Whole hours drop the minutes, so 9:00 AM to 5:30 PM becomes "9 AM-5:30 PM";
                    // the AM or PM marker follows the current culture.
                    string start = StartDateTime.Minute == 0 ? StartDateTime.ToString("h tt") : StartDateTime.ToString("h:mm tt");
                    string end = EndDateTime.Minute == 0 ? EndDateTime.ToString("h tt") : EndDateTime.ToString("h:mm tt");
                    return start + "-" + end;
                }
            }
        }
    }
}
