/*
 * Refit client that posts a set of addresses and receives the AddressCorrection result for them.
 */
using Dispatch.Classes.ReloLetters;
using Refit;

namespace Dispatch.DataAccess;

public interface IAddressCorrectionData
{
    [Post("/addressCorrection")]
    Task<ApiResponse<AddressCorrection>> GetCorrections(Addresses addresses);
}
