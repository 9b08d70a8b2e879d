/*
 * Fetches the change-log entries of one record, which is named by an entity string and an id.
 */
using Common.DTOs.ChangeLog;
using Refit;

namespace Dispatch.DataAccess;

public interface IChangeLogData
{
    [Get("/ChangeLog/{entity}/{id}")]
    Task<ApiResponse<List<ChangeLogDto>>> Get(string entity, int id);
}
