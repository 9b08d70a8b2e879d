/*
 * Refit client for police departments: create, update, and fetch one by id. Department names can
 * be listed for all departments, for chosen locations, or for locations plus a search term.
 */
using Common.DTOs.Police;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IPoliceDepartmentData
    {
        [Post("/PoliceDepartments")]
        Task<ApiResponse<int>> Create([Body] PoliceDepartmentDto policeDepartment);

        [Get("/PoliceDepartments/ByLocation")]
        Task<ApiResponse<List<PoliceDepartmentNameDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/PoliceDepartments/{id}")]
        Task<ApiResponse<PoliceDepartmentDto>> Get(int id);

        [Get("/PoliceDepartments/All")]
        Task<ApiResponse<List<PoliceDepartmentNameDto>>> GetAll();

        /// <summary>
        /// locations repeats once per id, and searchTerm is added as one more query key, for
        /// example ?locations=1&amp;locations=2&amp;searchTerm=central.
        /// </summary>
        [Get("/PoliceDepartments")]
        Task<ApiResponse<List<PoliceDepartmentNameDto>>> GetNames([Query(CollectionFormat.Multi)] List<int> locations, [Query] string searchTerm);

        [Put("/PoliceDepartments")]
        Task<ApiResponse<bool>> Update([Body] PoliceDepartmentDto policeDepartment);
    }
}
