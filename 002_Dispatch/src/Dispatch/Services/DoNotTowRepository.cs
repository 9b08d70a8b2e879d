/*
 * Forwards do-not-tow list operations to the remote service. Each async method makes one Refit
 * call on a client built from the factory's "api" HttpClient, runs the reply through
 * ProcessResponse and returns its value. Create is the one method that checks its argument first,
 * answering a null model with -1 and making no request. A TaskCanceledException, raised by
 * HttpClient when a request times out, becomes an AppException with a connection-failure message,
 * and other exceptions pass through.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Models;
using Common.DTOs.DoNotTow;
using System.Net.Http;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class DoNotTowRepository
{
    /// <summary>
    /// Built once in the constructor and shared by every method.
    /// </summary>
    private readonly IDoNotTowData _doNotTowData;

    public DoNotTowRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _doNotTowData = RestService.For<IDoNotTowData>(client);
    }

    /// <summary>
    /// Sends the model together with a property-management id in one request, and the int returned
    /// comes from the server.
    /// </summary>
    public async Task<int> AddByPropertyManagement(DoNotTowModel doNotTow, int propertyManagementId)
    {
        try
        {
            var response = await _doNotTowData.AddByPropertyManagement(doNotTow, propertyManagementId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<int> Create(DoNotTowModel? doNotTow)
    {
        // A null model yields -1 with no network call, so a request is never made without a body;
        // callers should treat -1 as this case.
        if (doNotTow == null)
        {
            return -1;
        }

        try
        {
            var response = await _doNotTowData.Create(doNotTow);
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
            var response = await _doNotTowData.Delete(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Works across every account, while DeleteExpired below limits the same cleanup to one
    /// account. Both pass daysExpired unchanged and return an int from the server.
    /// </summary>
    public async Task<int> DeleteAllExpired(int daysExpired)
    {
        try
        {
            var response = await _doNotTowData.DeleteAllExpired(daysExpired);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<int> DeleteExpired(int accountId, int daysExpired)
    {
        try
        {
            var response = await _doNotTowData.DeleteExpired(accountId, daysExpired);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// All the extension details travel in one DTO, and the int result comes from the server.
    /// </summary>
    public async Task<int> ExtendExpirationDates(DoNotTowExtendExpirationsDto extension)
    {
        try
        {
            var response = await _doNotTowData.ExtendExpirationDates(extension);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<DoNotTowModel?> Get(int id)
    {
        try
        {
            var response = await _doNotTowData.Get(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends the userId alongside the account id, and the list may be null as well as empty.
    /// </summary>
    public async Task<List<DoNotTowModel>?> GetAll(int accountId, int userId)
    {
        try
        {
            var response = await _doNotTowData.GetAll(accountId, userId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns an int, not a bool, so callers must compare it against whatever values the server
    /// uses; the license string is sent unchanged.
    /// </summary>
    public async Task<int> IsInDatabase(int accountId, string license)
    {
        try
        {
            var response = await _doNotTowData.IsInDatabase(accountId, license);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Search needs the account, the term and the user, while SearchNoPlates below takes only an
    /// account.
    /// </summary>
    public async Task<List<DoNotTowModel>> Search(int accountId, string searchTerm, int userId)
    {
        try
        {
            var response = await _doNotTowData.Search(accountId, searchTerm, userId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<DoNotTowModel>> SearchNoPlates(int accountId)
    {
        try
        {
            var response = await _doNotTowData.SearchNoPlates(accountId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(DoNotTowModel doNotTow)
    {
        try
        {
            var response = await _doNotTowData.Update(doNotTow);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
