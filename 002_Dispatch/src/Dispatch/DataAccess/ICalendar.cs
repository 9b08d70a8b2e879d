/*
 * Refit client for calendar events: CRUD by id plus a monthly listing per location.
 */
using Common.DTOs.Calendar;
using Refit;

namespace Dispatch.DataAccess;

public interface ICalendarData
{
    [Post("/Calendar")]
    Task<ApiResponse<int>> Create([Body] CalendarEventDto calendarEvent);

    [Delete("/Calendar/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/Calendar/{id}")]
    Task<ApiResponse<CalendarEventDto>> Get(int id);

    /// <summary>
    /// Placeholders are filled in order, so GetEvents(5, 2, year) requests
    /// /Calendar/5/2/&lt;year&gt;; month and year are passed as raw ints and are not checked here.
    /// </summary>
    [Get("/Calendar/{locationId}/{month}/{year}")]
    Task<ApiResponse<IList<CalendarEventDto>>> GetEvents(int locationId, int month, int year);

    [Put("/Calendar")]
    Task<ApiResponse<bool>> Update([Body] CalendarEventDto calendarEvent);
}
