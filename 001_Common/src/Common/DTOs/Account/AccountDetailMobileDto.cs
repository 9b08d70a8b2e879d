/*
 * A view of one account's rules and its current hold state. Most members are plain values.
 * IsOnHold and OnHoldEndDateString are worked out on each read from the OnHolds list and are
 * marked NotMapped, so they are not treated as stored columns. Both read OnHolds directly, so that
 * list must be set before either one is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using Common.DTOs.OnHold;

namespace Common.DTOs.Account
{
    public class AccountDetailMobileDto
    {
        public int AccountId { get; set; }

        public List<AccountWarningDto> AccountWarnings { get; set; }

        public bool AllowMultipleDayRegistration { get; set; }

        public bool AllowVisitorCalls { get; set; }

        public string CallPatrol { get; set; }

        public bool CanCallAnytime { get; set; }

        public string Comments { get; set; }

        public bool ConsecutiveDays { get; set; }

        public string ContractNumber { get; set; }

        public decimal? CustomHeavyTowFee { get; set; }

        public decimal? CustomMediumHeavyStorageRate { get; set; }

        public decimal? CustomMediumTowFee { get; set; }

        public decimal? CustomStorageRate { get; set; }

        public decimal? CustomTowFee { get; set; }

        public bool EsEnteredDateIsToday { get; set; }

        public bool EsHasExtendedStay { get; set; }

        public bool EsUsePassOnly { get; set; }

        public bool FixedPeriod { get; set; }

        public bool? Inactive { get; set; }

        /// <summary>
        /// True when any hold covers the current local time. A missing StartDate counts as already
        /// started, a missing EndDate counts as never ending, and both bounds are inclusive.
        /// Example: a hold that started yesterday and has no end gives true, while one starting
        /// tomorrow gives false. An empty list gives false.
        /// </summary>
        [NotMapped]
        public bool IsOnHold
        {
            get { return OnHolds.Any(o => (!o.StartDate.HasValue || o.StartDate <= DateTime.Now) && (!o.EndDate.HasValue || o.EndDate >= DateTime.Now)); }
        }

        public bool IsPerUnit { get; set; }

        public int LocationId { get; set; }

        public int? MaxConsecutiveDays { get; set; }

        public int? MaximumCallsInPeriod { get; set; }

        public int MaxVisitorCallsPerNightPerUnit { get; set; }

        public int MaxVisitorVehiclesPerDay { get; set; }

        public string Nickname { get; set; }

        public DateTime? OnHoldEndDate { get; set; }

        /// <summary>
        /// Describes only the first hold in the list, whether or not it is the active one. It
        /// returns "UFN" when that hold's EndDate is null. Otherwise it returns "until " followed
        /// by the end as two-digit month/day/year, "@" and a 12-hour time with AM/PM. With no holds
        /// it returns an empty string.
        /// </summary>
        [NotMapped]
        // ReSharper disable once InconsistentNaming
        public string OnHoldEndDateString => OnHolds.Count > 0 ? OnHolds.First().EndDate == null ? "UFN" : "until " + OnHolds.First().EndDate.Value.ToString("MM/dd/yy @ h:mm tt") : string.Empty;

        public string OnHoldReason { get; set; }

        public List<OnHoldDto> OnHolds { get; set; }
        public DateTime? OnHoldStartDate { get; set; }

        public int PeriodLength { get; set; }

        public string PropertyAddress1 { get; set; }

        public string PropertyCity { get; set; }

        public string PropertyName { get; set; }

        public int? RollingPeriodDays { get; set; }

        public short? RouteNumber { get; set; }

        public string TowRulesCommentary { get; set; }

        public bool UnlimitedCalls { get; set; }

        public int? VisitorCallValidHours { get; set; }

        public DateTime? VisitorEndTime { get; set; }

        public bool VisitorNoPeriod { get; set; }

        public DateTime? VisitorStartTime { get; set; }

        public int? WeeklyStartDay { get; set; }
    }
}
