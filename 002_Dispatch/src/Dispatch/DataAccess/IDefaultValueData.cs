/*
 * Refit client for default values stored per location: read one or all, create, update, and set
 * one token field.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IDefaultValueData
{
    [Post("/DefaultValues")]
    Task<ApiResponse<bool>> Create(DefaultValueModel defaultValue);

    [Get("/DefaultValues/{locationId}")]
    Task<ApiResponse<DefaultValueModel>> Get(int locationId);

    [Get("/DefaultValues")]
    Task<ApiResponse<List<DefaultValueModel>>> Get();

    [Put("/DefaultValues")]
    Task<ApiResponse<bool>> Update(DefaultValueModel defaultValue);

    /// <summary>
    /// Both the location and the token go into the path, so the token is escaped as one URL segment
    /// and no body is sent.
    /// </summary>
    [Put("/DefaultValues/OnHoldSlackToken/{locationId}/{token}")]
    Task<ApiResponse<bool>> UpdateOnHoldSlackToken(int locationId, string token);
}
