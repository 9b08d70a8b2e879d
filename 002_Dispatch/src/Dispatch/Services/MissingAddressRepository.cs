/*
 * Wraps the server's missing-address endpoints for the Dispatch client. The constructor builds a
 * Refit client over the factory's "api" HttpClient. Each of the four methods makes one call
 * through that client, passes the awaited response to Extensions.DataAccess.ProcessResponse to get
 * its typed result, and turns a TaskCanceledException into an AppException with a
 * connection-timeout message. The instance keeps no other state, so the methods can be called in
 * any order.
 */
using Common.DTOs.MissingAddress;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class MissingAddressRepository
    {
        /// <summary>
        /// Refit-generated implementation of the data interface. It is created once in the
        /// constructor and shared by every call.
        /// </summary>
        private readonly IMisssingAddressData _misssingAddressData;

        public MissingAddressRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            // RestService.For builds the implementation from the interface's Refit attributes and
            // sends each request through this client, so the settings registered for the "api"
            // name apply.
            _misssingAddressData = RestService.For<IMisssingAddressData>(api);
        }

        public async Task<bool> Create(MissingAddressDto missingAddress)
        {
            try
            {
                var response = await _misssingAddressData.Create(missingAddress);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Delete(int id)
        {
            try
            {
                var response = await _misssingAddressData.Delete(id);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<MissingAddressDto>> GetAll()
        {
            try
            {
                var response = await _misssingAddressData.GetAll();

                return Extensions.DataAccess.ProcessResponse<List<MissingAddressDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(MissingAddressDto missingAddress)
        {
            try
            {
                var response = await _misssingAddressData.Update(missingAddress);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
