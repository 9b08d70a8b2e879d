/*
 * Refit client for locations: create, update, fetch all or one by id, and list LocationNameModel
 * names, either all of them or filtered by a search term.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{

    public interface ILocationData
    {
        [Post("/Locations")]
        Task<ApiResponse<int>> Create([Body] LocationModel location);

        /// <summary>
        /// Get is overloaded: with no argument it returns every location, and with an int id it
        /// returns one.
        /// </summary>
        [Get("/Locations")]
        Task<ApiResponse<List<LocationModel>>> Get();

        [Get("/Locations/{id}")]
        Task<ApiResponse<LocationModel>> Get(int id);

        [Get("/Locations/Names/Search/{searchTerm}")]
        Task<ApiResponse<List<LocationNameModel>>> GetNames(string searchterm);

        [Get("/Locations/Names")]
        Task<ApiResponse<List<LocationNameModel>>> GetNames();

        [Put("/Locations")]
        Task<ApiResponse<bool>> Update([Body] LocationModel location);
    }
}
