/*
 * Refit client to create, read, update and delete voided stickers, and to flag several at once.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVoidedStickerData
    {
        [Post("/VoidedStickers")]
        Task<ApiResponse<int>> Create([Body] StickerCreateUpdateModel sticker);

        [Delete("/VoidedStickers/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/VoidedStickers/{id}")]
        Task<ApiResponse<StickerModel>> Get(int id);

        /// <summary>
        /// ids repeat as query keys; status has no path slot, so it is sent as a query value too.
        /// </summary>
        [Put("/VoidedStickers/SetSlackStatus")]
        Task<ApiResponse<bool>> SetSlackStatus([Query(CollectionFormat.Multi)] List<int> ids, bool status);

        [Put("/VoidedStickers")]
        Task<ApiResponse<bool>> Update(StickerCreateUpdateModel sticker);
    }
}
