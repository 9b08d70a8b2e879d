/*
 * Carries the editable fields of a user for create and update requests: contact and address text,
 * role flags, permit data, theme choice, login name and password.
 */
using System;

namespace Dispatch.Models
{
    public class UserCreateUpdateModel
    {
        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public DateTime? BirthDay { get; set; }

        public string City { get; set; }

        public string Comments { get; set; }

        public string Email { get; set; }

        public DateTime? ExpiringPermitNotification { get; set; }

        public string FirstName { get; set; }

        /// <summary>
        /// HireDate, BirthDay, TermDate and the permit dates are nullable, so each can be left
        /// empty.
        /// </summary>
        public DateTime? HireDate { get; set; }

        public string HomePhone { get; set; }

        public string IccPermitNumber { get; set; }

        public bool Inactive { get; set; }

        /// <summary>
        /// The four role flags are independent booleans, so one user can be admin, dispatcher,
        /// driver and manager at once.
        /// </summary>
        public bool IsAdmin { get; set; }

        public bool IsDispatcher { get; set; }

        public bool IsDriver { get; set; }

        public bool IsManager { get; set; }

        public string LastName { get; set; }

        public int LocationId { get; set; }

        public string OtherPhone { get; set; }

        public string Password { get; set; }

        public DateTime? PermitExpiration { get; set; }

        public string SlackId { get; set; }

        public string SsNumber { get; set; }

        public string State { get; set; }

        public DateTime? TermDate { get; set; }

        public string ThemeColor { get; set; }

        public bool ThemeDark { get; set; }

        /// <summary>
        /// Nullable, so null and zero are distinct values for the truck id.
        /// </summary>
        public int? TruckId { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public string Zip { get; set; }
    }
}
