/*
 * Fetches the items of one yard list through a Refit proxy over the api named HttpClient,
 * converting the reply with ProcessResponse into a list of YardListItemDto.
 */
using Common.DTOs.YardList;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class YardListItemRepository
    {
        private readonly IYardListItemData _yardListItemData;

        public YardListItemRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            _yardListItemData = RestService.For<IYardListItemData>(client);
        }

        public async Task<List<YardListItemDto>> GetByYardList(int yardListId)
        {
            try
            {
                return (await _yardListItemData.GetByYardList(yardListId)).ProcessResponse<List<YardListItemDto>>();
            }
            catch (TaskCanceledException)
            {
                // Timeouts become an AppException with the shared connection-failure message.
                // Other errors propagate unchanged.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
