/*
 * Refit client for residents: create, update, delete, fetch by id, look up by address and unit or
 * by name, and get the phone linked to a resident id.
 */
using Common.DTOs.Visitor;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Refit;

namespace Dispatch.DataAccess;

public interface IResidentData
{
    [Post("/Residents")]
    Task<ApiResponse<int>> Create([Body] ResidentCreateModel resident);

    [Delete("/Residents/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/Residents/{id}")]
    Task<ApiResponse<ResidentModel>> Get(int id);

    [Get("/Residents/GetByAddress")]
    Task<ApiResponse<ResidentModel>> GetByAddress([Body] ResidentByAddressModel resident);

    /// <summary>
    /// In this overload of GetByAddress, addressId and unit fill the route and a list of
    /// ResidentListDto comes back. SerchByAddress uses the same route and return type.
    /// </summary>
    [Get("/Residents/Address/{addressId}/{unit}")]
    Task<ApiResponse<List<ResidentListDto>>> GetByAddress(int addressId, string unit);

    [Get("/Residents/GetPhoneFromId/{id}")]
    Task<ApiResponse<PhoneModel>>  GetPhoneFromId(int id);

    [Get("/Residents/Search/{searchTerm}")]
    Task<ApiResponse<List<ResidentSearchModel>>> SearchByName(string searchTerm);

    [Get("/Residents/Address/{addressId}/{unit}")]
    Task<ApiResponse<List<ResidentListDto>>> SerchByAddress(int addressId, string unit);

    [Put("/Residents")]
    Task<ApiResponse<bool>> Update(ResidentModel resident);
}
