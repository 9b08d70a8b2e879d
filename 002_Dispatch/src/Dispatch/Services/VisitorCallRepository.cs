/*
 * Wraps the visitor-call HTTP API for the rest of the app. The constructor builds a Refit proxy
 * over the HttpClient registered under the name api. Each public method makes one call through
 * that proxy, turns the response into its typed result with ProcessResponse, and rethrows a
 * timeout as an AppException with a fixed connection-failure message. Other exceptions are not
 * caught here and reach the caller unchanged.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class VisitorCallRepository
    {
        /// <summary>
        /// Refit-generated client. It is the only state the repository holds, and all its methods
        /// share it.
        /// </summary>
        private readonly IVisitorCallData _visitorCallData;

        public VisitorCallRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");

            // RestService.For generates an IVisitorCallData implementation that sends its requests
            // through this client, so the base address and handlers come from the api
            // registration.
            _visitorCallData = RestService.For<IVisitorCallData>(client);
        }

        /// <summary>
        /// The result is the int that ProcessResponse extracts from the response. The account id
        /// and address string are forwarded as given.
        /// </summary>
        public async Task<int> CreateAddress(int accountId, string address)
        {
            try
            {
                // ProcessResponse runs only after the request completes, so a timeout surfaces as
                // the exception caught below rather than through ProcessResponse.
                return (await _visitorCallData.CreateAddress(accountId, address)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                // HttpClient reports a request timeout as TaskCanceledException. Mapping it to
                // AppException gives callers one exception type to show for lost connections.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<VisitorAddressModel> GetAddress(int addressId)
        {
            try
            {
                return (await _visitorCallData.GetAddress(addressId)).ProcessResponse<VisitorAddressModel>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<VisitorAddressModel>> GetAddresses(int accountId)
        {
            try
            {
                return (await _visitorCallData.GetAddresses(accountId)).ProcessResponse<List<VisitorAddressModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The phone number is passed through as given, without formatting.
        /// </summary>
        public async Task<PhoneModel> GetByPhone(string phoneNumber)
        {
            try
            {
                return (await _visitorCallData.GetByPhone(phoneNumber)).ProcessResponse<PhoneModel>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The whole CallsByAccountModel is handed to the proxy, so whatever it holds travels in
        /// one request.
        /// </summary>
        public async Task<List<CallDetailModel>> GetCallsByAccount(CallsByAccountModel callsByAccountModel)
        {
            try
            {
                return (await _visitorCallData.GetCallsByAccount(callsByAccountModel)).ProcessResponse<List<CallDetailModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetCallsInPeriod and GetCallsInPeriodCount take the same account id but call separate
        /// proxy methods, so the count is its own request and is not derived from the list.
        /// </summary>
        public async Task<List<CallDetailModel>> GetCallsInPeriod(int accountId)
        {
            try
            {
                return (await _visitorCallData.GetCallsInPeriod(accountId)).ProcessResponse<List<CallDetailModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<int> GetCallsInPeriodCount(int accountId)
        {
            try
            {
                return (await _visitorCallData.GetCallsInPeriodCount(accountId)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The location ids are forwarded as one list. An empty list is sent as is rather than
        /// short-circuited here.
        /// </summary>
        public async Task<List<CallDetailModel>> GetCallsToday(List<int> locations)
        {
            try
            {
                return (await _visitorCallData.GetCallsToday(locations)).ProcessResponse<List<CallDetailModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<CallDetailModel>> GetCallsTodayByAccount(int accountId)
        {
            try
            {
                return (await _visitorCallData.GetCallsTodayByAccount(accountId)).ProcessResponse<List<CallDetailModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns a single int from ProcessResponse for the resident id.
        /// </summary>
        public async Task<int> GetConsecutiveCalls(int residentId)
        {
            try
            {
                return (await _visitorCallData.GetConsecutiveCalls(residentId)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<CallDetailModel>> GetRegisteredInPeriod(int residentId)
        {
            try
            {
                return (await _visitorCallData.GetRegisteredInPeriod(residentId)).ProcessResponse<List<CallDetailModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Unlike the neighbouring lookups, this one returns CallModel items rather than
        /// CallDetailModel.
        /// </summary>
        public async Task<List<CallModel>> GetRegisteredToday(int residentId)
        {
            try
            {
                return (await _visitorCallData.GetRegisteredToday(residentId)).ProcessResponse<List<CallModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Register, Unregister and UpdateAddress return the bool from ProcessResponse as their
        /// outcome. A false result is passed back to the caller, not turned into an exception here.
        /// </summary>
        public async Task<bool> Register(VisitorRegistrationModel visitor)
        {
            try
            {
                return (await _visitorCallData.Register(visitor)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns vehicles, not calls, for the account and search term, and forwards the term
        /// untrimmed.
        /// </summary>
        public async Task<List<VehicleModel>> SearchCallsTodayByAccount(int accountId, string searchTerm)
        {
            try
            {
                return (await _visitorCallData.SearchCallsTodayByAccount(accountId, searchTerm)).ProcessResponse<List<VehicleModel>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Unregister(int callId)
        {
            try
            {
                return (await _visitorCallData.Unregister(callId)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> UpdateAddress(VisitorAddressModel visitorAddress)
        {
            try
            {
                return (await _visitorCallData.UpdateAddress(visitorAddress)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
