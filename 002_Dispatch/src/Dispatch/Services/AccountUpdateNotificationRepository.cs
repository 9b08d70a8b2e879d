/*
 * Lists and deletes account update notifications through a Refit client created once over the
 * factory's "api" HttpClient. Each method awaits one call, passes the response through
 * Extensions.DataAccess.ProcessResponse and returns that result. A TaskCanceledException from a
 * timeout is rethrown as an AppException with a connection message, while other exceptions
 * propagate.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Common.DTOs.AccountUpdateNotification;

namespace Dispatch.Services
{
    public class AccountUpdateNotificationRepository
    {
        private readonly IAccountUpdateNotificationData _accountUpdateNotificationData;

        public AccountUpdateNotificationRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _accountUpdateNotificationData = RestService.For<IAccountUpdateNotificationData>(httpClient);
        }

        public async Task<bool> Delete(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateNotificationData.Delete(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes no filter, so the whole list comes back in one request; removal goes one id at a
        /// time through Delete.
        /// </summary>
        public async Task<List<AccountUpdateNotificationDto>> GetAll()
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateNotificationData.GetAll());
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
