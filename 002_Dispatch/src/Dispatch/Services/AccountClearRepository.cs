/*
 * Wraps a Refit client for the account-clear service. The constructor builds the client once from
 * the factory's "api" named HttpClient. Each method awaits one call, hands the response to
 * Extensions.DataAccess.ProcessResponse and returns what that yields. A TaskCanceledException,
 * which is how HttpClient reports a timeout, becomes an AppException with a connection message,
 * while other exceptions pass through unchanged.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.AccountClear;

using Refit;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class AccountClearRepository
    {
        private readonly IAccountClearData _accountClearData;

        public AccountClearRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            // Refit generates the IAccountClearData implementation over this client, so the base
            // address and timeout come from whatever the factory registers under "api".
            _accountClearData = RestService.For<IAccountClearData>(httpClient);
        }

        public async Task<int> Create(AccountClearModel accountClear)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountClearData.Create(accountClear));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<AccountClearListModel>> Get(AccountClearQueryModel accountClearQuery)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountClearData.Get(accountClearQuery));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
