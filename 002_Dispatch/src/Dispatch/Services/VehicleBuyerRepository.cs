/*
 * Wraps the vehicle buyer endpoints of the server API. A Refit IVehicleBuyerData proxy is built
 * once on the "api" named client. Each method awaits one proxy call, passes the response to
 * ProcessResponse and returns the result. A TaskCanceledException from a timed-out request is
 * rethrown as an AppException with a fixed message, and the original exception is not attached.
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
    public class VehicleBuyerRepository
    {
        private readonly IVehicleBuyerData _vehicleBuyerData;

        public VehicleBuyerRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _vehicleBuyerData = RestService.For<IVehicleBuyerData>(httpClient);
        }

        /// <summary>
        /// Create and Update send a VehicleBuyerCreateUpdateModel, and Get(int) returns one, so a
        /// loaded buyer can be passed back to Update. Create returns an int from ProcessResponse,
        /// while Update returns a bool.
        /// </summary>
        public async Task<int> Create(VehicleBuyerCreateUpdateModel vehicleBuyer)
        {
            try
            {
                return (await _vehicleBuyerData.Create(vehicleBuyer)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<VehicleBuyerCreateUpdateModel> Get(int id)
        {
            try
            {
                return (await _vehicleBuyerData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetAll returns full VehicleBuyerModel records. GetNames returns the lighter
        /// VehicleBuyerNameModel and forwards a search term.
        /// </summary>
        public async Task<List<VehicleBuyerModel>> GetAll()
        {
            try
            {
                return (await _vehicleBuyerData.GetAll()).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<VehicleBuyerNameModel>> GetNames(string searchTerm)
        {
            try
            {
                return (await _vehicleBuyerData.GetNames(searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(VehicleBuyerCreateUpdateModel vehicleBuyer)
        {
            try
            {
                return (await _vehicleBuyerData.Update(vehicleBuyer)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
