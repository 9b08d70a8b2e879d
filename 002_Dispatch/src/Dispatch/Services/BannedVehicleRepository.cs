/*
 * Gives the rest of the app async access to banned-vehicle records on the remote service. Each
 * method forwards its arguments to one Refit call built over the factory's "api" HttpClient, hands
 * the reply to ProcessResponse and returns the result. Timeouts surface from HttpClient as
 * TaskCanceledException and are turned into an AppException with a connection-failure message,
 * while other errors are not caught.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Models.Account;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class BannedVehicleRepository
{
    /// <summary>
    /// Created once in the constructor and reused by every method.
    /// </summary>
    private readonly IBannedVehicleData _bannedVehicleData;

    public BannedVehicleRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _bannedVehicleData = RestService.For<IBannedVehicleData>(client);
    }

    public async Task<int> Create(BannedVehicleModel vehicle)
    {
        try
        {
            var response = await _bannedVehicleData.Create(vehicle);
            return response.ProcessResponse();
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
            var response = await _bannedVehicleData.Delete(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The nullable return type lets ProcessResponse yield null, so callers must check the result
    /// before they use it.
    /// </summary>
    public async Task<BannedVehicleModel?> Get(int id)
    {
        try
        {
            var response = await _bannedVehicleData.Get(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<BannedVehicleModel>> GetByAccount(int accountId)
    {
        try
        {
            var response = await _bannedVehicleData.GetByAccount(accountId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Passes the account id and the plate through unchanged, so any normalising of the plate text
    /// has to happen before the call or on the server.
    /// </summary>
    public async Task<bool> IsBanned(int accountId, string plate)
    {
        try
        {
            var response = await _bannedVehicleData.IsBanned(accountId, plate);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(BannedVehicleModel vehicle)
    {
        try
        {
            var response = await _bannedVehicleData.Update(vehicle);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
