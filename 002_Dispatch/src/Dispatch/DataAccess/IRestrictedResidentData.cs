/*
 * Refit client for restricted residents: create several at once from a list, delete with a user
 * id, list an account's entries, and read one resident's restriction status as a bool.
 */
using Common.DTOs.Visitor;
using Refit;

namespace Dispatch.DataAccess;

public interface IRestrictedResidentData
{
    [Post("/RestrictedResident")]
    Task<ApiResponse<bool>> Create(List<RestrictedResidentDto> residents);

    [Delete("/RestrictedResident/{id}/{userId}")]
    Task<ApiResponse<bool>> Delete(int id, int userId);

    [Get("/RestrictedResident/Account/{accountId}")]
    Task<ApiResponse<List<RestrictedResidentDto>>> GetByAccount(int accountId);

    [Get("/RestrictedResident/{residentId}")]
    Task<ApiResponse<bool>> GetRestrictionStatus(int residentId);
}
