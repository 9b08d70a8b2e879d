/*
 * Refit client that fetches one page of yard lists, sending the search as a GET body.
 */
using Common.DTOs.YardList;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IYardListData
    {
        [Get("/YardList/Paginated")]
        Task<ApiResponse<List<YardListDto>>> GetPaginated([Body] YardListPaginatedSearchDto search);
    }
}
