/*
 * Refit contract on the single /AccountClear route: POST creates and returns an int, while GET
 * sends its query model as the request body.
 */
using Dispatch.Models.AccountClear;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountClearData
{
    [Post("/AccountClear")]
    Task<ApiResponse<int>> Create(AccountClearModel accountClear);

    [Get("/AccountClear")]
    Task<ApiResponse<List<AccountClearListModel>>> Get([Body] AccountClearQueryModel accountClearQuery);
}
