/*
 * Refit client for authorized callers: single-record CRUD, a listing per account, a free-text
 * search, and two bulk calls that act on many accounts at once. Both delete calls also carry a
 * userId in the path.
 */
using Common.DTOs.Account;
using Common.DTOs.AuthorizedCaller;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IAuthorizedCallerData
{
    /// <summary>
    /// One post adds the caller to every account under a property management, rather than calling
    /// Create once per account.
    /// </summary>
    [Post("/AuthorizedCallers/PropertyManagement")]
    Task<ApiResponse<int>> AddToAllAccountsForPropMgmt([Body] AuthorizedCallerPropMgmtDto authorizedCaller);

    [Post("/AuthorizedCallers")]
    Task<ApiResponse<int>> Create([Body] AuthorizedCallerDTO authorizedCaller);

    [Delete("/AuthorizedCallers/{id}/{userId}")]
    Task<ApiResponse<bool>> Delete(int id, int userId);

    /// <summary>
    /// Removes every caller of the account in a single request; the userId travels as the last path
    /// segment.
    /// </summary>
    [Delete("/AuthorizedCallers/Account/{accountId}/{userId}")]
    Task<ApiResponse<bool>> DeleteAllByAccount(int accountId, int userId);

    [Get("/AuthorizedCallers/{id}")]
    Task<ApiResponse<AuthorizedCallerDTO>> Get(int id);

    /// <summary>
    /// Overload resolution picks this method for a string argument and Get(int) for an int, yet
    /// both build /AuthorizedCallers/&lt;value&gt;, so the server alone tells them apart.
    /// </summary>
    [Get("/AuthorizedCallers/{searchTerm}")]
    Task<ApiResponse<List<AuthorizedCallerSearchModel>>> Get(string searchTerm);

    [Get("/AuthorizedCallers/Account/{accountId}")]
    Task<ApiResponse<List<AuthorizedCallerDTO>>> GetByAccount(int accountId);

    [Put("/AuthorizedCallers")]
    Task<ApiResponse<bool>> Update(AuthorizedCallerDTO authorizedCaller);
}
