/*
 * Query input: a start date and the location ids to check for accounts on hold.
 */
using System;
using System.Collections.Generic;

namespace Common.DTOs.Account
{
    public class AccountsOnHoldAfterDateDto
    {
        public DateTime FromDate { get; set; }

        public List<int> Locations { get; set; }

    }
}
