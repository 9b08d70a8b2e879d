/*
 * One do-not-tow entry for a list view, with NotMapped display strings for its end date and
 * status. Status derives a single label from the dates and the plates and permit flags. It checks
 * cases in a fixed order, and the first match wins.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.DoNotTow;

public class DoNotTowListDto
{
    public int Distance { get; set; }
    public int DntId { get; set; }
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// UFN entries show nothing. Other entries show the end as month/day with no year, and a null
    /// end formats default(DateTime).
    /// </summary>
    [NotMapped]
    public string EndDateString => UntilFurtherNotice ? string.Empty : EndDate.GetValueOrDefault().ToString("MM/dd");

    public string License { get; set; }

    public bool PermitOnly { get; set; }
    public bool PlatesOnly { get; set; }

    public DateTime? StartDate { get; set; }

    [NotMapped]
    public string Status
    {
        get
        {
            // A start after today outranks every other case, UFN included; a null start compares
            // false and passes on.
            if (!UntilFurtherNotice && StartDate > DateTime.Today.Date)
            {
                return "Not Yet";
            }

            // Expired needs an end on or after the code's fixed cutoff date and at least two days
            // in the past. Example: with today as day 10, an end on day 8 gives day 9, which is
            // before day 10, so Expired; an end on day 9 gives day 10, so not Expired.
            if (!UntilFurtherNotice && EndDate != null && EndDate >= new DateTime(2010, 1, 1) && EndDate.Value.AddDays(1).Date < DateTime.Today.Date)
            {
                return "Expired";
            }

            // The flag labels come before UFN and DNT, so a UFN entry with PlatesOnly shows
            // "Plates Only".
            if (PlatesOnly && !PermitOnly)
            {
                return "Plates Only";
            }

            if (PermitOnly && !PlatesOnly)
            {
                return "Permit Only";
            }

            if (PermitOnly && PlatesOnly)
            {
                return "Permit/Plates Only";
            }

            // A null EndDate compares false here, so a non-UFN entry with no end falls through to
            // the empty result.
            if (UntilFurtherNotice || EndDate < new DateTime(2010, 1, 1))
            {
                return "UFN";
            }

            // Any non-null end that reaches this point is on or after the cutoff and not Expired,
            // so it always gives DNT.
            if (!UntilFurtherNotice && EndDate != null && EndDate.Value.AddDays(1) >= DateTime.Today.Date)
            {
                return "DNT";
            }

            return string.Empty;
        }
    }

    public bool UntilFurtherNotice { get; set; }
    public string VehicleMake { get; set; }
    public string VehicleModel { get; set; }
}
