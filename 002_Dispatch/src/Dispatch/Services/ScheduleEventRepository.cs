/*
 * Creates, reads, changes and deletes schedule events over the HTTP API through a Refit proxy on
 * the named "api" client. Every method passes its DTO, list or string straight to
 * IScheduleEventData, awaits the reply and unwraps it with ProcessResponse. Because every method
 * is a plain pass-through, any batching or filtering happens on the server side.
 * TaskCanceledException, raised on a request timeout, is turned into an AppException with a fixed
 * connection-failure message, and other exceptions pass through.
 */
using Common.DTOs.ScheduleEvent;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class ScheduleEventRepository
    {
        private readonly IScheduleEventData _scheduleEventData;

        public ScheduleEventRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is built once and shared by every method on this instance.
            _scheduleEventData = RestService.For<IScheduleEventData>(client);
        }

        /// <summary>
        /// Sends the vacation DTO and returns the boolean from the reply.
        /// </summary>
        public async Task<bool> AddVacation(VacationDto vacation)
        {
            try
            {
                return (await _scheduleEventData.AddVacation(vacation)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends a single create DTO and returns a boolean rather than a new id.
        /// </summary>
        public async Task<bool> Create(ScheduleEventCreateDto scheduleEvent)
        {
            try
            {
                return (await _scheduleEventData.Create(scheduleEvent)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the same DTO type as Create but calls the separate CreateMany endpoint, so one DTO
        /// can lead to several events on the server.
        /// </summary>
        public async Task<bool> CreateMany(ScheduleEventCreateDto scheduleEventCreate)
        {
            try
            {
               return (await _scheduleEventData.CreateMany(scheduleEventCreate)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// This overload deletes according to the fields of a delete DTO. The next overload deletes
        /// by a list of ids, and C# picks between them by argument type.
        /// </summary>
        public async Task<bool> Delete(ScheduleEventDeleteDto deleteDto)
        {
            try
            {
                return (await _scheduleEventData.Delete(deleteDto)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends all the ids in a single request and returns one boolean for the whole batch.
        /// </summary>
        public async Task<bool> Delete(List<int> ids)
        {
            try
            {
                return (await _scheduleEventData.Delete(ids)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The date is passed as a string with no parsing or format check here, so the server must
        /// accept whatever format the caller uses.
        /// </summary>
        public async Task<List<ScheduleEventDto>> GetByDate(string date)
        {
            try
            {
                return (await _scheduleEventData.GetByDate(date)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the query DTO and returns the matching events as a list.
        /// </summary>
        public async Task<List<ScheduleEventDto>> GetByType(ScheduleEventByTypeDto scheduleEventByType)
        {
            try
            {
                return (await _scheduleEventData.GetByType(scheduleEventByType)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Reuses the create DTO type for updates and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(ScheduleEventCreateDto scheduleEvent)
        {
            try
            {
                return (await _scheduleEventData.Update(scheduleEvent)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the full list of event DTOs in a single request and returns one boolean for all of
        /// them.
        /// </summary>
        public async Task<bool> UpdateMany(List<ScheduleEventDto> scheduleEvents)
        {
            try
            {
                return (await _scheduleEventData.UpdateMany(scheduleEvents)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
