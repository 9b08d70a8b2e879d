/*
 * Fetches the change-log entries for one record, named by an entity string and an id, through a
 * Refit client over the "api" HttpClient, and turns a request timeout into an AppException with a
 * connection-failure message.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Common.DTOs.ChangeLog;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class ChangeLogRepository
{
    private readonly IChangeLogData _changeLogData;

    public ChangeLogRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _changeLogData = RestService.For<IChangeLogData>(client);
    }

    public async Task<List<ChangeLogDto>> Get(string entity, int id)
    {
        try
        {
            var response = await _changeLogData.Get(entity, id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
