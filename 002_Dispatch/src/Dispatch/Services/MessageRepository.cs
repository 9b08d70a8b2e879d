/*
 * Creates messages by sending a MessageDto through a Refit proxy of
 * Dispatch.DataAccess.IMessageData on the "api" HttpClient and returning the int
 * Extensions.DataAccess.ProcessResponse extracts. When the request ends in TaskCanceledException,
 * it raises an AppException with a timeout message instead.
 */
using Common.DTOs.Message;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using IMessageData = Dispatch.DataAccess.IMessageData;

namespace Dispatch.Services;

public class MessageRepository
{
    private readonly IMessageData _messageData;
    public MessageRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("api");

        _messageData = RestService.For<IMessageData>(httpClient);
    }

    public async Task<int> Create(MessageDto message)
    {
        try
        {

            var response = await _messageData.Create(message);
            return Extensions.DataAccess.ProcessResponse<int>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure. Connection to server timed out.");
        }
    }
    
}
