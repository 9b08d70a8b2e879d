/*
 * Sends an Addresses payload to the address-correction service through the factory's "clickApi"
 * HttpClient. Refit is set up with XmlContentSerializer, so bodies go out and come back as XML
 * rather than JSON. The result passes through Extensions.DataAccess.ProcessResponse, and a
 * timeout's TaskCanceledException becomes an AppException with the shorter "Connection Failure"
 * message.
 */
using Dispatch.Classes.ReloLetters;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class AddressCorrectionRepository
    {
        private readonly IAddressCorrectionData _addressCorrectionData;

        public AddressCorrectionRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("clickApi");

            var settings = new RefitSettings
            {
                ContentSerializer = new XmlContentSerializer()
            };

            _addressCorrectionData = RestService.For<IAddressCorrectionData>(httpClient, settings);
        }

        public async Task<AddressCorrection> GetCorrections(Addresses addresses)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _addressCorrectionData.GetCorrections(addresses));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure");
            }
        }
    }
}
