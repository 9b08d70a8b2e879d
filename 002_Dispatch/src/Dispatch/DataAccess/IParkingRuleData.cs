/*
 * Refit client for parking rules: create, update, delete and fetch by id, account lookups with or
 * without a search term, and SetAllTimes, which sends one RulesSetTimesDto body.
 */
using Common.DTOs.ParkingRule;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IParkingRuleData
{
    [Post("/ParkingRules")]
    Task<ApiResponse<int>> Create([Body] ParkingRuleModel parkingRule);

    [Delete("/ParkingRules/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/ParkingRules/{id}")]
    Task<ApiResponse<ParkingRuleModel>> Get(int id);

    [Get("/ParkingRules/Account/{accountId}/{includeInactive}")]
    Task<ApiResponse<List<ParkingRuleModel>>> GetByAccount(int accountId, bool includeInactive);

    /// <summary>
    /// This overload adds a searchTerm route segment between accountId and includeInactive.
    /// includeInactive is a route value here, not a query parameter.
    /// </summary>
    [Get("/ParkingRules/Account/{accountId}/{searchTerm}/{includeInactive}")]
    Task<ApiResponse<List<ParkingRuleModel>>> GetByAccount(int accountId, string searchTerm, bool includeInactive);

    [Put("/ParkingRules/SetAllTimes")]
    Task<ApiResponse<bool>> SetAllTimes([Body] RulesSetTimesDto ruleTimes);

    [Put("/ParkingRules")]
    Task<ApiResponse<bool>> Update([Body] ParkingRuleModel parkingRule);
}
