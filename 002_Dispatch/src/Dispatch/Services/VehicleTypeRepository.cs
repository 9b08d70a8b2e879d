/*
 * Fetches vehicle make and model lists from the server API, filtered by a search term. A Refit
 * IVehicleTypeData proxy is built on the "api" named client. Each method awaits one call, passes
 * the response through ProcessResponse and rethrows a timeout's TaskCanceledException as an
 * AppException with a fixed message.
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
    public class VehicleTypeRepository
    {
        private readonly IVehicleTypeData _vehicleTypeData;

        public VehicleTypeRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _vehicleTypeData = RestService.For<IVehicleTypeData>(httpClient);
        }

        public async Task<List<VehicleMakeModel>> GetMakes(string searchTerm)
        {
            try
            {
                return (await _vehicleTypeData.GetMakes(searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Models are requested for one make, passed as a string, with searchTerm forwarded
        /// alongside it.
        /// </summary>
        public async Task<List<VehicleModelModel>> GetModels(string make, string searchTerm)
        {
            try
            {
                return (await _vehicleTypeData.GetModels(make, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
