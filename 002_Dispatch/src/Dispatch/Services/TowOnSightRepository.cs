/*
 * Wraps the tow-on-sight endpoints of the "api" HTTP client behind async methods. The constructor
 * gets the named client from the factory and has Refit generate an ITowOnSightData implementation
 * on it. Every method then awaits one call on that proxy and unwraps the response with the
 * ProcessResponse extension. A TaskCanceledException, which HttpClient raises when a request times
 * out, becomes an AppException with a connection-timeout message, while other exceptions pass
 * through unchanged. The proxy is the only state the methods share, so they can be called in any
 * order.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow_On_Sight;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services;

public class TowOnSightRepository
{
    public TowOnSightRepository(IHttpClientFactory httpClientFactory)
    {
        // Base address, headers and timeout come from whatever the factory has registered for the
        // name "api".
        var httpClient = httpClientFactory.CreateClient("api");
        // Refit builds the proxy once per repository instance, and the attributes on
        // ITowOnSightData decide the verb and route of each call.
        _towOnSightData = RestService.For<ITowOnSightData>(httpClient);
    }

    private readonly ITowOnSightData _towOnSightData;

    public async Task<int> Create(TowOnSightCreateUpdateModel towOnSight)
    {
        try
        {
            var result = await _towOnSightData.Create(towOnSight);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowOnSightModel>> Get(List<int> locations)
    {
        try
        {
            // The overload is chosen by argument type. A list of location ids lands here, and a
            // single id goes to Get(int) below, which returns the create/update model instead of
            // the list model.
            var result = await _towOnSightData.Get(locations);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<TowOnSightCreateUpdateModel> Get(int id)
    {
        try
        {
            var result = await _towOnSightData.Get(id);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowOnSightModel>> GetActive(int accountId)
    {
        try
        {
            var result = await _towOnSightData.GetActive(accountId);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowOnSightVehicleModel>> GetByPlate(int accountId, string plate)
    {
        try
        {
            var result = await _towOnSightData.GetByPlate(accountId, plate);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowOnSightModel>> GetInactive(int accountId)
    {
        try
        {
            var result = await _towOnSightData.GetInactive(accountId);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(TowOnSightCreateUpdateModel towOnSight)
    {
        try
        {
            var result = await _towOnSightData.Update(towOnSight);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
