/*
 * A slimmer form of AccountUpdateDto for lists: it has no account or user ids, only the nested
 * user name object.
 */
using System;

using Common.DTOs.Location;
using Common.DTOs.User;

namespace Common.DTOs.AccountUpdate
{
    public class AccountUpdateListDto
    {
        public int AccountUpdateId { get; set; }

        public string AuthorizedName { get; set; }

        public UserNameDto EnteredByNavigation { get; set; }

        public DateTime EnteredDateTime { get; set; }

        public string UpdateNote { get; set; }

    }
}
