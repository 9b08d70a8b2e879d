/*
 * Plain data holder: an account id, a date and two include flags, passed together as one request.
 */
using System;

namespace Common.DTOs.DoNotTow
{
    public class DoNotTowExtendExpirationsDto
    {
        public int AccountId { get; set; }
        public DateTime ExtendedDate { get; set; }
        public bool IncludeExpired { get; set; }
        public bool IncludeFutureDates { get; set; }
    }
}
