/*
 * Passes an address id and a search term to the server's SearchByAccount call through a Refit
 * IVisitorAddressData proxy on the "api" named client. It returns the VisitorAddressModel list
 * that ProcessResponse yields. A TaskCanceledException from a timed-out request is rethrown as an
 * AppException with a fixed message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace Dispatch.Services
{
    public class VisitorAddressRepository
    {
        private readonly IVisitorAddressData _visitorAddressData;

        public VisitorAddressRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");

            _visitorAddressData = RestService.For<IVisitorAddressData>(httpClient);
        }

        public async Task<List<VisitorAddressModel>> SearchByAccount(int addressId, string searchTerm)
        {
            try
            {
                return (await _visitorAddressData.SearchByAccount(addressId, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
