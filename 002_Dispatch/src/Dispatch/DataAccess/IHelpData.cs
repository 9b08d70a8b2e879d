/*
 * Refit client for HelpModel entries: create, update, delete, fetch by id and list all.
 * GetHelpPage looks content up by a keyword in the route and returns it as a string.
 */
using Dispatch.Models.Help;
using Refit;

namespace Dispatch.DataAccess;

public interface IHelpData
{
    [Post("/Help")]
    Task<ApiResponse<int>> Create([Body] HelpModel help);
    [Delete("/Help/{id}")]
    Task<ApiResponse<bool>> Delete(int id);
    [Get("/Help/{id}")]
    Task<ApiResponse<HelpModel>> Get(int id);
    [Get("/Help/All")]
    Task<ApiResponse<List<HelpModel>>> GetAll();
    [Get("/Help/Keyword/{keyword}")]
    Task<ApiResponse<string>> GetHelpPage(string keyword);
    [Put("/Help")]
    Task<ApiResponse<bool>> Update([Body] HelpModel help);
}
