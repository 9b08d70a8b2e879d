/*
 * Gives async access to recurring task records through a Refit proxy built on the factory's "api"
 * client. Each method passes its arguments to IRecurringTaskData, awaits the reply and unwraps it
 * with ProcessResponse. A timeout, which surfaces as TaskCanceledException, is rethrown as an
 * AppException with a fixed message, and any other exception passes through.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.RecurringTasks;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class RecurringTaskRepository
    {
        private readonly IRecurringTaskData _recurringTaskData;

        public RecurringTaskRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is created once here and reused by every method on this instance.
            _recurringTaskData = RestService.For<IRecurringTaskData>(client);
        }

        /// <summary>
        /// Returns the integer that ProcessResponse takes from the create reply.
        /// </summary>
        public async Task<int> Create(RecurringTaskModel task)
        {
            try
            {
                return (await _recurringTaskData.Create(task)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean result of the delete as reported by the API.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _recurringTaskData.Delete(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// This overload takes a list of location ids and returns every matching task. The Get(int)
        /// overload below fetches a single task instead.
        /// </summary>
        public async Task<List<RecurringTaskModel>> Get(List<int> locations)
        {
            try
            {
                return (await _recurringTaskData.Get(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches one task by its id. C# selects this overload whenever the argument is an int
        /// rather than a List&lt;int&gt;.
        /// </summary>
        public async Task<RecurringTaskModel> Get(int id)
        {
            try
            {
                return (await _recurringTaskData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the whole model and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(RecurringTaskModel task)
        {
            try
            {
                return (await _recurringTaskData.Update(task)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
