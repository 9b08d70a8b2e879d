/*
 * Refit client that looks up vehicle makes, then the models within a make, each filtered by a
 * search term in the path.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVehicleTypeData
    {
        [Get("/VehicleTypes/Makes/{searchTerm}")]
        Task<ApiResponse<List<VehicleMakeModel>>> GetMakes(string searchTerm);

        [Get("/VehicleTypes/Models/{make}/{searchTerm}")]
        Task<ApiResponse<List<VehicleModelModel>>> GetModels(string make, string searchTerm);
    }
}
