/*
 * Declares a Refit client for on-property jobs. It lists active or completed jobs for a set of
 * location ids, searches them, and creates, reads and updates one job. It also assigns or removes
 * drivers. Each call returns an ApiResponse, so callers check its status and content instead of
 * catching exceptions for error status codes.
 */
using Dispatch.Models;
using Dispatch.Models.On_Property;

using Refit;

namespace Dispatch.DataAccess;

public partial interface IOnPropertyData
{
    [Post("/api/on-property/GetActive")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<OnPropertyModel>>> GetActive([Body] System.Collections.Generic.List<int> locations);

    /// <summary>
    /// The location ids go in the POST body and count goes in the path, so count 20 requests
    /// /api/on-property/GetCompleted/20.
    /// </summary>
    [Post("/api/on-property/GetCompleted/{count}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<OnPropertyModel>>> GetCompleted([Body] System.Collections.Generic.List<int> locations, int count);

    [Post("/api/on-property/{id}/AssignDriver/{driverId}")]
    System.Threading.Tasks.Task<ApiResponse<bool>> AssignDriver(int id, int driverId);

    [Delete("/api/on-property/{id}/User/{userId}")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id, int userId);

    [Get("/api/on-property/{id}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<OnPropertyCreateUpdateModel>> Get(int id);

    [Post("/api/on-property/{id}/UnassignDriver/{driverId}")]
    System.Threading.Tasks.Task<ApiResponse<bool>> UnassignDriver(int id, int driverId);

    /// <summary>
    /// Refit escapes searchTerm as one path segment, so spaces or slashes in it are encoded rather
    /// than splitting the route.
    /// </summary>
    [Post("/api/on-property/SearchCompleted/{searchTerm}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<OnPropertyModel>>> SearchCompleted([Body] System.Collections.Generic.List<int> locations, string searchTerm);

    [Post("/api/on-property/Create")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<int>> Create([Body] OnPropertyCreateUpdateModel onProperty);

    [Put("/api/on-property/Update")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Update([Body] OnPropertyCreateUpdateModel onProperty);
}
