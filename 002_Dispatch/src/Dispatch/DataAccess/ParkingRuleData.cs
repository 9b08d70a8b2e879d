/*
 * Declares a Refit client for parking rules. It reads rules by id or by account, searches them,
 * creates, updates and deletes one rule, and sets times across rules in a single call.
 */
using Common.DTOs.ParkingRule;

using Dispatch.Models;

using Refit;

namespace Dispatch.DataAccess;

public partial interface IParkingRuleData
{
    [Get("/api/parking-rule/{id}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<ParkingRuleModel>> Get(int id);

    /// <summary>
    /// accountId and includeInactive are not in the route template, so Refit sends them as query
    /// string values, such as ?accountId=5&amp;includeInactive=false.
    /// </summary>
    [Get("/api/parking-rule/GetByAccount")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<ParkingRuleModel>>> GetByAccount(int accountId, bool includeInactive);

    /// <summary>
    /// This overloads GetByAccount but targets a different route, and searchTerm joins the other
    /// two values in the query string.
    /// </summary>
    [Get("/api/parking-rule/GetBySearchTerm")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<ParkingRuleModel>>> GetByAccount(int accountId, string searchTerm, bool includeInactive);

    [Post("/api/parking-rule/Create")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<int>> Create([Body] ParkingRuleModel parkingRule);

    [Put("/api/parking-rule/Update")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Update([Body] ParkingRuleModel parkingRule);

    [Delete("/api/parking-rule/{id}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id);

    [Post("/api/parking-rule/SetAllTimes")]
    System.Threading.Tasks.Task<ApiResponse<bool>> SetAllTimes([Body] RulesSetTimesDto ruleTimes);
}
