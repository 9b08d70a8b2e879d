/*
 * Optional start and end dates plus a search term, passed together as one filter.
 */
using System;

namespace Common.DTOs.EmailLog
{
    public class DateRangeSearchDto
    {
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string SearchTerm { get; set; } = string.Empty;
        public DateTime? StartDate { get; set; }
    }
}
