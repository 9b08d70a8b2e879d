/*
 * Refit client for notes attached to tow-on-sight records, addressed by note id or listed by the
 * parent record's id.
 */
using Common.DTOs.TowOnSightNote;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowOnSightNoteData
    {
        /// <summary>
        /// Unlike most creates in this layer, Create returns only a bool, so the caller gets no new
        /// note id back.
        /// </summary>
        [Post("/TowOnSightNote")]
        Task<ApiResponse<bool>> Create([Body] TowOnSightNoteDto towOnSightNote);

        [Delete("/TowOnSightNote/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/TowOnSightNote/{id}")]
        Task<ApiResponse<TowOnSightNoteDto>> Get(int id);

        [Get("/TowOnSightNote/TowOnSight/{towOnSightId}")]
        Task<ApiResponse<List<TowOnSightNoteDto>>> GetByTowOnSight(int towOnSightId);

        [Put("/TowOnSightNote")]
        Task<ApiResponse<bool>> Update([Body] TowOnSightNoteDto towOnSightNote);
    }
}
