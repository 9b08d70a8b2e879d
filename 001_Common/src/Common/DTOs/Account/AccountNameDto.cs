/*
 * A summary of one account: billing options, custom rates, the related location and police
 * department, and its list of holds. Two members are computed on read and marked NotMapped:
 * IsOnHold checks the holds against the current time, and NameAndCity joins the property name and
 * city for display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

using Common.DTOs.Location;
using Common.DTOs.OnHold;
using Common.DTOs.Police;

namespace Common.DTOs.Account
{
    public class AccountNameDto
    {
        public int AccountId { get; set; }

        public string AccountPassword { get; set; }

        public bool AddOxcartFee { get; set; }

        public bool AllowAddAddress { get; set; }

        public string CallPatrol { get; set; }

        public string ContractNumber { get; set; }

        public decimal? CustomHeavyTowFee { get; set; }

        public decimal? CustomMediumHeavyStorageRate { get; set; }

        public decimal? CustomMediumTowFee { get; set; }

        public decimal? CustomStorageRate { get; set; }

        public decimal? CustomTowFee { get; set; }

        public bool HasUnits { get; set; }

        public bool? Inactive { get; set; }

        /// <summary>
        /// Walks OnHolds and returns true at the first hold whose window contains the current time.
        /// Unlike the LINQ check in AccountDetailMobileDto, it accepts a null list.
        /// </summary>
        [NotMapped]
        public bool IsOnHold
        {
            get
            {
                // A missing list means there are no holds, so the account is not on hold.
                if (OnHolds == null)
                {
                    return false;
                }

                // Read once, so every hold is tested against the same instant.
                var now = DateTime.Now;
                foreach (var onHold in OnHolds)
                {
                    // Skips a hold that has not started yet; a null StartDate counts as already
                    // started. Example: a hold starting an hour from now is skipped.
                    if (onHold.StartDate.HasValue && !(now >= onHold.StartDate))
                    {
                        continue;
                    }

                    // Skips a hold that has already ended. A null EndDate means the hold has no
                    // end, and an end equal to now still counts.
                    if (onHold.EndDate.HasValue && !(now <= onHold.EndDate))
                    {
                        continue;
                    }

                    return true;
                }

                return false;
            }
        }

        public LocationNameDto Location { get; set; }

        public int LocationId { get; set; }

        public string ManagementCompany { get; set; }

        /// <summary>
        /// Plain concatenation turns a null name or city into empty text, so a missing city gives
        /// text that ends in a comma and a space.
        /// </summary>
        [NotMapped]
        public string NameAndCity => PropertyName + ", " + PropertyCity;

        public DateTime? OnHoldEndDate { get; set; }

        public List<OnHoldDto> OnHolds { get; set; }

        public DateTime? OnHoldStartDate { get; set; }

        public PoliceDepartmentNameDto PoliceDepartment { get; set; }

        public string PropertyAddress1 { get; set; }

        public string PropertyCity { get; set; }

        public string PropertyName { get; set; }

        public string RequiredAction { get; set; }

        public bool SendInvoice { get; set; }

        public bool SendOwnerInfo { get; set; }

        public bool SendPictures { get; set; }

        public bool SupressReason { get; set; }

        public bool UseCustomRates { get; set; }

        /// <summary>
        /// Starts with an empty handler, so invoking the event never finds null, even with no
        /// subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, args) => { };
    }
}
