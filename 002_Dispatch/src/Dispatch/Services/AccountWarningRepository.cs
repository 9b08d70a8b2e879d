/*
 * Manages account warnings through a Refit client over the factory's "api" HttpClient, created
 * once in the constructor. Every method is a pass-through: it awaits one service call with its
 * arguments unchanged, runs the response through Extensions.DataAccess.ProcessResponse and returns
 * the result. A TaskCanceledException, which HttpClient raises on a timeout, becomes an
 * AppException, and anything else propagates unchanged.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

using Common.DTOs.Account;


namespace Dispatch.Services
{
    public class AccountWarningRepository
    {
        private readonly IAccountWarningData _accountWarningData;

        public AccountWarningRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _accountWarningData = RestService.For<IAccountWarningData>(httpClient);
        }

        /// <summary>
        /// Returns an int from ProcessResponse, while Update and Delete return bools.
        /// </summary>
        public async Task<int> Create(AccountWarningDto accountWarning)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.Create(accountWarning));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }


        public async Task<bool> Delete(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.Delete(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The same AccountWarningDto type is used for Create, Get and Update, so a fetched warning
        /// can be edited and sent back as is.
        /// </summary>
        public async Task<AccountWarningDto> Get(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.Get(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetActiveByAccount and GetByAccount are separate service calls taking the same account
        /// id; any filtering to active warnings happens in the service, not here.
        /// </summary>
        public async Task<List<AccountWarningDto>> GetActiveByAccount(int accountId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.GetActiveByAccount(accountId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<AccountWarningDto>> GetByAccount(int accountId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.GetByAccount(accountId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the DTO unchanged; the bool is whatever ProcessResponse yields from the update
        /// response.
        /// </summary>
        public async Task<bool> Update(AccountWarningDto accountWarning)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountWarningData.Update(accountWarning));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
