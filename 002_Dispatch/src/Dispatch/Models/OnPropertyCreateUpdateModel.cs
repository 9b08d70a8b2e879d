/*
 * An on-property job as sent to the server, plus an unmapped ScheduledDate label for display.
 */
using Common.DTOs.OnProperty;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class OnPropertyCreateUpdateModel : OnPropertyCreateUpdateDTO
    {
        [NotMapped]
        public string ScheduledDate
        {
            get
            {
                if (ScheduledDateTime is null) return "ASAP";
                // Whole days from today's midnight, truncated: tomorrow at 09:00 is 1.375, so 1
                // and "Tomorrow"; two days out shows as "Saturday, 03/14" style.
                int scheduleDiff = (int)((DateTime)ScheduledDateTime - DateTime.Today).TotalDays;
                return scheduleDiff switch
                {
                    0 => "Today",
                    1 => "Tomorrow",
                    _ => ((DateTime)ScheduledDateTime).ToString("dddd, MM/dd")
                };
            }
        }
    }
}
