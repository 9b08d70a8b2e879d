/*
 * Refit client for on-hold records: create, update, fetch one or an account's list, delete with a
 * user id in the route, find records overlapping a given one, and combine several into one.
 */
using Common.DTOs.OnHold;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IOnHoldData
    {
        /// <summary>
        /// The whole list is sent as the body, and the service answers with a single OnHoldDto.
        /// </summary>
        [Put("/OnHold/Combine")]
        Task<ApiResponse<OnHoldDto>> Combine([Body] List<OnHoldDto> onHolds);

        [Post("/OnHold")]
        Task<ApiResponse<bool>> Create([Body] OnHoldDto onHold);

        [Delete("/OnHold/{id}/{userId}")]
        Task<ApiResponse<bool>> Delete(int id, int userId);

        [Get("/OnHold/{id}")]
        Task<ApiResponse<OnHoldDto>> Get(int id);

        [Get("/OnHold/Account/{accountId}")]
        Task<ApiResponse<List<OnHoldDto>>> GetByAccount(int accountId);

        [Get("/OnHold/Overlaps")]
        Task<ApiResponse<List<OnHoldDto>>> GetOverlaps([Body] OnHoldDto onHold);

        [Put("/OnHold")]
        Task<ApiResponse<bool>> Update([Body] OnHoldDto onHold);
    }
}
