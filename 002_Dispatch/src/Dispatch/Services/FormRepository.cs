/*
 * Wraps form operations in async methods that send DTOs, ids or location lists through a Refit
 * proxy of IFormData on the "api" HttpClient. Each returns what
 * Extensions.DataAccess.ProcessResponse extracts. GetAll and GetByLocation return
 * FormDescriptionDto lists, while Get returns a full FormDto, so listing and loading use different
 * shapes. A TaskCanceledException from any request becomes an AppException with a timeout message.
 */
using Common.DTOs;
using Common.DTOs.Form;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class FormRepository
{
    private readonly IFormData _formData;

    public FormRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");

        _formData = RestService.For<IFormData>(httpClient);
    }

    public async Task<int> Create(FormDto form)
    {
        try
        {
            var response = await _formData.Create(form);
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
            var response = await _formData.Delete(id);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The return is nullable FormDto?, so callers must handle a null result from ProcessResponse.
    /// </summary>
    public async Task<FormDto?> Get(int id)
    {
        try
        {
            var response = await _formData.Get(id);
            return Extensions.DataAccess.ProcessResponse<FormDto>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<FormDescriptionDto>> GetAll()
    {
        try
        {
            var response = await _formData.GetAll();
            return Extensions.DataAccess.ProcessResponse<List<FormDescriptionDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The whole list of location ids goes out in one request. An empty list is passed through as
    /// is, with no special case in this method.
    /// </summary>
    public async Task<List<FormDescriptionDto>> GetByLocation(List<int> locations)
    {
        try
        {
            var response = await _formData.GetByLocation(locations);
            return Extensions.DataAccess.ProcessResponse<List<FormDescriptionDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Takes the full FormDto, the same shape Get returns, so a caller can load, edit and send back
    /// one object.
    /// </summary>
    public async Task<bool> Update(FormDto form)
    {
        try
        {
            var response = await _formData.Update(form);
            return Extensions.DataAccess.ProcessResponse<bool>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
