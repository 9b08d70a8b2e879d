/*
 * Exposes the tow request and tow request note endpoints of the "api" server as async methods. The
 * constructor builds a Refit proxy for ITowRequestData on the named client from the factory. Each
 * method forwards its arguments to one proxy call, awaits it and returns the value ProcessResponse
 * unwraps. A TaskCanceledException, which is how HttpClient signals a timeout here since no token
 * is passed, becomes an AppException carrying a connection-timeout message, and other exceptions
 * propagate unchanged. The proxy is the only shared state, so calls can run in any order.
 */
using Common.Classes;
using Common.DTOs.TowRequest;
using Common.DTOs.VehicleProcessing;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow_Request;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services;

public class TowRequestRepository
{
    public TowRequestRepository(IHttpClientFactory httpClientFactory)
    {
        _httpClient = httpClientFactory.CreateClient("api");
        // The proxy is created once per repository, and every method below goes through it, so
        // routes and verbs come from the ITowRequestData attributes.
        _towRequestData = RestService.For<ITowRequestData>(_httpClient);
    }

    private readonly HttpClient _httpClient;

    private readonly ITowRequestData _towRequestData;

    public async Task<int> Create(TowRequestCreateUpdateModel towRequest)
    {
        try
        {
            var result = await _towRequestData.Create(towRequest);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            // The AppException carries only the fixed message, and the cancellation exception is
            // not attached to it.
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Notes have their own calls: CreateNote, GetNotes, UpdateNote and DeleteNote. They work on
    /// TowRequestNoteModel or note and request ids, separate from the tow request calls.
    /// </summary>
    public async Task<int> CreateNote(TowRequestNoteModel note)
    {
        try
        {
            var result = await _towRequestData.CreateNote(note);
            return result.ProcessResponse();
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
            var result = await _towRequestData.Delete(id);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> DeleteNote(int towRequestNoteId)
    {
        try
        {
            var result = await _towRequestData.DeleteNote(towRequestNoteId);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<TowRequestDetailModel> Get(int id)
    {
        try
        {
            var result = await _towRequestData.Get(id);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// GetActive returns the TowRequestDto list for the given locations, while GetActiveCount sends
    /// the same list to a separate endpoint and returns only an int.
    /// </summary>
    public async Task<List<TowRequestDto>> GetActive(List<int> locations)
    {
        try
        {
            var result = await _towRequestData.GetActive(locations);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<int> GetActiveCount(List<int> locations)
    {
        try
        {
            var result = await _towRequestData.GetActiveCount(locations);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The two GetCompleted overloads are told apart by the second argument. An int count uses this
    /// one, and a string search term uses the next. Neither checks its value before sending.
    /// </summary>
    public async Task<List<TowRequestDto>> GetCompleted(List<int> locations, int count)
    {
        try
        {
            var result = await _towRequestData.GetCompleted(locations, count);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowRequestDto>> GetCompleted(List<int> locations, string searchTerm)
    {
        try
        {
            var result = await _towRequestData.GetCompleted(locations, searchTerm);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<List<TowRequestNoteModel>> GetNotes(int towRequestId)
    {
        try
        {
            var result = await _towRequestData.GetNotes(towRequestId);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Update takes the same model type as Create but returns a bool instead of an int.
    /// </summary>
    public async Task<bool> Update(TowRequestCreateUpdateModel towRequest)
    {
        try
        {
            var result = await _towRequestData.Update(towRequest);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> UpdateNote(TowRequestNoteModel note)
    {
        try
        {
            var result = await _towRequestData.UpdateNote(note);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The id, channel and timestamp go out together in one request, and null or empty strings are
    /// passed on as given.
    /// </summary>
    public async Task<bool> UpdateSlack(int id, string slackChannel, string timestamp)
    {
        try
        {
            var result = await _towRequestData.UpdateSlack(id, slackChannel, timestamp);
            return result.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
