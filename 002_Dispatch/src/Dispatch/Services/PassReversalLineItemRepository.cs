/*
 * Creates, updates and deletes pass reversal line items on the server. The constructor makes a
 * Refit client over the "api" HttpClient. Each method calls that client once, converts the
 * response to a bool through Extensions.DataAccess.ProcessResponse, and rethrows a
 * TaskCanceledException as an AppException with a connection-timeout message. There is no read
 * method here.
 */
using Common.DTOs.Passes;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    public class PassReversalLineItemRepository
    {
        private readonly IPassReverseLineItemData _passReverseLineItemData;

        public PassReversalLineItemRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _passReverseLineItemData = RestService.For<IPassReverseLineItemData>(api);
        }

        public async Task<bool> Create(PassReverseLineItemDto passReverseLineItemDto)
        {
            try
            {
                // Create maps to the data interface's Post method and Update maps to its Put, so
                // the names differ between the two layers.
                var response = await _passReverseLineItemData.Post(passReverseLineItemDto);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Delete(int passReverseLineItemId)
        {
            try
            {
                // Takes only the line item id and, like Create and Update, reports success as a
                // bool.
                var response = await _passReverseLineItemData.Delete(passReverseLineItemId);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(PassReverseLineItemDto passReverseLineItemDto)
        {
            try
            {
                var response = await _passReverseLineItemData.Put(passReverseLineItemDto);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
