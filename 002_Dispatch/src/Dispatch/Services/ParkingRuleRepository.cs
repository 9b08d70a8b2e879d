/*
 * Client-side access to parking rules: creating, reading, updating and deleting single rules,
 * listing an account's rules, and setting times across rules in one request. The constructor keeps
 * the injected factory and builds one Refit client over its "api" HttpClient. Each method makes
 * one call through that client and converts the awaited response with
 * Extensions.DataAccess.ProcessResponse. Timeouts, seen as TaskCanceledException, are rethrown as
 * AppException with a fixed connection message, and other exceptions reach the caller.
 */
using Common.DTOs.ParkingRule;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;

namespace Dispatch.Services
{
    public class ParkingRuleRepository
    {
        /// <summary>
        /// Built once in the constructor; all methods send their requests through it.
        /// </summary>
        private readonly IParkingRuleData _parkingRuleData;
        /// <summary>
        /// Kept alongside the client; the constructor reads it to create the "api" HttpClient.
        /// </summary>
        private readonly IHttpClientFactory _httpClientFactory;

        public ParkingRuleRepository(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
            var api = _httpClientFactory.CreateClient("api");
            _parkingRuleData = RestService.For<IParkingRuleData>(api);
        }

        /// <summary>
        /// Creates a Parking Rule
        /// </summary>
        /// <param name="parkingRule"></param>
        /// <returns>int of ParkingRuleId</returns>
        public async Task<int> Create(ParkingRuleModel parkingRule)
        {
            try
            {
                // Returns the new rule's id as an int, while Update and Delete return only a bool.
                var response = await _parkingRuleData.Create(parkingRule);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Deletes a Parking Rule
        /// </summary>
        /// <param name="id"></param>
        /// <returns>true on success</returns>
        public async Task<bool> Delete(int id)
        {
            try
            {
                var response = await _parkingRuleData.Delete(id);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a Parking Rule
        /// </summary>
        /// <param name="id"></param>
        /// <returns>ParkingRuleModel</returns>
        public async Task<ParkingRuleModel> Get(int id)
        {
            try
            {
                // Get, Create and Update all use ParkingRuleModel, so a rule read here can be
                // changed and passed to Update without conversion.
                var response = await _parkingRuleData.Get(id);

                return Extensions.DataAccess.ProcessResponse<ParkingRuleModel>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of ParkingRuleModels for a account.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>List of ParkingRuleModels</returns>
        public async Task<List<ParkingRuleModel>> GetByAccount(int accountId)
        {
            try
            {
                // This overload passes a fixed true as the second argument of the two-argument
                // data call. Use the three-argument overload below to choose the search term and
                // includeInactive.
                var response = await _parkingRuleData.GetByAccount(accountId, true);

                return Extensions.DataAccess.ProcessResponse<List<ParkingRuleModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of ParkingRuleModels for a account.
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="searchTerm"></param>
        /// <param name="includeInactive"></param>
        /// <returns>List of ParkingRuleModels</returns>
        public async Task<List<ParkingRuleModel>> GetByAccount(int accountId, string searchTerm, bool includeInactive)
        {
            try
            {
                // Both overloads are named GetByAccount, and this one has no default values, so a
                // call with only an account id binds to the version above, not to this one.
                var response = await _parkingRuleData.GetByAccount(accountId, searchTerm, includeInactive);

                return Extensions.DataAccess.ProcessResponse<List<ParkingRuleModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> SetAllTimes(RulesSetTimesDto ruleTimes)
        {
            try
            {
                // Sends one RulesSetTimesDto in a single request and returns the bool from
                // ProcessResponse; no ParkingRuleModel is involved.
                var response = await _parkingRuleData.SetAllTimes(ruleTimes);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Updates a Parking Rule
        /// </summary>
        /// <param name="parkingRule"></param>
        /// <returns>true on success</returns>
        public async Task<bool> Update(ParkingRuleModel parkingRule)
        {
            try
            {
                var response = await _parkingRuleData.Update(parkingRule);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                // The timeout message is the same in every method, so callers cannot tell from the
                // AppException which operation timed out.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
