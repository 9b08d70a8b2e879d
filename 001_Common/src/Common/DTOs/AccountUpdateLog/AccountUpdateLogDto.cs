/*
 * One recorded change to an account update: the change text, when it happened and the user who
 * made it.
 */
using System;

using Common.DTOs.User;

namespace Common.DTOs.AccountUpdateLog
{
    public class AccountUpdateLogDto
    {
        public int AccountUpdateId { get; set; }

        public int AccountUpdateLogId { get; set; }

        public string Change { get; set; }

        public DateTime DateChanged { get; set; }

        public UserNameDto User { get; set; }
    }
}
