/*
 * Forwards extended-stay operations to a Refit proxy of IExtendedStayData built on the "api"
 * HttpClient. These cover record changes, account-scoped listings, and pass and plate lookups.
 * Each returns whatever Extensions.DataAccess.ProcessResponse extracts as the declared type.
 * Several public methods call data-interface methods with different names, so the name a caller
 * sees is not always the proxy method invoked. Each method converts a TaskCanceledException from
 * the awaited request, HttpClient's timeout signal, into an AppException with a connection-timeout
 * message, while other exceptions propagate.
 */
using Common.DTOs.ExtendedStay;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class ExtendedStayRepository
{
    private readonly IExtendedStayData _extendedStayData;

    public ExtendedStayRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");

        _extendedStayData = RestService.For<IExtendedStayData>(httpClient);
    }

    public async Task<int> Create(ExtendedStayDto extendedStay)
    {
        try
        {
            var response = await _extendedStayData.Create(extendedStay);
            return Extensions.DataAccess.ProcessResponse<int>(response);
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
            var response = await _extendedStayData.Delete(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The nullable return means callers must allow for ProcessResponse yielding null.
    /// </summary>
    public async Task<ExtendedStayDto?> Get(int id)
    {
        try
        {
            var response = await _extendedStayData.Get(id);
            return Extensions.DataAccess.ProcessResponse<ExtendedStayDto>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Takes an ExtendedStaysByAccountDto rather than a bare account id.
    /// GetVehiclesByAccountInPeriod sends this same DTO to a different proxy method.
    /// </summary>
    public async Task<List<ExtendedStayDto>> GetByAccount(ExtendedStaysByAccountDto extendedStaysByAccount)
    {
        try
        {
            var response = await _extendedStayData.GetByAccount(extendedStaysByAccount);
            return Extensions.DataAccess.ProcessResponse<List<ExtendedStayDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns plain strings exactly as ProcessResponse yields them, with no sorting or
    /// de-duplication here.
    /// </summary>
    public async Task<List<string>> GetPassColors(int accountId)
    {
        try
        {
            var response = await _extendedStayData.GetPassColors(accountId);
            return Extensions.DataAccess.ProcessResponse<List<string>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns PassNumberColorDto rows for the account, whereas GetPassColors returns only strings
    /// for the same account id.
    /// </summary>
    public async Task<List<PassNumberColorDto>> GetPassNumbersByAccount(int accountId)
    {
        try
        {
            var response = await _extendedStayData.GetPassNumbersByAccount(accountId);
            return Extensions.DataAccess.ProcessResponse<List<PassNumberColorDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<PlateMakeModelDto>> GetPlatesByAccount(int accountId)
    {
        try
        {
            // The proxy method is named GePlatesByAccount, and this call must match that name
            // exactly. Renaming it on the interface requires updating this line too.
            var response = await _extendedStayData.GePlatesByAccount(accountId);
            return Extensions.DataAccess.ProcessResponse<List<PlateMakeModelDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Takes the same input DTO as GetByAccount, but the request goes to GetReadyByAccount on the
    /// data interface. The two methods can therefore return different sets for identical input.
    /// </summary>
    public async Task<List<ExtendedStayDto>> GetVehiclesByAccountInPeriod(
        ExtendedStaysByAccountDto extendedStaysByAccount)
    {
        try
        {
            var response = await _extendedStayData.GetReadyByAccount(extendedStaysByAccount);
            return Extensions.DataAccess.ProcessResponse<List<ExtendedStayDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// SearchByPass and SearchByPlate both scope the lookup to accountId and send the raw search
    /// string. Neither trims nor validates that string here.
    /// </summary>
    public async Task<List<ExtendedStayDto>> SearchByPass(int accountId, string passNumber)
    {
        try
        {
            var response = await _extendedStayData.SearchByPass(accountId, passNumber);
            return Extensions.DataAccess.ProcessResponse<List<ExtendedStayDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<ExtendedStayDto>> SearchByPlate(int accountId, string plate)
    {
        try
        {
            var response = await _extendedStayData.SearchByPlate(accountId, plate);
            return Extensions.DataAccess.ProcessResponse<List<ExtendedStayDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The success flag is the bool ProcessResponse extracts. A timeout raises AppException and is
    /// not retried.
    /// </summary>
    public async Task<bool> Update(ExtendedStayDto extendedStay)
    {
        try
        {
            var response = await _extendedStayData.Update(extendedStay);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
