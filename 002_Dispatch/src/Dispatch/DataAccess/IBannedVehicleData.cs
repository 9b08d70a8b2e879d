/*
 * Refit client for the banned vehicles of an account: CRUD on a single BannedVehicleModel, a
 * listing per account, and a plate check.
 */
using Dispatch.Models.Account;
using Refit;

namespace Dispatch.DataAccess;

public interface IBannedVehicleData
{
    [Post("/BannedVehicles")]
    Task<ApiResponse<int>> Create(BannedVehicleModel vehicle);

    [Delete("/BannedVehicles/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/BannedVehicles/{id}")]
    Task<ApiResponse<BannedVehicleModel>> Get(int id);

    [Get("/BannedVehicles/Account/{accountId}")]
    Task<ApiResponse<List<BannedVehicleModel>>> GetByAccount(int accountId);

    /// <summary>
    /// The plate is placed into the path, and Refit escapes it so that it stays a single segment.
    /// </summary>
    [Get("/BannedVehicles/IsBanned/{accountId}/{plate}")]
    Task<ApiResponse<bool>> IsBanned(int accountId, string plate);

    [Put("/BannedVehicles")]
    Task<ApiResponse<bool>> Update([Body] BannedVehicleModel vehicle);
}
