/*
 * Refit client that searches payment methods by a term placed in the route.
 */
using Common.DTOs.Tow;
using Refit;

namespace Dispatch.DataAccess;

public interface IPaymentMethodData
{
    [Get("/PaymentMethods/{searchTerm}")]
    Task<ApiResponse<List<PaymentMethodDto>>> Get(string searchTerm);
}
