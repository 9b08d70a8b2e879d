/*
 * Wraps four do-not-tow searches in async methods. Each sends the same query DTO through a Refit
 * proxy over the "api" named HttpClient and returns the list that
 * Extensions.DataAccess.ProcessResponse extracts from the response. The constructor builds the
 * proxy once, and every call shares it, so the class holds no other state. Each method catches
 * only TaskCanceledException, which HttpClient raises when a request exceeds its timeout, and
 * turns it into an AppException with a timeout message; any other exception reaches the caller as
 * thrown.
 */
using Common.DTOs.DoNotTowSearch;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class DoNotTowSearchRepository
{
    private readonly IDoNotTowSearchData _doNotTowSearchData;

    public DoNotTowSearchRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");
        // RestService.For builds the proxy at construction, so calls use the base address and
        // handlers registered for the "api" client.
        _doNotTowSearchData = RestService.For<IDoNotTowSearchData>(httpClient);
    }

    /// <summary>
    /// The four searches differ only in which data-interface method receives the query. The same
    /// DoNotTowSearchQueryDto shape serves account, account-and-user, location and user lookups.
    /// </summary>
    public async Task<List<DoNotTowSearchDto>> GetByAccount(
        DoNotTowSearchQueryDto doNotTowSearchQuery)
    {
        try
        {
            var response = await _doNotTowSearchData.GetByAccount(doNotTowSearchQuery);
            // The list is whatever ProcessResponse produces; this method adds no filtering or null
            // handling of its own.
            return Extensions.DataAccess.ProcessResponse<List<DoNotTowSearchDto>>(response);
        }
        catch (TaskCanceledException)
        {
            // The TaskCanceledException is not attached as an inner exception, so callers see only
            // this message.
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<DoNotTowSearchDto>> GetByAccountAndUser(
        DoNotTowSearchQueryDto doNotTowSearchQuery)
    {
        try
        {
            var response = await _doNotTowSearchData.GetByAccountAndUser(doNotTowSearchQuery);
            return Extensions.DataAccess.ProcessResponse<List<DoNotTowSearchDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<DoNotTowSearchDto>> GetByLocation(
        DoNotTowSearchQueryDto doNotTowSearchQuery)
    {
        try
        {
            var response = await _doNotTowSearchData.GetByLocation(doNotTowSearchQuery);
            return Extensions.DataAccess.ProcessResponse<List<DoNotTowSearchDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<DoNotTowSearchDto>> GetByUser(
        DoNotTowSearchQueryDto doNotTowSearchQuery)
    {
        try
        {
            var response = await _doNotTowSearchData.GetByUser(doNotTowSearchQuery);
            return Extensions.DataAccess.ProcessResponse<List<DoNotTowSearchDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
