/*
 * Wraps one AccountUpdateDto together with its own notification id.
 */
using Common.DTOs.AccountUpdate;

namespace Common.DTOs.AccountUpdateNotification
{
    public class AccountUpdateNotificationDto
    {
        public AccountUpdateDto AccountUpdate { get; set; }

        public int AccountUpdateNotificationId { get; set; }

    }
}
