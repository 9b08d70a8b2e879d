/*
 * One note entered against an account, with who entered it and when. The account and the user
 * appear both as nested name objects and as ids.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

using Common.DTOs.Account;
using Common.DTOs.Location;
using Common.DTOs.User;

namespace Common.DTOs.AccountUpdate
{
    public class AccountUpdateDto
    {
        public AccountNameOnlyDto Account { get; set; }

        public int AccountId { get; set; }

        public int AccountUpdateId { get; set; }

        public string AuthorizedName { get; set; }

        public int EnteredBy { get; set; }

        public UserNameDto EnteredByNavigation { get; set; }

        public DateTime EnteredDateTime { get; set; }

        /// <summary>
        /// NotMapped, so unlike EnteredBy it is not a stored column and only travels with the
        /// object.
        /// </summary>
        [NotMapped]
        public int UpdatedBy { get; set; }

        public string UpdateNote { get; set; }
    }
}
