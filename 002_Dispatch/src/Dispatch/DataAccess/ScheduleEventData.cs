/*
 * Declares the schedule-event calls a Refit client makes, from date or type queries to single and
 * bulk create, update and delete, and adding a vacation.
 */
using Common.DTOs.ScheduleEvent;
using Dispatch.DataAccess.Client;
using Refit;

namespace Dispatch.DataAccess;

public interface IScheduleEventData
{
    Task<ApiResponse<List<ScheduleEventDto>>> GetByDate(string date);
    Task<ApiResponse<List<ScheduleEventDto>>> GetByType(ScheduleEventByTypeDto scheduleEventByType);
    Task<ApiResponse<bool>> Create(ScheduleEventCreateDto scheduleEvent);
    Task<ApiResponse<bool>> CreateMany(ScheduleEventCreateDto scheduleEvent);
    Task<ApiResponse<bool>> Update(ScheduleEventCreateDto scheduleEvent);
    Task<ApiResponse<bool>> UpdateMany(List<ScheduleEventDto> scheduleEvents);
    Task<ApiResponse<bool>> Delete(ScheduleEventDeleteDto deleteDto);
    /// <summary>
    /// Shares its name with the DTO-based Delete; the implementation tells them apart by the
    /// parameter types it passes to the request builder.
    /// </summary>
    Task<ApiResponse<bool>> Delete(List<int> ids);
    Task<ApiResponse<bool>> AddVacation(VacationDto vacation);
}
