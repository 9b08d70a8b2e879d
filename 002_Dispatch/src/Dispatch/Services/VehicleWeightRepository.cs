/*
 * Fetches vehicle weight entries matching a search term through a Refit IVehicleWeightData proxy
 * on the "api" named client. The response goes through ProcessResponse, and a
 * TaskCanceledException from a timed-out request becomes an AppException with a fixed message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace Dispatch.Services
{
    public class VehicleWeightRepository
    {
        private readonly IVehicleWeightData _vehicleWeightData;

        public VehicleWeightRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _vehicleWeightData = RestService.For<IVehicleWeightData>(httpClient);
        }

        public async Task<List<VehicleWeightModel>> Get(string searchTerm)
        {
            try
            {
                return (await _vehicleWeightData.Get(searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
