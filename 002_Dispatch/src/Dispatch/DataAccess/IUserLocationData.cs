/*
 * Refit client that reads a user's location links by user id and sets them in a single PUT of
 * SetUserLocationsModel.
 */
using Common.DTOs.User;
using Dispatch.Models.User_Location;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IUserLocationData
    {
        [Get("/UserLocations/{userId}")]
        Task<ApiResponse<List<UserLocationDto>>> GetByUser(int userId);

        [Put("/UserLocations")]
        Task<ApiResponse<bool>> SetUserLocations(SetUserLocationsModel userLocations);
    }
}
