/*
 * Fetches the drivers linked to one on-property record. Its single method sends the id through a
 * Refit client over the "api" HttpClient and converts the reply into OnPropertyDriverModel objects
 * with Extensions.DataAccess.ProcessResponse. A TaskCanceledException is reported as an
 * AppException with a connection-timeout message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.On_Property;
using Refit;

namespace Dispatch.Services
{
    public class OnPropertyDriverRepository
    {
        private readonly IOnPropertyDriverData _onPropertyDriverData;

        public OnPropertyDriverRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _onPropertyDriverData = RestService.For<IOnPropertyDriverData>(api);
        }

        /// <summary>
        /// Gets a list of onProperty Drivers by onProperty id.
        /// </summary>
        /// <param name="onPropertyId"></param>
        /// <returns>A list of OnProperty Drivers.</returns>
        public async Task<List<OnPropertyDriverModel>> GetByOnProperty(int onPropertyId)
        {
            try
            {
                var response = await _onPropertyDriverData.GetByOnProperty(onPropertyId);

                return Extensions.DataAccess.ProcessResponse<List<OnPropertyDriverModel>>(response);
            }
            catch (TaskCanceledException)
            {
                // Any exception other than TaskCanceledException, including one raised by
                // ProcessResponse, passes through to the caller.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
