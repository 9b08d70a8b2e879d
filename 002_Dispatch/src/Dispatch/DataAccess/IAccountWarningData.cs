/*
 * Refit client for account warnings: create, read, update and delete one warning, and list the
 * warnings of an account.
 */
using Common.DTOs.Account;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountWarningData
{
    [Post("/AccountWarnings")]
    Task<ApiResponse<int>> Create([Body] AccountWarningDto accountWarning);

    [Delete("/AccountWarnings/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/AccountWarnings/{id}")]
    Task<ApiResponse<AccountWarningDto>> Get(int id);

    /// <summary>
    /// The route differs from GetByAccount only by the trailing Active segment; no filter is sent,
    /// so which warnings count as active is decided by the server.
    /// </summary>
    [Get("/AccountWarnings/Account/{accountId}/Active")]
    Task<ApiResponse<List<AccountWarningDto>>> GetActiveByAccount(int accountId);

    [Get("/AccountWarnings/Account/{accountId}")]
    Task<ApiResponse<List<AccountWarningDto>>> GetByAccount(int accountId);

    [Put("/AccountWarnings")]
    Task<ApiResponse<bool>> Update([Body] AccountWarningDto accountWarning);
}
