/*
 * Full record of a sign job for an account, with who entered it, who it was assigned to and who
 * completed it, and the matching times.
 */
using Common.DTOs.Account;
using Common.DTOs.User;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Sign
{
    public class SignDetailDto
    {
        public AccountNameDto Account { get; set; }
        public int AccountId { get; set; }
        public int? AssignedTo { get; set; }
        public UserNameDto AssignedToNavigation { get; set; }
        public int? CompletedBy { get; set; }
        public UserNameDto CompletedByNavigation { get; set; }
        public DateTime? CompletedDateTime { get; set; }
        public string Description { get; set; }
        public int EnteredBy { get; set; }
        public UserNameDto EnteredByNavigation { get; set; }
        public DateTime EnteredDateTime { get; set; }
        [NotMapped]
        public string FullAddress => Account?.PropertyAddress1 + ", " + Account?.PropertyCity;
        public int Id { get; set; }
        public int LocationId { get; set; }
    }
}
