/*
 * Refit client for form definitions: create, update, delete and fetch full FormDto records by id,
 * or list lighter FormDescriptionDto summaries for all forms or for chosen locations.
 */
using Common.DTOs;
using Common.DTOs.Form;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IFormData
    {
        [Post("/Forms")]
        Task<ApiResponse<int>> Create([Body] FormDto form);

        [Delete("/Forms/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/Forms/{id}")]
        Task<ApiResponse<FormDto>> Get(int id);

        [Get("/Forms")]
        Task<ApiResponse<List<FormDescriptionDto>>> GetAll();

        /// <summary>
        /// CollectionFormat.Multi repeats the key for each id, so locations [1, 2] becomes
        /// ?locations=1&amp;locations=2.
        /// </summary>
        [Get("/Forms/Locations")]
        Task<ApiResponse<List<FormDescriptionDto>>> GetByLocation([Query(CollectionFormat.Multi)] List<int> locations);

        [Put("/Forms")]
        Task<ApiResponse<bool>> Update([Body] FormDto form);
    }
}
