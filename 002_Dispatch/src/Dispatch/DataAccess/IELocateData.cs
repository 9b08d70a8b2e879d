/*
 * Refit client for eLocate records, with CRUD by id, a listing per account with an optional search
 * term, a global search, a check for linked tows, and two bulk calls, AddRange and Fill.
 */
using Common.DTOs.ELocate;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IELocateData
{
    [Post("/Elocates/AddRange")]
    Task<ApiResponse<bool>> AddRange([Body] ELocateRangeDto eLocateRange);

    [Post("/Elocates")]
    Task<ApiResponse<int>> Create([Body] ELocateModel eLocate);

    [Delete("/Elocates/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    /// <summary>
    /// Every argument, including the includeExisting flag, goes into the path, so this POST sends
    /// no body.
    /// </summary>
    [Post("/Elocates/Fill/{accountId}/{eReloNumber}/{includeExisting}")]
    Task<ApiResponse<bool>> Fill(int accountId, string eReloNumber, bool includeExisting);

    /// <summary>
    /// Adds a search segment after Account/{accountId}; GetByAccount is the same route without that
    /// segment.
    /// </summary>
    [Get("/ELocates/Account/{accountId}/{searchTerm}")]
    Task<ApiResponse<List<ELocateModel>>> Get(int accountId, string searchTerm);
        
    [Get("/ELocates/{id}")]
    Task<ApiResponse<ELocateModel>> Get(int id);

    [Get("/ELocates/Account/{accountId}")]
    Task<ApiResponse<List<ELocateModel>>> GetByAccount(int accountId);

    /// <summary>
    /// Answers only whether the record has tows, not which tows they are.
    /// </summary>
    [Get("/Elocates/{id}/HasTows")]
    Task<ApiResponse<bool>> HasAssociatedTows(int id);

    [Get("/Elocates/Search/{searchTerm}")]
    Task<ApiResponse<List<ELocateSearchModel>>> Search(string searchTerm);

    [Put("/Elocates")]
    Task<ApiResponse<bool>> Update([Body] ELocateModel eLocate);
}
