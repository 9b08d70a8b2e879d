/*
 * Records and reads email log entries by sending EmailLogDto values, ids and DateRangeSearchDto
 * objects through a Refit proxy of IEmailLogData on the "api" HttpClient. Each method returns what
 * Extensions.DataAccess.ProcessResponse extracts for its type. Each method also turns a
 * TaskCanceledException, which HttpClient throws on timeout, into an AppException with a timeout
 * message.
 */
using Common.DTOs.EmailLog;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class EmailLogRepository
{
    private readonly IEmailLogData _emailLogData;
    public EmailLogRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");
        _emailLogData = RestService.For<IEmailLogData>(httpClient);
    }
    public async Task<int> Create(EmailLogDto log)
    {
        try
        {

            var response = await _emailLogData.Create(log);
            // The int is whatever ProcessResponse reads from the create response for the given log
            // entry.
            return Extensions.DataAccess.ProcessResponse<int>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<EmailLogDto> Get(int id)
    {
        try
        {

            var response = await _emailLogData.Get(id);
            return Extensions.DataAccess.ProcessResponse<EmailLogDto>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// The DateRangeSearchDto is forwarded as is; this method does no range validation of its own.
    /// </summary>
    public async Task<List<EmailLogDto>> SearchByDateRange(DateRangeSearchDto dateRange)
    {
        try
        {

            var response = await _emailLogData.SearchByDateRange(dateRange);
            return Extensions.DataAccess.ProcessResponse<List<EmailLogDto>>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
