/*
 * Refit client that fetches vehicle weight entries matching a search term.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVehicleWeightData
    {
        [Get("/VehicleWeights/{searchTerm}")]
        Task<ApiResponse<List<VehicleWeightModel>>> Get(string searchTerm);
    }
}
