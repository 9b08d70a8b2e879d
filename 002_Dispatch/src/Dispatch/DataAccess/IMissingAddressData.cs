/*
 * Refit client for missing-address entries: create, update, delete by id, and list all. Create
 * returns only a bool, with no new id.
 */
using AutoMapper;
using Common.DTOs.MissingAddress;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IMisssingAddressData
    {
        [Post("/MissingAddresses")]
        Task<ApiResponse<bool>> Create([Body] MissingAddressDto missingAddress);

        [Delete("/MissingAddresses/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        [Get("/MissingAddresses")]
        Task<ApiResponse<List<MissingAddressDto>>> GetAll();

        [Put("/MissingAddresses")]
        Task<ApiResponse<bool>> Update([Body] MissingAddressDto missingAddress);
    }
}
