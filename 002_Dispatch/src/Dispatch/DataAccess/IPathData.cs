/*
 * Refit client for path settings keyed by location id and computer name. Create needs only those
 * two route values and sends no body.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{

    public interface IPathData
    {
        [Post("/Paths/{locationId}/{computerName}")]
        Task<ApiResponse<int>> Create(int locationId, string computerName);

        [Get("/Paths/{locationId}/{computerName}")]
        Task<ApiResponse<PathModel>> Get(int locationId, string computerName);

        [Put("/Paths")]
        Task<ApiResponse<bool>> Update([Body] PathModel pathModel);
    }
}
