/*
 * Exposes create, read, update and delete of account notes through a Refit client built once in
 * the constructor over the factory's "api" HttpClient. Each method awaits a single call, passes
 * the response through Extensions.DataAccess.ProcessResponse and returns what that yields, so
 * status handling is left to that helper. Only TaskCanceledException, raised by HttpClient on a
 * timeout, is caught and rethrown as an AppException, and nothing is retried.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.Account;

using Refit;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class AccountNoteRepository
    {
        private readonly IAccountNoteData _accountNoteData;

        public AccountNoteRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _accountNoteData = RestService.For<IAccountNoteData>(httpClient);
        }

        /// <summary>
        /// Returns the int that ProcessResponse extracts from the create response; Create and
        /// Update take the same model type.
        /// </summary>
        public async Task<int> Create(AccountNoteModel accountNote)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountNoteData.Create(accountNote));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The id is sent as given with no local check, and the bool is whatever ProcessResponse
        /// yields from the delete response.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountNoteData.Delete(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<AccountNoteModel> Get(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountNoteData.Get(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches every note for one account in a single request; the list is returned as
        /// ProcessResponse yields it, with no local filtering or sorting.
        /// </summary>
        public async Task<List<AccountNoteModel>> GetByAccount(int accountId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountNoteData.GetByAccount(accountId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(AccountNoteModel accountNote)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountNoteData.Update(accountNote));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
