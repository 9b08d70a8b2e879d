/*
 * Refit contract: Get passes the query model as query-string values; Create posts a model and gets
 * an int back.
 */
using Dispatch.Models.AccountClear;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountClearData
{
    [Get("/AccountClear/Get")]
    Task<ApiResponse<List<AccountClearListModel>>> Get(AccountClearQueryModel accountClearQuery);

    [Post("/AccountClear/Create")]
    Task<ApiResponse<int>> Create(AccountClearModel accountClear);
}
