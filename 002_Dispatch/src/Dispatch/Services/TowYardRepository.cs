/*
 * Wraps the tow yard endpoints of the server API. The constructor asks the HttpClientFactory for
 * the named client "api" and has Refit build an ITowYardData implementation on it. Each public
 * method awaits one call on that proxy, hands the response to ProcessResponse and returns what it
 * yields. A TaskCanceledException from the call, which HttpClient raises when a request exceeds
 * its timeout, is replaced by an AppException with a fixed connection-failure message. Any other
 * exception passes through unchanged.
 */
using Dispatch.DataAccess;
using Dispatch.Extensions;
using Dispatch.Exceptions;
using Dispatch.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace Dispatch.Services
{
    public class TowYardRepository
    {
        /// <summary>
        /// Refit-generated client for the tow yard endpoints. It is created once in the constructor
        /// and used by every method, so all calls share the same HttpClient instance.
        /// </summary>
        private readonly ITowYardData _towYardData;

        /// <summary>
        /// Takes the factory rather than a client so that the "api" named client and its settings
        /// come from the app's registration. The client is fetched once here, not on each call.
        /// </summary>
        public TowYardRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _towYardData = RestService.For<ITowYardData>(httpClient);
        }

        public async Task<int> Create(TowYardModel towYard)
        {
            try
            {
                return (await _towYardData.Create(towYard)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                // The caught exception is not passed on, so callers catch AppException and see
                // only this message, not the underlying cause.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _towYardData.Delete(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The two list overloads differ only in whether searchTerm is forwarded. Both pass the
        /// location ids to ITowYardData.Get and return TowYardNameModel lists rather than full
        /// TowYardModel records.
        /// </summary>
        public async Task<List<TowYardNameModel>> Get(List<int> locations, string searchTerm)
        {
            try
            {
                return (await _towYardData.Get(locations, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<TowYardNameModel>> Get(List<int> locations)
        {
            try
            {
                return (await _towYardData.Get(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<TowYardModel> Get(int id)
        {
            try
            {
                return (await _towYardData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<TowYardModel>> GetAll()
        {
            try
            {
                return (await _towYardData.GetAll()).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes a single location id, unlike the Get overloads that take a list, and returns full
        /// TowYardModel records.
        /// </summary>
        public async Task<List<TowYardModel>> GetByLocation(int locationId)
        {
            try
            {
                return (await _towYardData.GetByLocation(locationId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(TowYardModel towYard)
        {
            try
            {
                return (await _towYardData.Update(towYard)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
