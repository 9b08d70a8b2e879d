/*
 * Forwards help-entry operations to a Refit proxy of IHelpData over the "api" HttpClient. Each
 * method awaits the request and returns what Extensions.DataAccess.ProcessResponse yields for the
 * expected type. GetHelpPage is looked up by a keyword string rather than an id, and it returns a
 * string instead of a HelpModel. Each method turns TaskCanceledException, HttpClient's timeout
 * signal, into an AppException with a timeout message, letting other exceptions pass.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.Help;
using Refit;

namespace Dispatch.Services;

public class HelpRepository
{
    private readonly IHelpData _helpData;

    public HelpRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");

        _helpData = RestService.For<IHelpData>(httpClient);
    }

    public async Task<int> Create(HelpModel help)
    {
        try
        {
            var response = await _helpData.Create(help);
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
            var response = await _helpData.Delete(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Unlike Get in EmailAddressRepository or FormRepository, this signature is non-nullable,
    /// though the value still comes straight from ProcessResponse.
    /// </summary>
    public async Task<HelpModel> Get(int id)
    {
        try
        {
            var response = await _helpData.Get(id);
            return Extensions.DataAccess.ProcessResponse<HelpModel>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns every help entry as HelpModel in a single call, with no paging argument.
    /// </summary>
    public async Task<List<HelpModel>> GetAll()
    {
        try
        {
            var response = await _helpData.GetAll();
            return Extensions.DataAccess.ProcessResponse<List<HelpModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<string> GetHelpPage(string keyword)
    {
        try
        {
            // The keyword is sent unchanged. The resulting string is ProcessResponse's output for
            // type string and is not parsed further here.
            var response = await _helpData.GetHelpPage(keyword);
            return Extensions.DataAccess.ProcessResponse<string>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(HelpModel help)
    {
        try
        {
            var response = await _helpData.Update(help);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
