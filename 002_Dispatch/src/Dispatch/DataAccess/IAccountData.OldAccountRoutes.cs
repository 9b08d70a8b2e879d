/*
 * Refit contract for the account service using action-style routes under /Account, one HTTP call
 * per method. Each reply comes back wrapped in ApiResponse, so callers check its status and
 * content. Parameters that are not marked [Body] are sent as request values rather than in the
 * path, because no route here has placeholders. Several reads go out as POST with a location list.
 * Two Get overloads share one route.
 */
using Common.DTOs.Account;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountData
{
    // Account
    [Get("/Account/AllowsMultipleAddressRegistration")]
    Task<ApiResponse<bool>> AllowsMultipleAddressRegistration(int residentId);

    [Post("/Account/CopyAddressesToVisitor")]
    Task<ApiResponse<bool>> CopyAddressesToVisitor(int accountId, bool deleteExisting);

    [Post("/Account/Create")]
    Task<ApiResponse<int>> Create([Body] AccountCreateUpdateModel account);

    /// <summary>
    /// Unlike Get, the id is sent as the request body rather than as a URL value, and
    /// DeleteAllRules below does the same.
    /// </summary>
    [Post("/Account/Delete")]
    Task<ApiResponse<bool>> Delete([Body] int id);

    [Post("/Account/DeleteAllRules")]
    Task<ApiResponse<bool>> DeleteAllRules([Body] int id);

    [Get("/Account/Get")]
    Task<ApiResponse<AccountDetailModel>> Get(int id);

    /// <summary>
    /// This has the same route as the by-id overload above. The two calls differ only in what they
    /// send, here the locations, search term and inactive flag, and in their result type.
    /// </summary>
    [Get("/Account/Get")]
    Task<ApiResponse<List<AccountNameDto>>> Get(List<int> locations, string searchTerm, bool includeInactive);

    /// <summary>
    /// Although it only reads data, this is sent as POST with the location list.
    /// GetAccountsWhichAllowVisitors and GetExtendedStayAccounts follow the same pattern.
    /// </summary>
    [Post("/Account/GetAccountsOnHold")]
    Task<ApiResponse<List<AccountOnHoldDto>>> GetAccountsOnHold(List<int> locations);

    [Post("/Account/GetAccountsWhichAllowVisitors")]
    Task<ApiResponse<List<AccountNameOnlyModel>>> GetAccountsWhichAllowVisitors(List<int> locations);

    [Get("/Account/GetAccountsWithAllowedVisitors")]
    Task<ApiResponse<List<AccountNameDto>>> GetAccountsWithAllowedVisitors(int locationId, string searchTerm);

    [Get("/Account/GetByLocation")]
    Task<ApiResponse<List<AccountNameDto>>> GetByLocation(List<int> locations, bool includeInactive);

    [Post("/Account/GetExtendedStayAccounts")]
    Task<ApiResponse<List<AccountExtendedStayDto>>> GetExtendedStayAccounts(List<int> locations);

    /// <summary>
    /// This has the same parameters and result type as GetByLocation but targets a different action
    /// route.
    /// </summary>
    [Get("/Account/GetList")]
    Task<ApiResponse<List<AccountNameDto>>> GetList(List<int> locations, bool includeInactive);

    [Get("/Account/GetNames")]
    Task<ApiResponse<List<AccountNameDto>>> GetNames(List<int> locations, bool includeCallAccounts);

    [Get("/Account/GetOnlyELocate")]
    Task<ApiResponse<ELocateModel>> GetOnlyELocate(int id);

    [Get("/Account/GetTowsCount")]
    Task<ApiResponse<MaxTowsCountReturnDto>> GetTowsCount(int id);

    [Get("/Account/GetVoidedStickers")]
    Task<ApiResponse<List<StickerModel>>> GetVoidedStickers(int id);

    [Get("/Account/HasEmailAddresses")]
    Task<ApiResponse<bool>> HasEmailAddresses(int id);

    [Get("/Account/HasTows")]
    Task<ApiResponse<bool>> HasTows(int id);

    [Post("/Account/MigrateOnHolds")]
    Task<ApiResponse<int>> MigrateOnHolds(bool deleteExisting);

    [Post("/Account/SetMaxTowsCount")]
    Task<ApiResponse<bool>> SetMaxTowsCount(MaxTowsCountDto maxTowsCount);

    [Post("/Account/Update")]
    Task<ApiResponse<bool>> Update(AccountCreateUpdateModel accountDetail);

    [Post("/Account/UpdatePropertyManagement")]
    Task<ApiResponse<bool>> UpdatePropertyManagement(int accountId, int propertyManagementId);
}
