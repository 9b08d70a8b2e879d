/*
 * Refit client that searches one account's visitor addresses by a term placed in the path.
 */
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVisitorAddressData
    {
        [Get("/Addresses/{searchTerm}/Account/{accountId}")]
        Task<ApiResponse<List<VisitorAddressModel>>> SearchByAccount(int accountId, string searchTerm);
    }
}
