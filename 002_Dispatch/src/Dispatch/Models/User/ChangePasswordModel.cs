/*
 * Fields for a password change request; ConfirmPassword is marked NotMapped, which keeps it out of
 * data mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models.User
{
    public class ChangePasswordModel
    {
        [NotMapped]
        public string ConfirmPassword { get; set; }
        public int Location { get; set; }
        public string NewPassword { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
    }
}
