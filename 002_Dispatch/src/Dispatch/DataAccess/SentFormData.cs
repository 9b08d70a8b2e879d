/*
 * Declares Refit calls to create a sent form, list forms by location ids, and delete by ids.
 */
using System.Net.Http;

using Refit;

using Common.DTOs.Form;

namespace Dispatch.DataAccess;

public interface ISentFormData
{
    Task<ApiResponse<int>> Create(SentFormDto sentForm);
    Task<ApiResponse<List<SentFormDto>>> GetByLocations(List<int> locations);
    Task<ApiResponse<bool>> Delete(List<int> ids);
}
