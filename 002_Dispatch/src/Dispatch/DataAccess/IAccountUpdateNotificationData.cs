/*
 * Refit client that lists every account-update notification and deletes one by id; the list call
 * sends no filter.
 */
using Common.DTOs.AccountUpdateNotification;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountUpdateNotificationData
{
    [Delete("/AccountUpdateNotification/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/AccountUpdateNotification")]
    Task<ApiResponse<List<AccountUpdateNotificationDto>>> GetAll();
}
