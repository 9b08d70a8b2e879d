/*
 * Manages pending accounts through the server API: create, delete, get by id, list all, get by
 * account and update. The constructor wraps the factory's "api" HttpClient in a Refit client.
 * Every method makes one request, converts the awaited response with
 * Extensions.DataAccess.ProcessResponse, and rethrows a TaskCanceledException as an AppException
 * with a connection-timeout message. Other exceptions are not caught here.
 */
using Common.DTOs.PendingAccount;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class PendingAccountRepository
    {
        /// <summary>
        /// The only state held; it is created in the constructor and reused for every call.
        /// </summary>
        private readonly IPendingAccountData _pendingAccountData;

        public PendingAccountRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _pendingAccountData = RestService.For<IPendingAccountData>(api);
        }

        public async Task<bool> Create(PendingAccountDto pendingAccount)
        {
            try
            {
                // Returns only a bool from ProcessResponse, so a caller that needs the stored
                // record must read it back, for example with GetByAccount.
                var response = await _pendingAccountData.Create(pendingAccount);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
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
                var response = await _pendingAccountData.Delete(id);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<PendingAccountDto> Get(int id)
        {
            try
            {
                // Looks up by the id parameter, while GetByAccount below looks up by accountId.
                var response = await _pendingAccountData.Get(id);

                return Extensions.DataAccess.ProcessResponse<PendingAccountDto>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<PendingAccountDto>> GetAll()
        {
            try
            {
                var response = await _pendingAccountData.GetAll();

                return Extensions.DataAccess.ProcessResponse<List<PendingAccountDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
        
        public async Task<PendingAccountDto> GetByAccount(int accountId)
        {
            try
            {
                // Unlike the list-returning GetByAccount methods in the other repositories, this
                // one yields a single PendingAccountDto for the account.
                var response = await _pendingAccountData.GetByAccount(accountId);

                return Extensions.DataAccess.ProcessResponse<PendingAccountDto>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }


        public async Task<bool> Update(PendingAccountDto pendingAccount)
        {
            try
            {
                // Sends the whole PendingAccountDto, the same type Get returns, so a fetched
                // record can be edited and passed back.
                var response = await _pendingAccountData.Update(pendingAccount);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
