/*
 * Declares Refit calls for signs: active and completed lists filtered by location ids, a text
 * search, one sign's detail, and create, update and delete.
 */
using System.Net.Http;

using Refit;

using Common.DTOs.Sign;

using Dispatch.Models;

namespace Dispatch.DataAccess;

public interface ISignData
{
    Task<ApiResponse<List<SignModel>>> GetActive(List<int> locations);
    Task<ApiResponse<List<SignModel>>> GetCompleted(List<int> locations, int count);
    Task<ApiResponse<List<SignModel>>> SearchCompleted(List<int> locations, string searchTerm);
    Task<ApiResponse<SignDetailDto>> Get(int id);
    Task<ApiResponse<int>> Create(SignCreateUpdateModel sign);
    Task<ApiResponse<bool>> Update(SignCreateUpdateModel sign);
    Task<ApiResponse<bool>> Delete(int id);
}
