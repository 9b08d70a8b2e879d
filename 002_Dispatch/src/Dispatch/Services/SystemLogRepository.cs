/*
 * Creates, lists and deletes system log entries through a Refit proxy on the factory's "api"
 * client. Each method forwards to ISystemLogData, awaits the reply and unwraps it with
 * ProcessResponse. A request timeout, seen as TaskCanceledException, is rethrown as an
 * AppException with a fixed message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class SystemLogRepository
    {
        private readonly ISystemLogData _systemLogData;

        public SystemLogRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is created once here and used by every method.
            _systemLogData = RestService.For<ISystemLogData>(client);
        }

        /// <summary>
        /// Log entries are keyed by Guid, so Create returns the Guid unwrapped from the reply.
        /// </summary>
        public async Task<Guid> Create(SystemLogModel log)
        {
            try
            {
                return (await _systemLogData.Create(log)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends all the Guids in a single request and returns one boolean for the whole batch.
        /// </summary>
        public async Task<bool> Delete(List<Guid> ids)
        {
            try
            {
                return (await _systemLogData.Delete(ids)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes no filter, so it returns every log entry that the API sends back.
        /// </summary>
        public async Task<List<SystemLogModel>> Get()
        {
            try
            {
               return (await _systemLogData.Get()).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
