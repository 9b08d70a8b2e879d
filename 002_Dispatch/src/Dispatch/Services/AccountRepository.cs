/*
 * Exposes the account service operations through a Refit client over the factory's "api"
 * HttpClient, built once in the constructor next to an injected AutoMapper mapper. Most methods
 * are thin pass-throughs: each awaits one call with its arguments unchanged, runs the response
 * through Extensions.DataAccess.ProcessResponse and returns the result. Two methods add local
 * logic. The search overload of Get returns null without calling the server when the term is
 * blank, and Update maps the detail model to the create/update shape first. A
 * TaskCanceledException from a timeout is rethrown as an AppException.
 */
using AutoMapper;

using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;

using Refit;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Common.DTOs.Account;

namespace Dispatch.Services
{
    public class AccountRepository
    {
        /// <summary>
        /// Refit-generated proxy that carries every request this class makes; the constructor
        /// assigns it before any method can run.
        /// </summary>
        private readonly IAccountData _accountData;
        /// <summary>
        /// Read only by Update, to turn an AccountDetailModel into the AccountCreateUpdateModel the
        /// service call takes.
        /// </summary>
        private readonly IMapper _mapper;

        public AccountRepository(IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _mapper = mapper;

            var httpClient = httpClientFactory.CreateClient("api");
            _accountData = RestService.For<IAccountData>(httpClient);
        }

        /// <summary>
        /// Forwards the resident id unchanged; the answer is whatever bool ProcessResponse yields,
        /// with no local default if the service has no record.
        /// </summary>
        public async Task<bool> AllowsMultipleAddressRegistration(int residentId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.AllowsMultipleAddressRegistration(residentId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Both arguments are forwarded unchanged; deleteExisting has no effect in this class and
        /// is only passed on to the service.
        /// </summary>
        public async Task<bool> CopyAddressesToVisitor(int accountId, bool deleteExisting)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.CopyAddressesToVisitor(accountId, deleteExisting));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the create/update model directly, unlike Update, which receives a detail model and
        /// maps it; the int returned is what ProcessResponse yields.
        /// </summary>
        public async Task<int> Create(AccountCreateUpdateModel account)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.Create(account));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// No local validation, so an id of 0 or a negative id still reaches the service.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.Delete(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// A separate request from Delete; neither method calls the other, so a caller that wants
        /// both must make both calls.
        /// </summary>
        public async Task<bool> DeleteAllRules(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.DeleteAllRules(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Single-account fetch by id; the overload below shares the name but takes search criteria
        /// and returns a list of name DTOs.
        /// </summary>
        public async Task<AccountDetailModel> Get(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.Get(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<AccountNameDto>> Get(List<int> locations, string searchTerm, bool includeInactive)
        {
            // Null, empty or whitespace-only terms skip the request and return null rather than an
            // empty list, so callers must handle null. For example, "  " returns null, while "a"
            // goes to the service with the locations and includeInactive flag.
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                return null;
            }
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.Get(locations, searchTerm, includeInactive));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The location list is sent as given, so an empty list still reaches the service instead
        /// of being short-circuited the way a blank search is.
        /// </summary>
        public async Task<List<AccountOnHoldDto>> GetAccountsOnHold(List<int> locations)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetAccountsOnHold(locations));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the lighter AccountNameOnlyModel, unlike the AccountNameDto lists returned by
        /// the other location queries.
        /// </summary>
        public async Task<List<AccountNameOnlyModel>> GetAccountsWhichAllowVisitors(List<int> locations)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetAccountsWhichAllowVisitors(locations));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes one location id rather than a list, and unlike the search overload of Get it sends
        /// a blank or null term to the service instead of returning null.
        /// </summary>
        public async Task<List<AccountNameDto>> GetAccountsWithAllowedVisitors(int locationId, string searchTerm)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetAccountsWithAllowedVisitors(locationId, searchTerm));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Same parameters as GetList but a separate service call; includeInactive has no default
        /// here, so every caller must pass it.
        /// </summary>
        public async Task<List<AccountNameDto>> GetByLocation(List<int> locations, bool includeInactive)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetByLocation(locations, includeInactive));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<AccountExtendedStayDto>> GetExtendedStayAccounts(List<int> locations)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetExtendedStayAccounts(locations));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// includeInactive defaults to false, so a call that passes only locations sends false to
        /// the service.
        /// </summary>
        public async Task<List<AccountNameDto>> GetList(List<int> locations, bool includeInactive = false)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetList(locations, includeInactive));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// includeCallAccounts defaults to true, the opposite of GetList's default, so omitting it
        /// sends true.
        /// </summary>
        public async Task<List<AccountNameDto>> GetNames(List<int> locations, bool includeCallAccounts = true)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetNames(locations, includeCallAccounts));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches only the ELocateModel for an account id rather than the full AccountDetailModel
        /// that Get returns.
        /// </summary>
        public async Task<ELocateModel> GetOnlyELocate(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetOnlyELocate(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the DTO that ProcessResponse builds from the count response; SetMaxTowsCount
        /// sends a different DTO type, MaxTowsCountDto.
        /// </summary>
        public async Task<MaxTowsCountReturnDto> GetTowsCount(int accountId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetTowsCount(accountId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<StickerModel>> GetVoidedStickers(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.GetVoidedStickers(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
        /// <summary>
        /// HasEmailAddresses and HasTows each return a bool computed by the service; nothing is
        /// cached, so every call is a new request.
        /// </summary>
        public async Task<bool> HasEmailAddresses(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.HasEmailAddresses(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> HasTows(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.HasTows(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes no account or location argument, only the deleteExisting flag; the int result is
        /// whatever ProcessResponse yields.
        /// </summary>
        public async Task<int> MigrateOnHolds(bool deleteExisting)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.MigrateOnHolds(deleteExisting));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> SetMaxTowsCount(MaxTowsCountDto maxTowsCount)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.SetMaxTowsCount(maxTowsCount));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(AccountDetailModel accountDetail)
        {
            // Mapping runs before the try block, so a mapping failure escapes as its own exception
            // rather than an AppException, and no request is sent.
            var accountModel = _mapper.Map<AccountCreateUpdateModel>(accountDetail);

            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.Update(accountModel));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Both ids are sent unchanged, and neither is checked for being positive before the call.
        /// </summary>
        public async Task<bool> UpdatePropertyManagement(int accountId, int propertyManagementId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _accountData.UpdatePropertyManagement(accountId, propertyManagementId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
