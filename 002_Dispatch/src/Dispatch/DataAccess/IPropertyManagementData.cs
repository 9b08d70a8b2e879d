/*
 * Refit client for property management records: create, update, fetch by id, list or search names
 * by location, merge several ids, and AddEmailAddressToAllAccounts, which posts an id and an email
 * in the route.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{

    public interface IPropertyManagementData
    {
        /// <summary>
        /// Both values are path segments, so Refit escapes the email before it is placed in the
        /// URL.
        /// </summary>
        [Post("/PropertyManagement/AddEmailAddressToAllAcounts/{id}/{email}")]
        Task<ApiResponse<int>> AddEmailAddressToAllAccounts(int id, string email);

        [Post("/PropertyManagement")]
        Task<ApiResponse<int>> Create(PropertyManagementModel propertyManagement);

        [Get("/PropertyManagement/{id}")]
        Task<ApiResponse<PropertyManagementModel>> Get(int id);

        [Get("/PropertyManagement/Names/GetByLocation")]
        Task<ApiResponse<List<PropertyManagementNameModel>>> GetByLocation([Query(CollectionFormat.Multi)] List<int> locations, [Query] bool includeInactive);

        [Put("/PropertyManagement/Merge")]
        Task<ApiResponse<bool>> Merge(List<int> propertyMgmtIds);

        /// <summary>
        /// searchTerm and includeInactive have no attribute and match no route placeholder, so
        /// Refit sends them as query values; includeInactive defaults to false.
        /// </summary>
        [Get("/PropertyManagement/Names/Search")]
        Task<ApiResponse<List<PropertyManagementNameModel>>> SearchNames([Query(CollectionFormat.Multi)] List<int> locations, string searchTerm, bool includeInactive = false);

        [Put("/PropertyManagement")]
        Task<ApiResponse<bool>> Update(PropertyManagementModel propertyManagement);
    }
}
