/*
 * Runs a paginated yard-list search through a Refit proxy over the api named HttpClient and
 * returns the reply as a list of YardListDto via ProcessResponse.
 */
using Common.DTOs.YardList;
using Dispatch;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class YardListRepository
    {
        private readonly IYardListData _yardListData;

        public YardListRepository(IHttpClientFactory httpClientFactory)
        {
            try
            {
                var client = httpClientFactory.CreateClient("api");
                _yardListData = RestService.For<IYardListData>(client);

            }
            catch (Exception ex)
            {

            }
        }

        public async Task<List<YardListDto>> GetPaginated(YardListPaginatedSearchDto search)
        {
            try
            {
                // The search DTO is sent whole in one request. A timeout is rethrown as an
                // AppException with the shared connection-failure message.
                return (await _yardListData.GetPaginated(search)).ProcessResponse<List<YardListDto>>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
