/*
 * Wraps the remote checklist endpoints. Each async method forwards to one Refit call on a client
 * built from the factory's "api" HttpClient, passes the reply to ProcessResponse and returns its
 * value. Requests that time out raise TaskCanceledException, which every method rethrows as an
 * AppException with a connection-failure message.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Models.Reminder;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class ChecklistRepository
{
    private readonly IChecklistData _checklistData;

    public ChecklistRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _checklistData = RestService.For<IChecklistData>(client);
    }
    public async Task<int> Create(ChecklistModel checklistItem)
    {
        try
        {
            var response = await _checklistData.Create(checklistItem);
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
            var response = await _checklistData.Delete(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends no filter at all, so nothing here limits by id or location what the server deletes for
    /// this call.
    /// </summary>
    public async Task<bool> DeleteAll()
    {
        try
        {
            var response = await _checklistData.DeleteAll();
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The whole list of location ids goes out in one request; an empty list is passed on as it is,
    /// and what comes back for it is decided by the server.
    /// </summary>
    public async Task<List<ChecklistModel>> GetActive(List<int> locations)
    {
        try
        {
            var response = await _checklistData.GetActive(locations);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Only the id is sent, so the status change itself is chosen by the server endpoint.
    /// </summary>
    public async Task<bool> SetCompletedStatus(int id)
    {
        try
        {
            var response = await _checklistData.SetCompletedStatus(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends just the id, so the notification time that gets recorded is not supplied by this
    /// client.
    /// </summary>
    public async Task<bool> UpdateLastNotification(int id)
    {
        try
        {
            var response = await _checklistData.UpdateLastNotification(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
