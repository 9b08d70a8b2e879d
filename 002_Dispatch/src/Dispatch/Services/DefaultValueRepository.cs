/*
 * Manages per-location default values on the remote service. Every method makes one Refit call
 * over the factory's "api" HttpClient, hands the reply to ProcessResponse and returns the result.
 * A request timeout surfaces as an AppException with a connection-failure message.
 */
using System.Collections.Generic;
using Dispatch.DataAccess;
using System.Net.Http;
using Dispatch.Models;
using System.Threading.Tasks;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class DefaultValueRepository
{
    private readonly IDefaultValueData _defaultValueData;

    public DefaultValueRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _defaultValueData = RestService.For<IDefaultValueData>(client);
    }

    /// <summary>
    /// Create returns a bool, not a new id.
    /// </summary>
    public async Task<bool> Create(DefaultValueModel defaultValue)
    {
        try
        {
            var response = await _defaultValueData.Create(defaultValue);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// This overload returns a single model for the given location, while the parameterless
    /// overload below returns the full list.
    /// </summary>
    public async Task<DefaultValueModel> Get(int locationId)
    {
        try
        {
            var response = await _defaultValueData.Get(locationId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<DefaultValueModel>> Get()
    {
        try
        {
            var response = await _defaultValueData.Get();
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends the whole model, and the bool is the outcome as ProcessResponse reports it.
    /// </summary>
    public async Task<bool> Update(DefaultValueModel defaultValue)
    {
        try
        {
            var response = await _defaultValueData.Update(defaultValue);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends only a location id and the token, rather than a whole model as Update does; the token
    /// is passed through exactly as given.
    /// </summary>
    public async Task<bool> UpdateOnHoldSlackToken(int locationId, string token)
    {
        try
        {
            var response = await _defaultValueData.UpdateOnHoldSlackToken(locationId, token);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
