/*
 * Forwards e-locate operations to a Refit proxy of IELocateData over the "api" HttpClient, passing
 * each method's arguments unchanged. These cover single-record changes, range adds, fills, account
 * listings and searches. Each call awaits the proxy, hands the response to
 * Extensions.DataAccess.ProcessResponse with the expected result type, and returns what that
 * yields. A TaskCanceledException from any call, which HttpClient throws on timeout, becomes an
 * AppException carrying a timeout message; other exceptions are not caught here.
 */
using Common.DTOs.ELocate;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;

namespace Dispatch.Services;

public class ELocateRepository
{
    private readonly IELocateData _eLocateData;

    public ELocateRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");
        _eLocateData = RestService.For<IELocateData>(httpClient);
    }

    /// <summary>
    /// Adds a whole range described by one ELocateRangeDto in a single request. The bool is
    /// ProcessResponse's reading of the response, not a local check.
    /// </summary>
    public async Task<bool> AddRange(ELocateRangeDto eLocateRange)
    {
        try
        {
            var response = await _eLocateData.AddRange(eLocateRange);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns the int that ProcessResponse extracts from the create response; nothing here
    /// inspects or validates it.
    /// </summary>
    public async Task<int> Create(ELocateModel eLocate)
    {
        try
        {
            var response = await _eLocateData.Create(eLocate);
            return Extensions.DataAccess.ProcessResponse<int>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// This method does not call HasAssociatedTows, so any check for linked tows before deleting is
    /// up to the caller.
    /// </summary>
    public async Task<bool> Delete(int id)
    {
        try
        {
            var response = await _eLocateData.Delete(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
    
    /// <summary>
    /// All three arguments, including includeExisting, are passed through untouched; this method
    /// applies no rule of its own about existing records.
    /// </summary>
    public async Task<bool> Fill(int accountId, string eReloNumber, bool includeExisting)
    {
        try
        {
            var response = await _eLocateData.Fill(accountId, eReloNumber, includeExisting);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Overload resolution picks this version for a single id and the next one for an account plus
    /// search term. This one returns a single model, while the other returns a list.
    /// </summary>
    public async Task<ELocateModel> Get(int id)
    {
        try
        {
            var response = await _eLocateData.Get(id);
            return Extensions.DataAccess.ProcessResponse<ELocateModel>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The parameter is spelled acccountId and is passed positionally to the proxy's Get as the
    /// account argument.
    /// </summary>
    public async Task<List<ELocateModel>> Get(int acccountId, string searchTerm)
    {
        try
        {
            var response = await _eLocateData.Get(acccountId, searchTerm);
            return Extensions.DataAccess.ProcessResponse<List<ELocateModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<ELocateModel>> GetByAccount(int accountId)
    {
        try
        {
            var response = await _eLocateData.GetByAccount(accountId);
            return Extensions.DataAccess.ProcessResponse<List<ELocateModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> HasAssociatedTows(int id)
    {
        try
        {
            var response = await _eLocateData.HasAssociatedTows(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Unlike the account-scoped Get overload, this search takes only the term and returns
    /// ELocateSearchModel rows instead of ELocateModel.
    /// </summary>
    public async Task<List<ELocateSearchModel>> Search(string searchTerm)
    {
        try
        {
            var response = await _eLocateData.Search(searchTerm);
            return Extensions.DataAccess.ProcessResponse<List<ELocateSearchModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The public name is UpdateELocate, but the call goes to Update on the data interface.
    /// </summary>
    public async Task<bool> UpdateELocate(ELocateModel eLocate)
    {
        try
        {
            var response = await _eLocateData.Update(eLocate);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
