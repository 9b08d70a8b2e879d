/*
 * Refit client for the EmailLog endpoints: create a log entry, fetch one by id, or search entries
 * within a date range.
 */
using Common.DTOs.EmailLog;
using Refit;

namespace Dispatch.DataAccess;

public interface IEmailLogData
{
    [Post("/EmailLog")]
    Task<ApiResponse<int>> Create([Body] EmailLogDto log);
    [Get("/EmailLog/{id}")]
    Task<ApiResponse<EmailLogDto>> Get(int id);
    [Get("/EmailLog/DateRangeSearch")]
    Task<ApiResponse<List<EmailLogDto>>> SearchByDateRange([Body] DateRangeSearchDto dateRangeSearch);
}
