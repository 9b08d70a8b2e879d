/*
 * Refit client for tow notes: create, read, update and delete by note id, plus GetByTow, which
 * lists the notes of one tow. Each result comes wrapped in an ApiResponse.
 */
using Dispatch.Models.TowNote;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowNoteData
    {
        [Post("/TowNotes")]
        Task<ApiResponse<int>> Create([Body] TowNoteModel towNote);

        [Delete("/TowNotes/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/TowNotes/{id}")]
        Task<ApiResponse<TowNoteModel>> Get(int id);

        [Get("/TowNotes/Tow/{towId}")]
        Task<ApiResponse<List<TowNoteModel>>> GetByTow(int towId);

        [Put("/TowNotes")]
        Task<ApiResponse<bool>> Update([Body] TowNoteModel towNote);
    }
}
