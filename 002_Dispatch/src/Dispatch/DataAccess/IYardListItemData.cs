/*
 * Refit client that fetches the items belonging to one yard list by its id.
 */
using Common.DTOs.YardList;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IYardListItemData
    {
        [Get("/YardListItem/YardList/{yardListId}")]
        Task<ApiResponse<List<YardListItemDto>>> GetByYardList(int yardListId);
    }
}
