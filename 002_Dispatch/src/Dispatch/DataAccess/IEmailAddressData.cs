/*
 * Refit client for email addresses: CRUD by id, a listing per account, and a search whose results
 * also carry account data.
 */
using Dispatch.Models;
using Dispatch.Models.Email_Address;
using Refit;

namespace Dispatch.DataAccess;

public interface IEmailAddressData
{
    [Post("/EmailAddresses")]
    Task<ApiResponse<int>> Create(EmailAddressModel emailAddressModel);

    [Delete("/EmailAddresses/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/EmailAddresses/{id}")]
    Task<ApiResponse<EmailAddressModel>> Get(int id);

    [Get("/EmailAddresses/Account/{accountId}")]
    Task<ApiResponse<List<EmailAddressModel>>> GetByAccount(int accountId);

    /// <summary>
    /// The search term is placed into the path and escaped as one segment, and the call returns the
    /// richer EmailAddressWithAccountModel type.
    /// </summary>
    [Get("/EmailAddresses/Search/{searchTerm}")]
    Task<ApiResponse<List<EmailAddressWithAccountModel>>> Search(string searchTerm);

    [Put("/EmailAddresses")]
    Task<ApiResponse<bool>> Update([Body] EmailAddressModel emailAddressModel);
}
