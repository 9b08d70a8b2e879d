/*
 * Gives async access to sent form records through a Refit proxy on the factory's "api" client.
 * Each method forwards its arguments to ISentFormData, awaits the reply and unwraps it with
 * ProcessResponse. A timeout, seen as TaskCanceledException, is rethrown as an AppException with a
 * fixed message.
 */
using Common.DTOs.Form;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class SentFormRepository
    {
        private readonly ISentFormData _sentFormData;

        public SentFormRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is created once here and reused by all three methods.
            _sentFormData = RestService.For<ISentFormData>(client);
        }

        /// <summary>
        /// Returns the integer that ProcessResponse unwraps from the create reply.
        /// </summary>
        public async Task<int> Create(SentFormDto sentForm)
        {
            try
            {
                return (await _sentFormData.Create(sentForm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends all the ids in a single request and returns one boolean for the whole batch.
        /// </summary>
        public async Task<bool> Delete(List<int> ids)
        {
            try
            {
                return (await _sentFormData.Delete(ids)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<SentFormDto>> GetByLocation(List<int> locations)
        {
            try
            {
                // The public name is singular, but the call goes to the interface's GetByLocations
                // with the list unchanged.
                return (await _sentFormData.GetByLocations(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
