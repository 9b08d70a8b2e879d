/*
 * Declares Refit calls for tows: two create variants returning an int, delete by id, and duplicate
 * with a driver id.
 */
using System.Net.Http.Json;

using Common.DTOs;

using Dispatch.Models;

using Refit;

namespace Dispatch.DataAccess;

public interface ITowData
{
    Task<ApiResponse<int>> Create(TowCreateUpdateModel tow);
    Task<ApiResponse<int>> CreateCommercial(TowCreateUpdateModel tow);
    Task<ApiResponse<bool>> Delete(int id);
    Task<ApiResponse<int>> Duplicate(int id, int driverId);
}
