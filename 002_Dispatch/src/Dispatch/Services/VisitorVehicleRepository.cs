/*
 * Wraps the visitor-vehicle HTTP API with a Refit proxy over the api named HttpClient. Each method
 * sends one request and converts the reply with ProcessResponse into an int, bool, VehicleModel or
 * PhoneModel. A timeout becomes an AppException with the shared connection-failure message, and
 * other exceptions pass through.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class VisitorVehicleRepository
    {
        /// <summary>
        /// Created once in the constructor and reused by every method.
        /// </summary>
        private readonly IVisitorVehicleData _visitorVehicleData;

        public VisitorVehicleRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            _visitorVehicleData = RestService.For<IVisitorVehicleData>(client);
        }

        public async Task<int> Create(VehicleModel vehicle)
        {
            try
            {
                return (await _visitorVehicleData.Create(vehicle)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                // A timeout arrives as TaskCanceledException. Mapping it keeps the message
                // identical across these repositories.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<VehicleModel> Get(int id)
        {
            try
            {
                return (await _visitorVehicleData.Get(id)).ProcessResponse<VehicleModel>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes no input. The whole operation is one request, and the int result comes back from
        /// ProcessResponse.
        /// </summary>
        public async Task<int> MergeDuplicates()
        {
            try
            {
                return (await _visitorVehicleData.MergeDuplicates()).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The public method is spelled RegisteredAdressId while the proxy member it calls is
        /// RegisteredAddressId, so search for both spellings when tracing callers.
        /// </summary>
        public async Task<int> RegisteredAdressId(VehicleModel vehicle)
        {
            try
            {
                return (await _visitorVehicleData.RegisteredAddressId(vehicle)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Both lookups take the plate as given. RegisteredToAccount yields a PhoneModel, while
        /// RegisteredToResident yields only a bool.
        /// </summary>
        public async Task<PhoneModel> RegisteredToAccount(int accountId, string plate)
        {
            try
            {
                return (await _visitorVehicleData.RegisteredToAccount(accountId, plate)).ProcessResponse<PhoneModel>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> RegisteredToResident(int residentId, string plate)
        {
            try
            {
                return (await _visitorVehicleData.RegisteredToResident(residentId, plate)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Update returns the bool from ProcessResponse as its outcome and raises no exception here
        /// on false.
        /// </summary>
        public async Task<bool> Update(VehicleModel vehicle)
        {
            try
            {
                return (await _visitorVehicleData.Update(vehicle)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
