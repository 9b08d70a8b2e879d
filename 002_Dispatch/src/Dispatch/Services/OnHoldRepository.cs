/*
 * Client-side access to the on-hold endpoints: combining, creating, deleting, reading, listing by
 * account, finding overlaps and updating. Each method makes a single request through the Refit
 * client built in the constructor and hands the awaited response to
 * Extensions.DataAccess.ProcessResponse with the return type it expects. A TaskCanceledException,
 * which is how HttpClient reports a timeout, is rethrown as an AppException with a fixed
 * connection message. Other exceptions are not caught here and reach the caller unchanged.
 */
using Common.DTOs.OnHold;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class OnHoldRepository
    {
        /// <summary>
        /// Refit proxy over the "api" named HttpClient. It is readonly and set once, and it is the
        /// only state the repository holds.
        /// </summary>
        private readonly IOnHoldData _onHoldData;

        public OnHoldRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _onHoldData = RestService.For<IOnHoldData>(api);
        }

        /// <summary>
        /// Sends the whole list in one request and returns one OnHoldDto read from the response, so
        /// the merging itself happens outside this method.
        /// </summary>
        public async Task<OnHoldDto> Combine(List<OnHoldDto> onHolds)
        {
            try
            {
                var response = await _onHoldData.Combine(onHolds);

                return Extensions.DataAccess.ProcessResponse<OnHoldDto>(response);
            }
            catch (TaskCanceledException)
            {
                // The caught TaskCanceledException is not attached as an inner exception, so
                // callers see only this message.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Creates an On Hold.
        /// </summary>
        /// <param name="onHold"></param>
        /// <returns>Success</returns>
        public async Task<bool> Create(OnHoldDto onHold)
        {
            try
            {
                // Returns only a bool from ProcessResponse, not a new id. A caller that needs the
                // stored record has to fetch it again, for example through GetByAccount.
                var response = await _onHoldData.Create(onHold);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Delete(int id, int userId)
        {
            try
            {
                // Both the record id and userId are passed to the data call, and the result is the
                // bool that ProcessResponse produces.
                var response = await _onHoldData.Delete(id, userId);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets an On Hold.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>On Hold</returns>
        public async Task<OnHoldDto> Get(int id)
        {
            try
            {
                var response = await _onHoldData.Get(id);

                return Extensions.DataAccess.ProcessResponse<OnHoldDto>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of On Holds by account id.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>List of On Holds</returns>
        public async Task<List<OnHoldDto>> GetByAccount(int accountId)
        {
            try
            {
                var response = await _onHoldData.GetByAccount(accountId);

                return Extensions.DataAccess.ProcessResponse<List<OnHoldDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets list of overlapping On Holds.
        /// </summary>
        /// <param name="onHold"></param>
        /// <returns>List of On Holds</returns>
        public async Task<List<OnHoldDto>> GetOverlaps(OnHoldDto onHold)
        {
            try
            {
                // Sends the full OnHoldDto being checked instead of an id, and reads the reply as
                // a list of OnHoldDto records.
                var response = await _onHoldData.GetOverlaps(onHold);

                return Extensions.DataAccess.ProcessResponse<List<OnHoldDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Updates an On Hold.
        /// </summary>
        /// <param name="onHold"></param>
        /// <returns>Success</returns>
        public async Task<bool> Update(OnHoldDto onHold)
        {
            try
            {
                var response = await _onHoldData.Update(onHold);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
