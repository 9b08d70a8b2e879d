/*
 * Refit client for recurring tasks: create, update, delete, fetch one by id, or list the tasks for
 * several locations.
 */
using AutoMapper;
using Dispatch.Models.RecurringTasks;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IRecurringTaskData
    {
        [Post("/RecurringTasks")]
        Task<ApiResponse<int>> Create([Body] RecurringTaskModel task);

        [Delete("/RecurringTasks/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        /// <summary>
        /// Get is overloaded: a list of locations goes in the query as repeated keys, and an int id
        /// goes in the route.
        /// </summary>
        [Get("/RecurringTasks/Locations")]
        Task<ApiResponse<List<RecurringTaskModel>>> Get([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/RecurringTasks/{id}")]
        Task<ApiResponse<RecurringTaskModel>> Get(int id);

        [Put("/RecurringTasks")]
        Task<ApiResponse<bool>> Update(RecurringTaskModel task);
    }
}
