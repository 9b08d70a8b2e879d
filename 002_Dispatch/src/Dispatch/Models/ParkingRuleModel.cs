/*
 * Describes one account's parking rule, with dates, a daily time window and a do-not-tow option,
 * and computes whether it applies now.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class ParkingRuleModel
    {
        public int AccountId { get; set; }
        public bool AddToDoNotTow { get; set; } = false;
        public int? DaysToAdd { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? EndTime { get; set; }
        public bool Inactive { get; set; } = false;
        public bool Is24Hours { get; set; } = false;

        /// <summary>
        /// Compares only the local time of day, not Inactive or the dates; ends are inclusive. When
        /// start is not before end the window wraps midnight: 22:00 to 06:00 is true at 23:30,
        /// false at 12:00; equal ends are true all day.
        /// </summary>
        [NotMapped]
        public bool IsActiveNow
        {
            get
            {
                if (Is24Hours) return true;
                if (!Is24Hours && (!StartTime.HasValue || !EndTime.HasValue)) return false;

                var currentTime = DateTime.Now.TimeOfDay;
                var start = StartTime.Value.TimeOfDay;
                var end = EndTime.Value.TimeOfDay;

                if (start < end)
                    return currentTime >= start && currentTime <= end;
                else // rule crosses midnight
                    return currentTime >= start || currentTime <= end;
            }
        }

        public string Notes { get; set; }
        public int ParkRuleId { get; set; }

        [NotMapped]
        public bool NotesVisible
        {
            get { return !string.IsNullOrWhiteSpace(Notes); }
        }

        public string RuleDescription { get; set; }
        public DateTime? StartDate { get; set; } 
        public DateTime? StartTime { get; set; }
    }
}
