/*
 * Creates, deletes and searches city records on the remote service through a Refit client over the
 * factory's "api" HttpClient. Each method returns what ProcessResponse pulls from the reply and
 * converts a request timeout into an AppException.
 */
using System.Collections.Generic;
using Dispatch.DataAccess;
using Dispatch.Models;
using Dispatch.Exceptions;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class CityRepository
{
    private readonly ICityData _cityData;

    public CityRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _cityData = RestService.For<ICityData>(client);
    }

    /// <summary>
    /// Only the city name is sent, and unlike most create calls in these repositories it returns a
    /// bool rather than a new id.
    /// </summary>
    public async Task<bool> Create(string city)
    {
        try
        {
            var response = await _cityData.Create(city);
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
            var response = await _cityData.Delete(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The search term goes to the server unchanged, so any trimming or case handling is up to the
    /// caller or the server.
    /// </summary>
    public async Task<List<CityModel>> Get(string searchTerm)
    {
        try
        {
            var response = await _cityData.Get(searchTerm);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
