/*
 * Refit client for vehicle buyers: the full list, name matches for a search term, and create and
 * update through one shared model.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVehicleBuyerData
    {
        [Post("/VehicleBuyers")]
        Task<ApiResponse<int>> Create([Body] VehicleBuyerCreateUpdateModel vehicleBuyer);

        [Get("/VehicleBuyers/{id}")]
        Task<ApiResponse<VehicleBuyerCreateUpdateModel>> Get(int id);

        [Get("/VehicleBuyers")]
        Task<ApiResponse<List<VehicleBuyerModel>>> GetAll();

        /// <summary>
        /// searchTerm sits in the path rather than the query string, and Refit URL-escapes it, so
        /// spaces stay within the segment.
        /// </summary>
        [Get("/VehicleBuyers/Search/{searchTerm}")]
        Task<ApiResponse<List<VehicleBuyerNameModel>>> GetNames(string searchTerm);

        [Put("/VehicleBuyers")]
        Task<ApiResponse<bool>> Update([Body] VehicleBuyerCreateUpdateModel vehicleBuyer);
    }
}
