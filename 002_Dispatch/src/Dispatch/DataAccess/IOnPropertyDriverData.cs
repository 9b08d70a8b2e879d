/*
 * Refit client that lists the driver entries for one on-property record by its id.
 */
using AutoMapper;
using Dispatch.Models.On_Property;
using Refit;

namespace Dispatch.DataAccess;

public interface IOnPropertyDriverData
{
    [Get("/OnPropertyDrivers/OnProperty/{onPropertyId}")]
    Task<ApiResponse<List<OnPropertyDriverModel>>> GetByOnProperty(int onPropertyId);
}
