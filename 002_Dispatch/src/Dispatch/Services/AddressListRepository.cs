using Dispatch.Classes.ReloLetters;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    /// <summary>
    /// Submits an AddressList and returns the AddressListResult that
    /// Extensions.DataAccess.ProcessResponse yields. It uses the factory's "clickApi" HttpClient
    /// with Refit's XmlContentSerializer, so both the request and the response are XML. A
    /// TaskCanceledException from a timeout is rethrown as an AppException reading only "Connection
    /// Failure".
    /// </summary>
    public class AddressListRepository
    {
        private readonly IAddressListData _addressListData;

        public AddressListRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("clickApi");

            var settings = new RefitSettings
            {
                ContentSerializer = new XmlContentSerializer()
            };

            _addressListData = RestService.For<IAddressListData>(httpClient, settings);
        }

        public async Task<AddressListResult> SubmitAddressList(AddressList addressList)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _addressListData.SubmitAddressList(addressList));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure");
            }
        }
    }
}
