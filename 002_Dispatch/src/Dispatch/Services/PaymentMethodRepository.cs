/*
 * Looks up payment methods that match a search term. Its one method sends the term through a Refit
 * client built over the "api" HttpClient and converts the reply into PaymentMethodDto objects with
 * Extensions.DataAccess.ProcessResponse. A TaskCanceledException is reported as an AppException
 * with a connection-timeout message.
 */
using Common.DTOs.Tow;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class PaymentMethodRepository
    {
        private readonly IPaymentMethodData _paymentMethodData;

        public PaymentMethodRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _paymentMethodData = RestService.For<IPaymentMethodData>(api);
        }

        /// <summary>
        /// Calls the api to get payment methods matching the search term
        /// </summary>
        /// <returns>list of PaymentMethodDto</returns>
        public async Task<List<PaymentMethodDto>> Get(string searchTerm)
        {
            try
            {
                // The search term is forwarded unchanged; no trimming or empty-term check is done
                // in this method.
                var response = await _paymentMethodData.Get(searchTerm);

                return Extensions.DataAccess.ProcessResponse<List<PaymentMethodDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
