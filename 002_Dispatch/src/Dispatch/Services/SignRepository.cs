/*
 * Handles sign records over the HTTP API through a Refit proxy on the named "api" client. Each
 * method passes its arguments to ISignData, awaits the reply and unwraps it with ProcessResponse
 * into an id, a boolean, a detail DTO or a list of SignModel. A TaskCanceledException, raised when
 * a request times out, becomes an AppException with a fixed connection-failure message, and other
 * exceptions pass through.
 */
using Common.DTOs.Sign;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class SignRepository
    {
        private readonly ISignData _signData;

        public SignRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is built once in the constructor and shared by all the methods.
            _signData = RestService.For<ISignData>(client);
        }

        /// <summary>
        /// Create and Update take the same model type, and Create returns the integer that
        /// ProcessResponse unwraps.
        /// </summary>
        public async Task<int> Create(SignCreateUpdateModel sign)
        {
            try
            {
                return (await _signData.Create(sign)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean result that the API reports for the delete.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _signData.Delete(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns SignDetailDto, a different type from the SignModel items that the list methods
        /// return.
        /// </summary>
        public async Task<SignDetailDto> Get(int id)
        {
            try
            {
                return (await _signData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the location ids and returns the active signs as SignModel items.
        /// </summary>
        public async Task<List<SignModel>> GetActive(List<int> locations)
        {
            try
            {
                return (await _signData.GetActive(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Passes count to the API unchanged, so this method does not check for zero or negative
        /// values.
        /// </summary>
        public async Task<List<SignModel>> GetCompleted(List<int> locations, int count)
        {
            try
            {
                return (await _signData.GetCompleted(locations, count)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the locations and the search term as given and returns the matching completed
        /// signs.
        /// </summary>
        public async Task<List<SignModel>> SearchCompleted(List<int> locations, string searchTerm)
        {
            try
            {
                return (await _signData.SearchCompleted(locations, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the same model type as Create and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(SignCreateUpdateModel sign)
        {
            try
            {
                return (await _signData.Update(sign)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
