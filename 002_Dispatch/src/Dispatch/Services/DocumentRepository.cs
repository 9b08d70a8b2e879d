/*
 * Handles document records and a document log on the remote service. Each async method forwards to
 * one Refit call over the factory's "api" HttpClient, passes the reply to ProcessResponse and
 * returns its value. A document is addressed either by its own id or by a tableId and primaryKey
 * pair naming the record it belongs to. A request that times out raises TaskCanceledException,
 * which is rethrown as an AppException with a connection-failure message.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Models.Document;
using Common.DTOs.Document;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class DocumentRepository
{
    private readonly IDocumentData _documentData;

    public DocumentRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("api");
        _documentData = RestService.For<IDocumentData>(client);
    }

    public async Task<int> Create(DocumentModel document)
    {
        try
        {
            var response = await _documentData.Create(document);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<bool> Delete(int id)
    {
        try
        {
            var response = await _documentData.Delete(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Targets the document log through its own endpoint, separate from Delete.
    /// </summary>
    public async Task<bool> DeleteDocumentLog(int id)
    {
        try
        {
            var response = await _documentData.DeleteDocumentLog(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Returns a list for the owning record, while the Get(int) overload below looks up one
    /// document by its id and may yield null.
    /// </summary>
    public async Task<List<DocumentModel>> Get(int tableId, int primaryKey)
    {
        try
        {
            var response = await _documentData.Get(tableId, primaryKey);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    public async Task<DocumentModel?> Get(int id)
    {
        try
        {
            var response = await _documentData.Get(id);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Takes no arguments, so the whole log the server sends comes back as AccountDocumentLogDto
    /// items.
    /// </summary>
    public async Task<List<AccountDocumentLogDto>> GetDocumentLog()
    {
        try
        {
            var response = await _documentData.GetDocumentLog();
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }

    /// <summary>
    /// Asks only whether any documents exist for the record, which avoids fetching the list when a
    /// yes or no is enough.
    /// </summary>
    public async Task<bool> HasDocuments(int tableId, int primaryKey)
    {
        try
        {
            var response = await _documentData.HasDocuments(tableId, primaryKey);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }


    /// <summary>
    /// Sends the whole model, and the bool is the server's outcome after ProcessResponse.
    /// </summary>
    public async Task<bool> Update(DocumentModel document)
    {
        try
        {
            var response = await _documentData.Update(document);
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
}
