/*
 * A date range, a location and a flag for zero-tow accounts, sent together as one query.
 */
using System;

namespace Common.DTOs.Tow
{
    public class TowsByAccountSearchDto
    {
        public DateTime EndDate { get; set; }
        public bool IncludeZeroTowAccounts { get; set; }
        public int LocationId { get; set; }
        public DateTime StartDate { get; set; }
    }
}
