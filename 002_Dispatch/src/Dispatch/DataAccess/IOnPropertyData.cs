/*
 * Refit client for on-property records. Create, update and single fetch use
 * OnPropertyCreateUpdateModel; delete takes a user id; drivers can be assigned or unassigned.
 * Active and completed records for a set of locations come back as the lighter OnPropertyModel.
 */
using Dispatch.Models;
using Dispatch.Models.On_Property;
using Refit;

namespace Dispatch.DataAccess;

public interface IOnPropertyData
{
    [Post("/OnProperties/{id}/AssignDriver/{driverId}")]
    Task<ApiResponse<bool>> AssignDriver(int id, int driverId);

    [Post("/OnProperties")]
    Task<ApiResponse<int>> Create([Body] OnPropertyCreateUpdateModel onProperty);

    [Delete("/OnProperties/{id}/{userId}")]
    Task<ApiResponse<bool>> Delete(int id, int userId);

    [Get("/OnProperties/{id}")]
    Task<ApiResponse<OnPropertyCreateUpdateModel>> Get(int id);

    [Get("/OnProperties/Active")]
    Task<ApiResponse<List<OnPropertyModel>>> GetActive([Query(CollectionFormat.Multi)] List<int> locations);

    /// <summary>
    /// count is a plain query value sent after the repeated locations keys, for example
    /// ?locations=3&amp;locations=4&amp;count=50.
    /// </summary>
    [Get("/OnProperties/Completed")]
    Task<ApiResponse<List<OnPropertyModel>>> GetCompleted(
        [Query(CollectionFormat.Multi)] List<int> locations,
        [Query] int count);

    [Get("/OnProperties/Completed/Search")]
    Task<ApiResponse<List<OnPropertyModel>>> SearchCompleted(
        [Query(CollectionFormat.Multi)] List<int> locations,
        [Query] string searchTerm);

    /// <summary>
    /// Both ids are route values, so no body is sent; AssignDriver has the same shape.
    /// </summary>
    [Post("/OnProperties/{id}/UnassignDriver/{driverId}")]
    Task<ApiResponse<bool>> UnassignDriver(int id, int driverId);

    [Put("/OnProperties")]
    Task<ApiResponse<bool>> Update([Body] OnPropertyCreateUpdateModel onProperty);
}
