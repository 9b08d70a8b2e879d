/*
 * Refit client for tow-on-sight records, looked up by a location list or by account. Active and
 * inactive lists come from separate routes.
 */
using Dispatch.Models;
using Dispatch.Models.Tow_On_Sight;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowOnSightData
    {
        [Post("/TowOnSights")]
        Task<ApiResponse<int>> Create([Body] TowOnSightCreateUpdateModel towOnSight);

        [Get("/TowOnSights/Locations")]
        Task<ApiResponse<List<TowOnSightModel>>> Get([Query(CollectionFormat.Multi)] List<int> locations);

        /// <summary>
        /// Get by id returns the create/update model, the same type that Update takes back.
        /// </summary>
        [Get("/TowOnSights/{id}")]
        Task<ApiResponse<TowOnSightCreateUpdateModel>> Get(int id);

        [Get("/TowOnSights/Account/{accountId}/Active")]
        Task<ApiResponse<List<TowOnSightModel>>> GetActive(int accountId);

        /// <summary>
        /// The plate is a path segment that Refit URL-escapes. The result is a list of vehicle
        /// models rather than tow-on-sight records.
        /// </summary>
        [Get("/TowOnSights/Account/{accountId}/Active/{plate}")]
        Task<ApiResponse<List<TowOnSightVehicleModel>>> GetByPlate(int accountId, string plate);

        [Get("/TowOnSights/Account/{accountId}/Inactive")]
        Task<ApiResponse<List<TowOnSightModel>>> GetInactive(int accountId);

        [Put("/TowOnSights")]
        Task<ApiResponse<bool>> Update([Body] TowOnSightCreateUpdateModel towOnSight);
    }
}
