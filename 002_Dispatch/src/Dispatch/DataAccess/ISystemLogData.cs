/*
 * Refit client for system log entries. Create returns the new entry's Guid, and Delete sends the
 * Guids to remove in the request body.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ISystemLogData
    {
        [Post("/SystemLogs")]
        Task<ApiResponse<Guid>> Create(SystemLogModel log);

        [Delete("/SystemLogs")]
        Task<ApiResponse<bool>> Delete([Body] List<Guid> guids);

        [Get("/SystemLogs")]
        Task<ApiResponse<List<SystemLogModel>>> Get();
    }
}
