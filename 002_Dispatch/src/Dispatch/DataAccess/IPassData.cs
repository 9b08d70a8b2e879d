/*
 * Refit client for passes: create, update, delete, and fetch one, all, or by account. Delete
 * returns an int in its ApiResponse, while Update returns a bool.
 */
using Common.DTOs.Passes;
using Refit;

namespace Dispatch.DataAccess;

public interface IPassData
{
    [Post("/Pass")]
    Task<ApiResponse<int>> Create([Body] PassDto pass);

    [Delete("/Pass/{id}")]
    Task<ApiResponse<int>> Delete(int id);

    [Get("/Pass/{id}")]
    Task<ApiResponse<PassDto>> Get(int id);

    [Get("/Pass")]
    Task<ApiResponse<List<PassDto>>> GetAll();

    [Get("/Pass/Account/{accountId}")]
    Task<ApiResponse<List<PassDto>>> GetByAccount(int accountId);

    [Put("/Pass")]
    Task<ApiResponse<bool>> Update([Body] PassDto pass);
}
