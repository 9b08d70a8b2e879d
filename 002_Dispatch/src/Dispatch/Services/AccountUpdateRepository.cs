/*
 * Creates, reads, updates and deletes account update records through a Refit client built in the
 * constructor from the factory's "api" HttpClient. Each method forwards its arguments unchanged,
 * awaits one call and returns what Extensions.DataAccess.ProcessResponse yields from the response.
 * The only local handling is the translation of a timeout's TaskCanceledException into an
 * AppException.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

using Common.DTOs.AccountUpdate;

namespace Dispatch.Services
{
    public class AccountUpdateRepository
    {
        private readonly IAccountUpdateData _accountUpdateData;

        public AccountUpdateRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _accountUpdateData = RestService.For<IAccountUpdateData>(httpClient);
        }

        /// <summary>
        /// Unlike the Create methods of the other account repositories here, this one returns a
        /// bool rather than an int from ProcessResponse.
        /// </summary>
        public async Task<bool> Create(AccountUpdateDto accountUpdate)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateData.Create(accountUpdate));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends userId alongside the record id; both go to the service unchanged and neither is
        /// checked here.
        /// </summary>
        public async Task<bool> Delete(int id, int userId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateData.Delete(id, userId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<AccountUpdateDto> Get(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateData.Get(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns AccountUpdateListDto items, a different type from the full AccountUpdateDto used
        /// by Get, Create and Update.
        /// </summary>
        public async Task<List<AccountUpdateListDto>> GetByAccount(int accountId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateData.GetByAccount(accountId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(AccountUpdateDto accountUpdateDto)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountUpdateData.Update(accountUpdateDto));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
