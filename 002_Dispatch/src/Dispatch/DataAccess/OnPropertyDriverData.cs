/*
 * Declares a Refit client that fetches the drivers linked to one on-property job, whose id goes in
 * the path.
 */
using Dispatch.Models.On_Property;

using Refit;

namespace Dispatch.DataAccess;

public partial interface IOnPropertyDriverData
{
    [Get("/api/on-property-driver/GetByOnProperty/{onPropertyId}")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<OnPropertyDriverModel>>> GetByOnProperty(int onPropertyId);
}
