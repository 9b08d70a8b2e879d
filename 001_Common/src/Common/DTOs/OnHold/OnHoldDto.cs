/*
 * Data holder for an account hold, with an optional start and end window and a computed check of
 * whether the hold is active now.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.OnHold
{
    public class OnHoldDto
    {
        public int AccountId { get; set; }
        public DateTime? EndDate { get; set; }

        [NotMapped]
        public bool IsCurrentlyActive
        {
            get
            {
                // A missing bound counts as open, so a null start and a null end always give true;
                // for example, a start of yesterday with a null end is active.
                if (StartDate == null || StartDate <= DateTime.Now)
                    if (EndDate is null || EndDate >= DateTime.Now)
                        return true;

                return false;
            }
        }

        public int OnHoldId { get; set; }
        public bool PassesOnly { get; set; }
        public string Reason { get; set; }
        public DateTime? StartDate { get; set; }
    }
}
