/*
 * Refit client that posts an AddressList and returns the AddressListResult from the server.
 */
using Dispatch.Classes.ReloLetters;
using Refit;

namespace Dispatch.DataAccess;

public interface IAddressListData
{
    [Post("/addressLists")]
    Task<ApiResponse<AddressListResult>> SubmitAddressList(AddressList addressList);
}
