/*
 * Sets an account's tow limit: the maximum count, whether counting is active and an optional start
 * time.
 */
using System;

namespace Common.DTOs.Account
{
    public class MaxTowsCountDto
    {
        public int AccountId { get; set; }

        public int MaxTowsCount { get; set; }

        public DateTime? StartTime { get; set; }

        public bool TowsCountActive { get; set; }
    }
}
