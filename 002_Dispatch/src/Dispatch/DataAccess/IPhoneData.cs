/*
 * Refit client for resident phone numbers: add a number to a resident, delete by id, look up one
 * by its number, or list a resident's numbers.
 */
using Dispatch.Models;
using Dispatch.Models.Phone;
using Refit;

namespace Dispatch.DataAccess;

public interface IPhoneData
{
    [Post("/Phones/{residentId}/{phoneNumber}")]
    Task<ApiResponse<int>> Create(int residentId, string phoneNumber);

    [Delete("/Phones/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/Phones/{phoneNumber}")]
    Task<ApiResponse<PhoneModel>> GetByPhoneNumber(string phoneNumber);

    [Get("/Phones/Resident/{residentId}")]
    Task<ApiResponse<List<PhoneNumberModel>>> GetByresident(int residentId);
}
