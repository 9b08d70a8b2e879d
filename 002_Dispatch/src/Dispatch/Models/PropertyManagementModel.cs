/*
 * Holds one property-management record with its address, company, contact, location, active flag
 * and linked accounts. The class attribute has the PropertyChanged library raise change
 * notification from each property setter.
 */
using Common.DTOs.Account;
using PropertyChanged;
using System.Collections.Generic;

namespace Dispatch.Models
{
    [AddINotifyPropertyChangedInterface]
    public class PropertyManagementModel
    {
        public List<AccountNameDto> Accounts { get; set; }
        /// <summary>
        /// Nullable, so an unset active state stays distinct from false.
        /// </summary>
        public bool? Active { get; set; }
        public int LocationId { get; set; }
        public int ManagementId { get; set; }
        public string PropertyAddress1 { get; set; }
        public string PropertyAddress2 { get; set; }
        public string PropertyCity { get; set; }
        public string PropertyCompany { get; set; }
        public string PropertyContactFirstName { get; set; }
        public string PropertyContactLastName { get; set; }
        public string PropertyState { get; set; }
        public string PropertyZip { get; set; }
    }
}
