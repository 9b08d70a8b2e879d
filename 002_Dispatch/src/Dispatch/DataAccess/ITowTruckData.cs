/*
 * Refit client for tow trucks, listed by location either as full models or as number-only DTOs.
 */
using Common.DTOs.Tow_Truck;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowTruckData
    {
        [Post("/TowTrucks")]
        Task<ApiResponse<int>> Create([Body] TowTruckModel towTruck);

        /// <summary>
        /// Both list calls share the same filters: locations is repeated once per item, and
        /// includeInactive is a single query key.
        /// </summary>
        [Get("/TowTrucks")]
        Task<ApiResponse<List<TowTruckModel>>> Get([Query(CollectionFormat.Multi)] List<int> locations, [Query] bool includeInactive);

        [Get("/TowTrucks/{id}")]
        Task<ApiResponse<TowTruckModel>> Get(int id);

        [Get("/TowTrucks/Numbers")]
        Task<ApiResponse<List<TowTruckNumberDto>>> GetNumbers([Query(CollectionFormat.Multi)] List<int> locations, [Query] bool includeInactive);

        [Put("/TowTrucks")]
        Task<ApiResponse<bool>> Update([Body] TowTruckModel towTruck);
    }
}
