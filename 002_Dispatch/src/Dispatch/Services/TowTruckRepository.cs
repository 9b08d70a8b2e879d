/*
 * Gives async access to the tow truck endpoints of the "api" server through a Refit proxy for
 * ITowTruckData built in the constructor. Each method awaits one proxy call and returns the value
 * unwrapped by ProcessResponse. A TaskCanceledException from a timed-out request is rethrown as an
 * AppException with a connection-timeout message, and other exceptions propagate unchanged.
 */
using Common.DTOs.Tow_Truck;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services;

public class TowTruckRepository
{
    public TowTruckRepository(IHttpClientFactory httpClientFactory)
    {
        // The client is held only as a local, and the Refit proxy keeps it for the life of the
        // repository.
        var httpClient = httpClientFactory.CreateClient("api");
        _towTruckData = RestService.For<ITowTruckData>(httpClient);
    }

    private readonly ITowTruckData _towTruckData;

    public async Task<int> Create(TowTruckModel towTruck)
    {
        try
        {
            var result = await _towTruckData.Create(towTruck);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// includeInactive is forwarded as given, and filtering by it happens behind the proxy, not
    /// here.
    /// </summary>
    public async Task<List<TowTruckModel>> Get(List<int> locations, bool includeInactive)
    {
        try
        {
            var result = await _towTruckData.Get(locations, includeInactive);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The single-id overload returns one TowTruckModel, the same type Create and Update accept.
    /// </summary>
    public async Task<TowTruckModel> Get(int id)
    {
        try
        {
            var result = await _towTruckData.Get(id);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// GetNumbers takes the same filters as Get(locations, includeInactive) but returns the lighter
    /// TowTruckNumberDto entries.
    /// </summary>
    public async Task<List<TowTruckNumberDto>> GetNumbers(List<int> locations, bool includeInactive)
    {
        try
        {
            var result = await _towTruckData.GetNumbers(locations, includeInactive);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(TowTruckModel towTruck)
    {
        try
        {
            var result = await _towTruckData.Update(towTruck);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
