/*
 * Search input for yard lists, made of an end date and an item count.
 */
using System;

namespace Common.DTOs.YardList
{
    public class YardListPaginatedSearchDto
    {
        public DateTime EndDate { get; set; }
        public int ItemCount { get; set; }
    }
}
