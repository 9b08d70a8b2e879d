/*
 * Records and searches deleted-record entries on the remote service through a Refit client over
 * the "api" HttpClient. Each method returns what ProcessResponse extracts and turns a request
 * timeout into an AppException.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Models.Deleted_Record;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class DeletedRecordRepository
{
    private readonly IDeletedRecordData _deletedRecordData;

    public DeletedRecordRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _deletedRecordData = RestService.For<IDeletedRecordData>(client);
    }

    public async Task<int> Create(DeletedRecordModel deletedRecord)
    {
        try
        {
            var response = await _deletedRecordData.Create(deletedRecord);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// All search criteria travel in one DeletedRecordSearchModel, and the result may be null as
    /// well as empty, so callers need to test for both.
    /// </summary>
    public async Task<List<DeletedRecordModel>?> Get([Body] DeletedRecordSearchModel deletedRecordSearch)
    {
        try
        {
            var response = await _deletedRecordData.Get(deletedRecordSearch);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
