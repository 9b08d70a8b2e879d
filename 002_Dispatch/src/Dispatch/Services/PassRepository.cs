/*
 * Reads and writes passes through the server API: create, delete, get by id, list all, list by
 * account and update. The constructor builds a Refit client over the factory's "api" HttpClient.
 * Each method makes one request with that client and turns the awaited response into its return
 * type through Extensions.DataAccess.ProcessResponse. A TaskCanceledException in any method is
 * rethrown as an AppException with a connection-timeout message, and nothing else is caught.
 */
using Common.DTOs.Passes;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class PassRepository
    {
        /// <summary>
        /// Set once in the constructor and used by every method.
        /// </summary>
        private readonly IPassData _passData;

        public PassRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _passData = RestService.For<IPassData>(api);
        }

        /// <summary>
        /// Calls the api to Create a pass
        /// </summary>
        /// <param name="pass"></param>
        /// <returns>int of passId</returns>
        public async Task<int> Create(PassDto pass)
        {
            try
            {
                var response = await _passData.Create(pass);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Calls the api to delete a pass
        /// </summary>
        /// <param name="id"></param>
        /// <returns>int of passId</returns>
        public async Task<int> Delete(int id)
        {
            try
            {
                // The result is read as an int rather than a bool, unlike Update and the
                // bool-returning Delete methods of the other repositories, so callers must not
                // treat it as a success flag.
                var response = await _passData.Delete(id);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<PassDto> Get(int id)
        {
            try
            {
                // Get, Create and Update all use PassDto, so a pass read here can be edited and
                // sent back through Update.
                var response = await _passData.Get(id);

                return Extensions.DataAccess.ProcessResponse<PassDto>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes no filter, while GetByAccount below narrows the list to one account id; both
        /// return the same List&lt;PassDto&gt; shape.
        /// </summary>
        public async Task<List<PassDto>> GetAll()
        {
            try
            {
                var response = await _passData.GetAll();

                return Extensions.DataAccess.ProcessResponse<List<PassDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<PassDto>> GetByAccount(int accountId)
        {
            try
            {
                var response = await _passData.GetByAccount(accountId);

                return Extensions.DataAccess.ProcessResponse<List<PassDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Calls the api to update a pass
        /// </summary>
        /// <param name="pass"></param>
        /// <returns>Success</returns>
        public async Task<bool> Update(PassDto pass)
        {
            try
            {
                // Sends the whole PassDto in one request; the bool comes from ProcessResponse.
                var response = await _passData.Update(pass);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
