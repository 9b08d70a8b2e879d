/*
 * Refit contract for account notes under /AccountNotes. Create and Update send the note as the
 * body, and reads take ids in the path.
 */
using Dispatch.Models.Account;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountNoteData
{
    [Post("/AccountNotes")]
    Task<ApiResponse<int>> Create([Body] AccountNoteModel accountNote);

    /// <summary>
    /// The id is not in the route, so Refit sends it as a query value, for example ?id=5.
    /// </summary>
    [Delete("/AccountNotes")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/AccountNotes/{id}")]
    Task<ApiResponse<AccountNoteModel>> Get(int id);

    [Get("/AccountNotes/Account/{accountId}")]
    Task<ApiResponse<List<AccountNoteModel>>> GetByAccount(int accountId);

    [Put("/AccountNotes")]
    Task<ApiResponse<bool>> Update([Body] AccountNoteModel accountNote);
}
