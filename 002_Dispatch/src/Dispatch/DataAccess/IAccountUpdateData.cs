/*
 * Refit contract for the AccountUpdate endpoints; Refit builds the HTTP client from these
 * attributes and fills each {placeholder} from the parameter of the same name. Returning
 * ApiResponse means a failed status arrives as a response with its error set rather than as a
 * thrown exception.
 */
using Common.DTOs.AccountUpdate;
using Refit;

namespace Dispatch.DataAccess;

public interface IAccountUpdateData
{
    [Post("/AccountUpdate")]
    Task<ApiResponse<bool>> Create([Body] AccountUpdateDto accountUpdate);

    [Delete("/AccountUpdate/{id}/{userId}")]
    Task<ApiResponse<bool>> Delete(int id, int userId);

    [Get("/AccountUpdate/{id}")]
    Task<ApiResponse<AccountUpdateDto>> Get(int id);

    [Get("/AccountUpdate/Account/{accountId}")]
    Task<ApiResponse<List<AccountUpdateListDto>>> GetByAccount(int accountId);

    [Put("/AccountUpdate")]
    Task<ApiResponse<bool>> Update([Body] AccountUpdateDto accountUpdate);
}
