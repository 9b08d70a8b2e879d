/*
 * Refit client for visitor vehicle records: create, read, update, merge duplicates, and check
 * whether a plate is registered to an account or a resident.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVisitorVehicleData
    {
        [Post("/VisitorVehicles")]
        Task<ApiResponse<int>> Create([Body] VehicleModel vehicle);

        [Get("/VisitorVehicles/{id}")]
        Task<ApiResponse<VehicleModel>> Get(int id);

        [Get("/VisitorVehicles/MergeDuplicates")]
        Task<ApiResponse<int>> MergeDuplicates();

        /// <summary>
        /// The vehicle model travels as the body of a GET request, and the int result comes back in
        /// the response content.
        /// </summary>
        [Get("/VisitorVehicles/RegisteredAddressId")]
        Task<ApiResponse<int>> RegisteredAddressId([Body] VehicleModel vehicle);

        [Get("/VisitorVehicles/RegisteredToAccount/{accountId}/{plate}")]
        Task<ApiResponse<PhoneModel>> RegisteredToAccount(int accountId, string plate);

        [Get("/VisitorVehicles/RegisteredToResident/{residentId}/{plate}")]
        Task<ApiResponse<bool>> RegisteredToResident(int residentId, string plate);

        [Put("/VisitorVehicles")]
        Task<ApiResponse<bool>> Update([Body] VehicleModel vehicle);
    }
}
