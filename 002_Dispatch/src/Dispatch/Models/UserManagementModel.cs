/*
 * Lists a user for management screens with contact details, role flags, permit data and an
 * attached location name model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models
{
    public class UserManagementModel
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        /// <summary>
        /// Computed on each read and marked NotMapped, so no column backs it. A null name joins as
        /// empty, e.g. "Ann" and null give "Ann ".
        /// </summary>
        [NotMapped]
        public string FullName => FirstName + " " + LastName;

        public string HomePhone { get; set; }

        public string IccPermitNumber { get; set; }

        public bool Inactive { get; set; }

        public bool IsAdmin { get; set; }

        public bool IsDispatcher { get; set; }

        public bool IsDriver { get; set; }

        public bool IsManager { get; set; }

        public string LastName { get; set; }

        public LocationNameModel Location { get; set; }

        public int LocationId { get; set; }

        public string OtherPhone { get; set; }

        public DateTime? PermitExpiration { get; set; }

        public int UserId { get; set; }
    }
}
