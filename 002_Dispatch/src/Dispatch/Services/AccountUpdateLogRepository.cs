/*
 * Fetches the log entries for one account update id through a Refit client over the factory's
 * "api" HttpClient. The single method awaits one call, hands the response to
 * Extensions.DataAccess.ProcessResponse and returns the list it yields. A TaskCanceledException
 * from an HttpClient timeout is turned into an AppException.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

using Common.DTOs.AccountUpdateLog;


namespace Dispatch.Services
{
    public class AccountUpdateLogRepository
    {
        private readonly IAccountUpdateLogData _accountUpdateLogData;

        public AccountUpdateLogRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _accountUpdateLogData = RestService.For<IAccountUpdateLogData>(httpClient);
        }

        public async Task<List<AccountUpdateLogDto>> GetByAccountUpdate(int accountUpdateId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateLogData.GetByAccountUpdate(accountUpdateId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
