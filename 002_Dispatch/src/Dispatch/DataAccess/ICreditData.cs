/*
 * A single argument-free call that reads the current CreditBalance.
 */
using Dispatch.Classes;
using Refit;

namespace Dispatch.DataAccess;

public interface ICreditData
{
    [Get("/credit")]
    Task<ApiResponse<CreditBalance>> GetBalance();
}
