/*
 * Declares a Refit client contract for on-hold records; Refit generates the HTTP calls at runtime.
 */
using Common.DTOs.OnHold;

using Refit;

namespace Dispatch.DataAccess;

public partial interface IOnHoldData
{
    /// <summary>
    /// Sends the record as the body of a GET request and gets back the records the server reports
    /// as overlapping it.
    /// </summary>
    [Get("/api/on-hold/GetOverlaps")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<OnHoldDto>>> GetOverlaps([Body] OnHoldDto onHold);

    [Put("/api/on-hold/update")]
    [Headers("Accept: application/json")]
    System.Threading.Tasks.Task<ApiResponse<bool>> Update([Body] OnHoldDto onHold);
}
