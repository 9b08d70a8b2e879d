/*
 * Wraps the user endpoints of the server API: sign-in, account upkeep, and user, driver and truck
 * lookups scoped by location. The constructor stores the "api" named client and builds a Refit
 * IUserData proxy on that same instance. Each method awaits a single proxy call, gives the
 * response to ProcessResponse and returns its value. A TaskCanceledException, which HttpClient
 * raises when a request times out, becomes an AppException with a fixed connection-failure
 * message. Other exceptions are not caught here and reach the caller unchanged.
 */
using Common.DTOs.User;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.User;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Common.DTOs;

namespace Dispatch.Services
{
    public class UserRepository
    {
        /// <summary>
        /// Kept as a field in addition to being wrapped by the proxy; the proxy is built on this
        /// same instance.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly IUserData _userData;

        public UserRepository(IHttpClientFactory httpClientFactory)
        {
            _httpClient = httpClientFactory.CreateClient("api");

            _userData = RestService.For<IUserData>(_httpClient);
        }

        /// <summary>
        /// Links the user given by id to truckId in one request. The returned bool is whatever
        /// ProcessResponse makes of the reply.
        /// </summary>
        public async Task<bool> AssignTruck(int id, int truckId)
        {
            try
            {
                return (await _userData.AssignTruck(id, truckId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The whole ChangePasswordModel is sent as given; this method makes no checks before the
        /// request.
        /// </summary>
        public async Task<bool> ChangePassword(ChangePasswordModel password)
        {
            try
            {
                return (await _userData.ChangePassword(password)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Create and Update both take UserCreateUpdateModel, and Get(int) returns that same type,
        /// so a record loaded for editing can be passed back to Update as it is.
        /// </summary>
        public async Task<bool> Create(UserCreateUpdateModel user)
        {
            try
            {
                return (await _userData.Create(user)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Unlike the other Get overloads, this one calls IUserData.Search. It forwards searchTerm
        /// along with the location ids, the user type and the includeInactive flag.
        /// </summary>
        public async Task<List<UserNameDto>> Get(List<int> locations, string searchTerm, UserType userType,
            bool includeInactive)
        {
            try
            {
                return (await _userData.Search(locations, searchTerm, userType, includeInactive)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the same filters as the search overload but no term. It calls IUserData.Get and
        /// returns UserNameDto rows.
        /// </summary>
        public async Task<List<UserNameDto>> Get(List<int> locations, UserType userType, bool includeInactive)
        {
            try
            {
                return (await _userData.Get(locations, userType, includeInactive)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<UserCreateUpdateModel> Get(int id)
        {
            try
            {
                return (await _userData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Overload resolution picks this one when no UserType is passed. It returns
        /// UserManagementModel rows instead of UserNameDto, so callers get a different shape from
        /// the Get overloads above.
        /// </summary>
        public async Task<List<UserManagementModel>> Get(List<int> locations, bool includeInactive)
        {
            try
            {
                return (await _userData.Get(locations, includeInactive)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns a single UserNameDto for the user id, the same type that the truck and search
        /// lookups return in lists.
        /// </summary>
        public async Task<UserNameDto> GetDriverAndTruck(int id)
        {
            try
            {
                return (await _userData.GetDriverAndTruck(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetDrivers and GetWorkingDriversEmail take one location id, while GetEmployees and
        /// GetTrucks take a list of location ids.
        /// </summary>
        public async Task<List<DriverNameOnlyModel>> GetDrivers(int locationId)
        {
            try
            {
                return (await _userData.GetDrivers(locationId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<EmployeeDto>> GetEmployees(List<int> locations)
        {
            try
            {
                return (await _userData.GetEmployees(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<UserNameDto>> GetTrucks(List<int> locations)
        {
            try
            {
                return (await _userData.GetTrucks(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<UserEmailModel>> GetWorkingDriversEmail(int locationId)
        {
            try
            {
                return (await _userData.GetWorkingDriversEmail(locationId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the login details and returns the TokenResponse produced by ProcessResponse. A
        /// timeout here reaches the caller as AppException, as with every other call.
        /// </summary>
        public async Task<TokenResponse> Login(UserLoginDto userLogin)
        {
            try
            {
                return (await _userData.Login(userLogin)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the string that ProcessResponse yields, unlike Create and Update, which return
        /// bool for the same model type.
        /// </summary>
        public async Task<string> ResetPassword(UserCreateUpdateModel user)
        {
            try
            {
                return (await _userData.ResetPassword(user)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Searches within one location id, whereas the Search-backed Get overload takes a list of
        /// locations plus type and inactive filters.
        /// </summary>
        public async Task<List<UserNameDto>> SearchUsers(int locationId, string searchTerm)
        {
            try
            {
                return (await _userData.SearchUsers(locationId, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Passes the color string to the server unchecked, along with the user id.
        /// </summary>
        public async Task<bool> SetTheme(int id, string color)
        {
            try
            {
                return (await _userData.SetTheme(id, color)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(UserCreateUpdateModel user)
        {
            try
            {
                return (await _userData.Update(user)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
