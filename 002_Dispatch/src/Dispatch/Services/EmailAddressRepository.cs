/*
 * Provides async create, read, update, delete, account lookup and search for email addresses. Each
 * call goes through a Refit proxy of IEmailAddressData and returns what
 * Extensions.DataAccess.ProcessResponse extracts from the response. The constructor takes the
 * "api" named client from IHttpClientFactory, keeps it in a field and builds the proxy on it, so
 * every method shares that one client. Each method maps a TaskCanceledException, HttpClient's
 * timeout signal, to an AppException with a timeout message and lets other exceptions through.
 */
using AutoMapper;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Email_Address;
using Refit;

namespace Dispatch.Services;

public class EmailAddressRepository
{
    private readonly IEmailAddressData _emailAddressData;
    /// <summary>
    /// This is the same HttpClient instance the proxy sends through. It is created once per
    /// repository rather than per call.
    /// </summary>
    private readonly HttpClient _httpClient;
    private readonly IMapper _mapper;

    public EmailAddressRepository(IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _mapper = mapper;
        _httpClient = httpClientFactory.CreateClient("api");

        _emailAddressData = RestService.For<IEmailAddressData>(_httpClient);
    }

    public async Task<int> Create(EmailAddressModel emailAddress)
    {
        try
        {
            var response = await _emailAddressData.Create(emailAddress);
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
            var response = await _emailAddressData.Delete(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The return type is nullable, so callers must handle a null result. The generic argument
    /// names the non-nullable EmailAddressModel, but for a reference type that is the same runtime
    /// type.
    /// </summary>
    public async Task<EmailAddressModel?> Get(int id)
    {
        try
        {
            var response = await _emailAddressData.Get(id);
            return Extensions.DataAccess.ProcessResponse<EmailAddressModel>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<EmailAddressModel>> GetByAccount(int accountId)
    {
        try
        {
            var response = await _emailAddressData.GetByAccount(accountId);
            return Extensions.DataAccess.ProcessResponse<List<EmailAddressModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Search returns EmailAddressWithAccountModel rather than the EmailAddressModel used by
    /// GetByAccount, so callers get a different shape here.
    /// </summary>
    public async Task<List<EmailAddressWithAccountModel>> Search(string searchTerm)
    {
        try
        {
            var response = await _emailAddressData.Search(searchTerm);
            return Extensions.DataAccess.ProcessResponse<List<EmailAddressWithAccountModel>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The bool comes from ProcessResponse; no local comparison of old and new values is made.
    /// </summary>
    public async Task<bool> Update(EmailAddressModel emailAddress)
    {
        try
        {
            var response = await _emailAddressData.Update(emailAddress);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
