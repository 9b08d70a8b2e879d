/*
 * Read-only Refit client that returns the log entries kept for one account update, chosen by its
 * id.
 */
using Common.DTOs.AccountUpdateLog;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountUpdateLogData
{
    [Get("/AccountUpdateLog/AccountUpdate/{accountUpdateId}")]
    Task<ApiResponse<List<AccountUpdateLogDto>>> GetByAccountUpdate(int accountUpdateId);
}
