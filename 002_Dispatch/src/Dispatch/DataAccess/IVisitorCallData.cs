/*
 * Refit client for visitor call records, covering visitor addresses per account, lookup by phone,
 * call lists and counts by account, resident or location, and registering or unregistering a
 * visitor. Refit builds each method from its route attribute and fills path segments from
 * same-named parameters. It wraps every result in ApiResponse, so the caller checks success
 * itself.
 */
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVisitorCallData
    {
        /// <summary>
        /// The address text is sent as a path segment, so Refit escapes characters such as slashes
        /// and spaces.
        /// </summary>
        [Post("/VisitorCalls/Addresses/{accountId}/{address}")]
        Task<ApiResponse<int>> CreateAddress(int accountId, string address);

        [Get("/VisitorCalls/Addresses/{addressId}")]
        Task<ApiResponse<VisitorAddressModel>> GetAddress(int addressId);

        [Get("/VisitorCalls/Addresses/Account/{accountId}")]
        Task<ApiResponse<List<VisitorAddressModel>>> GetAddresses(int accountId);

        [Get("/VisitorCalls/{phoneNumber}")]
        Task<ApiResponse<PhoneModel>> GetByPhone(string phoneNumber);

        /// <summary>
        /// This GET carries its filter model as the request body, not in the query string.
        /// </summary>
        [Get("/VisitorCalls/Account")]
        Task<ApiResponse<List<CallDetailModel>>> GetCallsByAccount([Body] CallsByAccountModel callsByAccountModel);

        [Get("/VisitorCalls/Account/{accountId}/CallsInPeriod")]
        Task<ApiResponse<List<CallDetailModel>>> GetCallsInPeriod(int accountId);

        [Get("/VisitorCalls/Account/{accountId}/CallsInPeriodCount")]
        Task<ApiResponse<int>> GetCallsInPeriodCount(int accountId);

        /// <summary>
        /// Locations are sent as repeated query keys, as in ?locations=1&amp;locations=3.
        /// </summary>
        [Get("/VisitorCalls/CallsToday")]
        Task<ApiResponse<List<CallDetailModel>>> GetCallsToday([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/VisitorCalls/Account/{accountId}/CallsToday")]
        Task<ApiResponse<List<CallDetailModel>>> GetCallsTodayByAccount(int accountId);

        [Get("/VisitorCalls/Consecutive/{residentId}")]
        Task<ApiResponse<int>> GetConsecutiveCalls(int residentId);

        [Get("/VisitorCalls/RegisteredInPeriod/{residentId}")]
        Task<ApiResponse<List<CallDetailModel>>> GetRegisteredInPeriod(int residentId);

        [Get("/VisitorCalls/RegisteredToday/{residentId}")]
        Task<ApiResponse<List<CallModel>>> GetRegisteredToday(int residentId);

        [Post("/VisitorCalls/Register/")]
        Task<ApiResponse<bool>> Register([Body] VisitorRegistrationModel visitor);

        /// <summary>
        /// The result is a list of VehicleModel rather than the call details returned by the
        /// neighbouring account queries.
        /// </summary>
        [Get("/VisitorCalls/SearchCallsTodayByAccount/{accountId}/{searchTerm}")]
        Task<ApiResponse<List<VehicleModel>>> SearchCallsTodayByAccount(int accountId, string searchTerm);

        [Post("/VisitorCalls/Unregister/{callId}")]
        Task<ApiResponse<bool>> Unregister(int callId);

        [Put("/VisitorCalls/Addresses")]
        Task<ApiResponse<bool>> UpdateAddress([Body] VisitorAddressModel visitorAddress);
    }
}
