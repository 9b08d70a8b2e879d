/*
 * Refit client for sent forms: create one, delete several by sending their ids as the body, or
 * list those for chosen locations.
 */
using Common.DTOs.Form;
using Refit;

namespace Dispatch.DataAccess
{

    public interface ISentFormData
    {
        [Post("/SentForms")]
        Task<ApiResponse<int>> Create([Body] SentFormDto sentForm);

        [Delete("/SentForms")]
        Task<ApiResponse<bool>> Delete([Body] List<int> ids);

        [Get("/SentForms/Locations")]
        Task<ApiResponse<List<SentFormDto>>> GetByLocations([Query(CollectionFormat.Multi)] List<int> locations);
    }
}
