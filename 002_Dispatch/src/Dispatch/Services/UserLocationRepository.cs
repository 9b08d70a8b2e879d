/*
 * Wraps the server calls that read and set the locations assigned to a user. The constructor
 * builds a Refit proxy for IUserLocationData on the "api" named client. Both methods await one
 * proxy call and pass the response through ProcessResponse. A TaskCanceledException from a
 * timed-out request becomes an AppException with a fixed message.
 */
using Common.DTOs.User;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.User_Location;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace Dispatch.Services
{
    public class UserLocationRepository
    {
        private readonly IUserLocationData _userLocationData;

        public UserLocationRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _userLocationData = RestService.For<IUserLocationData>(httpClient);
        }

        public async Task<List<UserLocationDto>> GetByUser(int userId)
        {
            try
            {
                return (await _userLocationData.GetByUser(userId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the whole SetUserLocationsModel in one request. The bool is whatever
        /// ProcessResponse makes of that reply.
        /// </summary>
        public async Task<bool> SetUserLocations(SetUserLocationsModel userLocations)
        {
            try
            {
                return (await _userLocationData.SetUserLocations(userLocations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
