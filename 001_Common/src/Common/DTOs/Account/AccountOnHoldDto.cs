/*
 * One account's hold data: a single start/end pair and reason beside the full OnHolds list, plus
 * the location. Nothing here reconciles the single pair with the list.
 */
using System;
using System.Collections.Generic;

using Common.DTOs.Location;
using Common.DTOs.OnHold;

namespace Common.DTOs.Account
{
    public class AccountOnHoldDto
    {
        public int AccountId { get; set; }

        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }

        public DateTime? OnHoldEndDate { get; set; }

        public string OnHoldReason { get; set; }

        public List<OnHoldDto> OnHolds { get; set; }


        public DateTime? OnHoldStartDate { get; set; }


        public string PropertyName { get; set; }
    }
}
