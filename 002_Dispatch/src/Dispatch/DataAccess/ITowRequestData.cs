/*
 * Refit client for tow requests and their notes. It covers create, read, update and delete for
 * both, plus active and completed lists filtered by location. One more call records a slack
 * channel and timestamp against a request.
 */
using Common.DTOs.TowRequest;
using Dispatch.Models;
using Dispatch.Models.Tow_Request;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowRequestData
    {
        [Post("/TowRequests")]
        Task<ApiResponse<int>> Create([Body] TowRequestCreateUpdateModel towRequest);

        [Post("/TowRequests/Notes")]
        Task<ApiResponse<int>> CreateNote([Body] TowRequestNoteModel note);

        [Delete("/TowRequests/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Delete("/TowRequests/Notes/{towRequestNoteId}")]
        Task<ApiResponse<bool>> DeleteNote(int towRequestNoteId);

        [Get("/TowRequests/{id}")]
        Task<ApiResponse<TowRequestDetailModel>> Get(int id);

        [Get("/TowRequests/Active")]
        Task<ApiResponse<List<TowRequestDto>>> GetActive([Query(CollectionFormat.Multi)] List<int> locations);

        /// <summary>
        /// GetActiveCount has its own route and returns just the number, without downloading the
        /// list.
        /// </summary>
        [Get("/TowRequests/ActiveCount")]
        Task<ApiResponse<int>> GetActiveCount([Query(CollectionFormat.Multi)] List<int> locations);

        /// <summary>
        /// The two GetCompleted overloads differ by their second argument. An int count goes to
        /// /Completed as a query key, and a searchTerm string goes to /Completed/Search.
        /// </summary>
        [Get("/TowRequests/Completed")]
        Task<ApiResponse<List<TowRequestDto>>> GetCompleted([Query(CollectionFormat.Multi)] List<int> locations, [Query] int count);

        [Get("/TowRequests/Completed/Search")]
        Task<ApiResponse<List<TowRequestDto>>> GetCompleted([Query(CollectionFormat.Multi)] List<int> locations, string searchTerm);

        [Get("/TowRequests/Notes/{towRequestId}")]
        Task<ApiResponse<List<TowRequestNoteModel>>> GetNotes(int towRequestId);

        [Put("/TowRequests")]
        Task<ApiResponse<bool>> Update([Body] TowRequestCreateUpdateModel towRequest);

        [Put("/TowRequests/Notes")]
        Task<ApiResponse<bool>> UpdateNote([Body] TowRequestNoteModel note);

        /// <summary>
        /// All three values are path segments that Refit URL-escapes, so the update is a PUT with
        /// no body.
        /// </summary>
        [Put("/TowRequests/Slack/{id}/{slackChannel}/{timestamp}")]
        Task<ApiResponse<bool>> UpdateSlack(int id, string slackChannel, string timestamp);
    }
}
