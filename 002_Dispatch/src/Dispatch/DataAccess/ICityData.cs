/*
 * Refit client for cities: Create sends a city name, Delete removes one by id, and Get searches by
 * a term in the path.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface ICityData
{
    [Post("/Cities")]
    Task<ApiResponse<bool>> Create(string city);

    [Delete("/Cities/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/Cities/{searchTerm}")]
    Task<ApiResponse<List<CityModel>>> Get(string searchTerm);
}
