/*
 * Refit client for schedule events: create one or many from a ScheduleEventCreateDto, add a
 * vacation, update singly or in bulk, delete by week or by day, and list by date or event type.
 */
using Common.DTOs.ScheduleEvent;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IScheduleEventData
    {
        [Post("/ScheduleEvent/AddVacation")]
        Task<ApiResponse<bool>> AddVacation(VacationDto vacation);

        [Post("/ScheduleEvent")]
        Task<ApiResponse<bool>> Create(ScheduleEventCreateDto scheduleEvent);

        [Post("/ScheduleEvent/Many")]
        Task<ApiResponse<bool>> CreateMany(ScheduleEventCreateDto scheduleEvent);

        /// <summary>
        /// Delete is overloaded. This one sends a ScheduleEventDeleteDto body to the Week route;
        /// the other sends ids as repeated query keys to the Day route, for example
        /// ?ids=4&amp;ids=9.
        /// </summary>
        [Delete("/ScheduleEvent/Week")]
        Task<ApiResponse<bool>> Delete([Body] ScheduleEventDeleteDto deleteDto);

        [Delete("/ScheduleEvent/Day")]
        Task<ApiResponse<bool>> Delete([Query(CollectionFormat.Multi)] List<int> ids);

        /// <summary>
        /// The date string goes into the route as given, so the caller decides its format.
        /// </summary>
        [Get("/ScheduleEvent/Date/{date}")]
        Task<ApiResponse<List<ScheduleEventDto>>> GetByDate(string date);

        [Get("/ScheduleEvent/EventType")]
        Task<ApiResponse<List<ScheduleEventDto>>> GetByType([Body] ScheduleEventByTypeDto scheduleEventByType);

        [Put("/ScheduleEvent")]
        Task<ApiResponse<bool>> Update(ScheduleEventCreateDto scheduleEvent);

        [Put("/ScheduleEvent/Many")]
        Task<ApiResponse<bool>> UpdateMany([Body] List<ScheduleEventDto> scheduleEvents);
    }
}
