/*
 * Four GET calls that each send the same DoNotTowSearchQueryDto in the request body. They differ
 * only by the route suffix, which tells the server whether to scope the search by account, user,
 * both, or location.
 */
using Common.DTOs.DoNotTowSearch;
using Refit;

namespace Dispatch.DataAccess;

public interface IDoNotTowSearchData
{
    [Get("/DoNotTowSearch/ByAccount")]
    Task<ApiResponse<List<DoNotTowSearchDto>>> GetByAccount([Body] DoNotTowSearchQueryDto doNotTowSearchQuery);

    [Get("/DoNotTowSearch/ByAccountAndUser")]
    Task<ApiResponse<List<DoNotTowSearchDto>>> GetByAccountAndUser(
        [Body] DoNotTowSearchQueryDto doNotTowSearchQuery);

    [Get("/DoNotTowSearch/ByLocation")]
    Task<ApiResponse<List<DoNotTowSearchDto>>> GetByLocation([Body] DoNotTowSearchQueryDto doNotTowSearchQuery);

    [Get("/DoNotTowSearch/ByUser")]
    Task<ApiResponse<List<DoNotTowSearchDto>>> GetByUser([Body] DoNotTowSearchQueryDto doNotTowSearchQuery);
}
