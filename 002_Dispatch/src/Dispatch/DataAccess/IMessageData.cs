/*
 * Refit client that posts a MessageDto to /Messages and returns an int.
 */
using Common.DTOs.Message;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IMessageData
    {
        [Post("/Messages")]
        Task<ApiResponse<int>> Create(MessageDto message);
    }
}
