/*
 * Refit contract for the account service with resource-style routes under /Accounts. Ids and flags
 * travel in the path, and create and update payloads travel as the body. Location lists go in the
 * query string as repeated keys. GET reads, POST creates or runs actions, PUT changes and DELETE
 * removes. Every call returns an ApiResponse for the caller to inspect.
 */
using Common.DTOs.Account;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountData
{
    [Post("/Accounts")]
    Task<ApiResponse<int>> Create([Body] AccountCreateUpdateModel account);

    /// <summary>
    /// The id goes in the path with the DELETE verb, whereas DeleteAllRules below is a PUT on a
    /// sub-route of the same id.
    /// </summary>
    [Delete("/Accounts/{id}")]
    Task<ApiResponse<bool>> Delete(int id);
        
    [Put("/Accounts/{id}/DeleteAllRules")]
    Task<ApiResponse<bool>> DeleteAllRules(int id);

    [Get("/Accounts/{id}")]
    Task<ApiResponse<AccountDetailModel>> Get(int id);

    /// <summary>
    /// With CollectionFormat.Multi, the locations [3, 7] become locations=3&amp;locations=7, and
    /// the search term and inactive flag are added as further query values.
    /// </summary>
    [Get("/Accounts/Names/Search")]
    Task<ApiResponse<List<AccountNameDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations,
        string searchTerm, bool includeInactive);

    [Get("/Accounts/OnHold/")]
    Task<ApiResponse<List<AccountOnHoldDto>>> GetAccountsOnHold([Query(CollectionFormat.Multi)] List<int> locations);

    [Get("/Accounts/AllowVisitors")]
    Task<ApiResponse<List<AccountNameOnlyModel>>> GetAccountsWhichAllowVisitors([Query(CollectionFormat.Multi)] List<int> locations);

    /// <summary>
    /// Both values are placed in the path, so the search term becomes a URL segment that Refit
    /// escapes, not a query value.
    /// </summary>
    [Get("/Accounts/{locationId}/{searchTerm}/AllowVisitors")]
    Task<ApiResponse<List<AccountNameDto>>> GetAccountsWithAllowedVisitors(int locationId, string searchTerm);

    /// <summary>
    /// This shares its route, parameters and result type with GetList below, so the two calls build
    /// the same request.
    /// </summary>
    [Get("/Accounts")]
    Task<ApiResponse<List<AccountNameDto>>> GetByLocation([Query(CollectionFormat.Multi)] List<int> locations, bool includeInactive);

    [Get("/Accounts/ExtendedStay")]
    Task<ApiResponse<List<AccountExtendedStayDto>>> GetExtendedStayAccounts([Query(CollectionFormat.Multi)] List<int> locations);

    [Get("/Accounts")]
    Task<ApiResponse<List<AccountNameDto>>> GetList([Query(CollectionFormat.Multi)] List<int> locations, bool includeInactive);

    [Get("/Accounts/Names")]
    Task<ApiResponse<List<AccountNameDto>>> GetNames([Query(CollectionFormat.Multi)] List<int> locations, bool includeCallAccounts);

    [Get("/Accounts/GetOnlyELocate/{id}")]
    Task<ApiResponse<ELocateModel>> GetOnlyELocate(int id);

    [Get("/Accounts/{id}/TowsCount")]
    Task<ApiResponse<MaxTowsCountReturnDto>> GetTowsCount(int id);
        
    [Get("/Accounts/{id}/VoidedStickers")]
    Task<ApiResponse<List<StickerModel>>> GetVoidedStickers(int id);

    [Get("/Accounts/{id}/HasEmailAddresses")]
    Task<ApiResponse<bool>> HasEmailAddresses(int id);

    [Get("/Accounts/HasTows/{id}")]
    Task<ApiResponse<bool>> HasTows(int id);

    /// <summary>
    /// The flag is part of the path, so this POST carries no body.
    /// </summary>
    [Post("/Accounts/MigrateOnHolds/{deleteExisting}")]
    Task<ApiResponse<int>> MigrateOnHolds(bool deleteExisting);

    [Put("/Accounts/SetMaxTowsCount")]
    Task<ApiResponse<bool>> SetMaxTowsCount([Body] MaxTowsCountDto maxTowsCount);

    /// <summary>
    /// The id is not in the route and travels only inside the body model, unlike Delete and Get.
    /// </summary>
    [Put("/Accounts")]
    Task<ApiResponse<bool>> Update([Body] AccountCreateUpdateModel accountDetail);

    [Put("/Accounts/UpdateManagement/{accountId}/{propertyManagementId}")]
    Task<ApiResponse<bool>> UpdatePropertyManagement(int accountId, int propertyManagementId);

    [Post("/Accounts/{accountId}/CopyAddressesToVisitor/{deleteExisting}")]
    Task<ApiResponse<bool>> CopyAddressesToVisitor(int accountId, bool deleteExisting);

    [Get("/Accounts/AllowsMultipleAddressRegistration/{residentId}")]
    Task<ApiResponse<bool>> AllowsMultipleAddressRegistration(int residentId);
}
