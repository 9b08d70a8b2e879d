/*
 * Holds an account's property address, contract, on-hold window, tow-rule notes and visitor-call
 * settings as plain settable properties, while AccountNameOnlyModel carries just the id, location,
 * city and name of an account.
 */
using System;

namespace Dispatch.Models
{
    public class AccountModel
    {
        public int AccountId { get; set; }

        public bool AddOxcartFee { get; set; } = false;
        public bool AllowVisitorCalls { get; set; } = false;
        public string CallPatrol { get; set; }
        public bool CanCallAnytime { get; set; }

        public string Comments { get; set; }
        public string ContractNumber { get; set; }
        /// <summary>
        /// Nullable, so null is a third state separate from false; callers must not treat it as a
        /// plain bool.
        /// </summary>
        public bool? Inactive { get; set; }
        public DateTime? OnHoldEndDate { get; set; }
        public string OnHoldReason { get; set; }
        public DateTime? OnHoldStartDate { get; set; }
        public string PropertyAddress1 { get; set; }
        public string PropertyAddress2 { get; set; }
        public string PropertyCity { get; set; }
        public string PropertyCounty { get; set; }
        public string PropertyName { get; set; }
        public short? RouteNumber { get; set; }
        public string TowRulesCommentary { get; set; }

        public bool VisitorCallValidForExtended { get; set; } = false;
        /// <summary>
        /// Null means no hour count is set, as distinct from zero.
        /// </summary>
        public int? VisitorCallValidHours { get; set; }
        public DateTime? VisitorEndTime { get; set; }
    }

    public class AccountNameOnlyModel
    {
        public int AccountId { get; set; }
        public int LocationId { get; set; }
        public string PropertyCity { get; set; }
        public string PropertyName { get; set; }
    }
}
