/*
 * Refit client for pending accounts: create, update, delete, fetch one by its own id or by account
 * id, and list all.
 */
using Common.DTOs.PendingAccount;
using Refit;

namespace Dispatch.DataAccess;

public interface IPendingAccountData
{
    [Post("/PendingAccounts")]
    Task<ApiResponse<bool>> Create([Body] PendingAccountDto pendingAccount);

    [Delete("/PendingAccounts/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/PendingAccounts/{id}")]
    Task<ApiResponse<PendingAccountDto>> Get(int id);

    [Get("/PendingAccounts")]
    Task<ApiResponse<List<PendingAccountDto>>> GetAll();

    /// <summary>
    /// Unlike Get, the id here is the account's, and a single record comes back rather than a list.
    /// </summary>
    [Get("/PendingAccounts/Account/{accountId}")]
    Task<ApiResponse<PendingAccountDto>> GetByAccount(int accountId);

    [Put("/PendingAccounts")]
    Task<ApiResponse<bool>> Update([Body] PendingAccountDto pendingAccount);
}
