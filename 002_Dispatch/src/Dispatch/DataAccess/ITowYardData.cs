/*
 * Refit client for tow yards. It returns full models for all yards, by id or by location, and
 * lighter name models either by a location list or by a search term.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowYardData
    {
        [Post("/TowYards")]
        Task<ApiResponse<int>> Create([Body] TowYardModel towYard);

        [Delete("/TowYards/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/TowYards/Names/Search")]
        Task<ApiResponse<List<TowYardNameModel>>> Get([Query(CollectionFormat.Multi)] List<int> locations, [Query] string searchTerm);

        /// <summary>
        /// Unlike the Search overload above, this one puts the whole location list into a single
        /// path segment instead of the query string.
        /// </summary>
        [Get("/TowYards/Names/{locations}")]
        Task<ApiResponse<List<TowYardNameModel>>> Get(List<int> locations);

        [Get("/TowYards/{id}")]
        Task<ApiResponse<TowYardModel>> Get(int id);

        [Get("/TowYards")]
        Task<ApiResponse<List<TowYardModel>>> GetAll();

        [Get("/TowYards/Location/{locationId}")]
        Task<ApiResponse<List<TowYardModel>>> GetByLocation(int locationId);

        [Put("/TowYards")]
        Task<ApiResponse<bool>> Update([Body] TowYardModel towYard);
    }
}
