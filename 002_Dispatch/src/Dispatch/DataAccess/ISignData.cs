/*
 * Declares the remote API's sign endpoints for Refit, which generates the HTTP client. Each call
 * yields an ApiResponse that carries the status code and either the content or the error.
 */
using Common.DTOs.Sign;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ISignData
    {
        [Post("/Signs")]
        Task<ApiResponse<int>> Create([Body] SignCreateUpdateModel sign);

        [Delete("/Signs/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/Signs/{id}")]
        Task<ApiResponse<SignDetailDto>> Get(int id);

        /// <summary>
        /// Multi format repeats the key for each item, so locations [3, 5] goes out as
        /// /Signs/Active?locations=3&amp;locations=5.
        /// </summary>
        [Get("/Signs/Active")]
        Task<ApiResponse<List<SignModel>>> GetActive([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/Signs/Completed")]
        Task<ApiResponse<List<SignModel>>> GetCompleted([Query(CollectionFormat.Multi)] List<int> locations, int count);

        [Get("/Signs/Search")]
        Task<ApiResponse<List<SignModel>>> SearchCompleted([Query(CollectionFormat.Multi)] List<int> locations, string searchTerm);

        [Put("/Signs")]
        Task<ApiResponse<bool>> Update(SignCreateUpdateModel sign);
    }
}
