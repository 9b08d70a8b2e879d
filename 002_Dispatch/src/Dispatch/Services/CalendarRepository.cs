/*
 * Exposes calendar events held by the remote service through async methods. Each method makes one
 * Refit call over the factory's "api" HttpClient and returns what ProcessResponse extracts from
 * the reply. A TaskCanceledException from a timed-out request is replaced by an AppException
 * carrying a connection-failure message.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Common.DTOs.Calendar;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class CalendarRepository
{
    private readonly ICalendarData _calendarData;

    public CalendarRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _calendarData = RestService.For<ICalendarData>(client);
    }

    public async Task<int> Create(CalendarEventDto calendarEvent)
    {
        try
        {
            var response = await _calendarData.Create(calendarEvent);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Takes the event id alone, and the bool reports the outcome as ProcessResponse reads it.
    /// </summary>
    public async Task<bool> Delete(int eventId)
    {
        try
        {
            var response = await _calendarData.Delete(eventId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<CalendarEventDto?> Get(int eventId)
    {
        try
        {
            var response = await _calendarData.Get(eventId);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Sends location, month and year exactly as given, with no range check here, so a month of 0
    /// or 13 reaches the server unchanged. The result may be null as well as empty, so callers
    /// should handle both.
    /// </summary>
    public async Task<IList<CalendarEventDto>?> GetEvents(int locationId, int month, int year)
    {
        try
        {
            var response = await _calendarData.GetEvents(locationId, month, year);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Update(CalendarEventDto calendarEvent)
    {
        try
        {
            var response = await _calendarData.Update(calendarEvent);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
