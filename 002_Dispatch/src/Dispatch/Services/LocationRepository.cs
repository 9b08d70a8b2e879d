/*
 * Forwards location operations to a Refit proxy of ILocationData built on the "api" HttpClient.
 * Each returns what Extensions.DataAccess.ProcessResponse extracts for the expected type. Get and
 * GetNames each have a parameterless overload and one narrowed by id or search term. The name
 * lookups return LocationNameModel instead of LocationModel. A TaskCanceledException from any
 * request becomes an AppException with a connection-timeout message, and other exceptions
 * propagate.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;

namespace Dispatch.Services;

public class LocationRepository
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILocationData _locationData;
    public LocationRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");

        _locationData = RestService.For<ILocationData>(httpClient);
    }

    public async Task<int> Create(LocationModel location)
    {
        try
        {
            var response = await _locationData.Create(location);
            return Extensions.DataAccess.ProcessResponse<int>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends no id or filter, so the full result of the proxy call comes back as one list of
    /// LocationModel.
    /// </summary>
    public async Task<List<LocationModel>> Get()
    {
        try
        {
            var response = await _locationData.Get();
            return Extensions.DataAccess.ProcessResponse<List<LocationModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
        

    }

    /// <summary>
    /// Overload resolution picks this version when an id is supplied; the result is a single
    /// LocationModel rather than a list.
    /// </summary>
    public async Task<LocationModel> Get(int id)
    {
        try
        {
            var response = await _locationData.Get(id);
            return Extensions.DataAccess.ProcessResponse<LocationModel>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Passing a search term narrows the request, whereas the parameterless GetNames below sends no
    /// term at all.
    /// </summary>
    public async Task<List<LocationNameModel>> GetNames(string searchTerm)
    {
        try
        {
            var response = await _locationData.GetNames(searchTerm);
            return Extensions.DataAccess.ProcessResponse<List<LocationNameModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<LocationNameModel>> GetNames()
    {
        try
        {
            var response = await _locationData.GetNames();
            return Extensions.DataAccess.ProcessResponse<List<LocationNameModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The LocationModel is sent as given, and the result is the bool ProcessResponse extracts.
    /// </summary>
    public async Task<bool> Update(LocationModel location)
    {
        try
        {
            var response = await _locationData.Update(location);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
