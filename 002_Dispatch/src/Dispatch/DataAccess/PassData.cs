/*
 * Declares a Refit client for passes. It lists all passes or those of one account, and reads,
 * creates, updates and deletes one pass by id.
 */
using Common.DTOs.Passes;

using Refit;

namespace Dispatch.DataAccess;

public partial interface IPassData
{
    [Get("/api/pass/GetAll")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<PassDto>>> GetAll();

    /// <summary>
    /// Here accountId is a path segment, as in /api/pass/7/GetByAccount, unlike the query values
    /// used by the parking-rule lookups.
    /// </summary>
    [Get("/api/pass/{accountId}/GetByAccount")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<PassDto>>> GetByAccount(int accountId);

    [Get("/api/pass/{id}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<PassDto>> Get(int id);

    /// <summary>
    /// Refit serializes the pass as a JSON body, and the response content is read as an int.
    /// </summary>
    [Post("/api/pass/Create")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<int>> Create([Body] PassDto pass);

    [Put("/api/pass/Update")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Update([Body] PassDto pass);

    [Delete("/api/pass/{id}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<int>> Delete(int id);
}
