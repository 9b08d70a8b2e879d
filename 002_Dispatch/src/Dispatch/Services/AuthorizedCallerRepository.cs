/*
 * Wraps the authorized-caller endpoints of the remote service behind async methods, each of which
 * awaits one call on a Refit client, passes the reply to the ProcessResponse extension and returns
 * its result. The constructor builds that client once from the factory's named "api" HttpClient,
 * so the base address and handlers come from wherever that name is registered. A
 * TaskCanceledException, which HttpClient raises when a request times out, is rethrown as an
 * AppException with a connection-failure message, and any other exception passes out unchanged.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Common.DTOs.Account;
using Dispatch.Models;
using Common.DTOs.AuthorizedCaller;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class AuthorizedCallerRepository
{
    /// <summary>
    /// Refit-generated implementation of the data interface, set only in the constructor and shared
    /// by every method, so all calls run over the same named HttpClient.
    /// </summary>
    private readonly IAuthorizedCallerData _authorizedCallerData;

    public AuthorizedCallerRepository(IHttpClientFactory httpClientFactory)
    {
        // The name must match a client registered with the factory; the Refit client is built once
        // per repository instance, not once per call.
        var client = httpClientFactory.CreateClient("api");
        _authorizedCallerData = RestService.For<IAuthorizedCallerData>(client);
    }

    /// <summary>
    /// Returns the int that the remote call yields after ProcessResponse, so what the number means
    /// is settled by the server and that extension.
    /// </summary>
    public async Task<int> AddToAllAccountsForPropMgmt(AuthorizedCallerPropMgmtDto authorizedCaller)
    {
        try
        {
            var response = await _authorizedCallerData.AddToAllAccountsForPropMgmt(authorizedCaller);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            // Only cancellation is translated here, and the original exception is not kept as an
            // inner exception, so callers see just this message.
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<int> Create(AuthorizedCallerDTO authorizedCaller)
    {
        try
        {
            var response = await _authorizedCallerData.Create(authorizedCaller);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Both the record id and the acting userId are sent to the server, and the bool comes from
    /// ProcessResponse.
    /// </summary>
    public async Task<bool> Delete(int id, int userId)
    {
        try
        {
            var response = await _authorizedCallerData.Delete(id, userId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> DeleteAllByAccount(int accountId, int userId)
    {
        try
        {
            var response = await _authorizedCallerData.DeleteAllByAccount(accountId, userId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// There are two Get overloads: this string form searches and returns a list, while the int
    /// form below looks up one caller and may yield null.
    /// </summary>
    public async Task<List<AuthorizedCallerSearchModel>> Get(string searchTerm)
    {
        try
        {
            var response = await _authorizedCallerData.Get(searchTerm);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<AuthorizedCallerDTO?> Get(int id)
    {
        try
        {
            var response = await _authorizedCallerData.Get(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<AuthorizedCallerDTO>> GetByAccount(int accountId)
    {
        try
        {
            var response = await _authorizedCallerData.GetByAccount(accountId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(AuthorizedCallerDTO authorizedCaller)
    {
        try
        {
            var response = await _authorizedCallerData.Update(authorizedCaller);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
