/*
 * Data holder for an account's parking rule, plus IsActiveNow, which checks the current time of
 * day against the rule's hours.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.ParkingRule
{
    public class ParkingRuleDto
    {
        public int AccountId { get; set; }
        public bool AddToDoNotTow { get; set; }
        public int? DaysToAdd { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? EndTime { get; set; }
        public bool Inactive { get; set; }
        public bool Is24Hours { get; set; }
        [NotMapped]
        public bool IsActiveNow
        {
            get
            {
                if (Is24Hours is true)
                    return true;
                else if (Is24Hours is false)
                {
                    // A rule that is not 24-hour is never active unless both its start and end
                    // times are set.
                    if (StartTime is null || EndTime is null) return false;
                }

                TimeSpan now = DateTime.Now.TimeOfDay;
                // Only the time-of-day parts of StartTime and EndTime are compared, and their
                // dates are ignored.
                TimeSpan start = (TimeSpan)StartTime.Value.TimeOfDay;
                TimeSpan end = (TimeSpan)EndTime.Value.TimeOfDay;

                // A start later than the end spans midnight: a rule from 22:00 to 06:00 is active
                // at 23:00 and at 05:00 but not at 12:00.
                if (start < end)
                    return now >= start && now <= end;
                else
                    return now >= start || now <= end;
            }
        }
        public string Notes { get; set; }
        public int ParkRuleId { get; set; }
        public string RuleDescription { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? StartTime { get; set; }
    }
}
