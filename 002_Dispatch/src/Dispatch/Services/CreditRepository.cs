/*
 * Reads the credit balance from the service behind the "clickApi" HttpClient, a different named
 * client from the other repositories. Refit parses the replies as XML because of the settings
 * below, and a timeout becomes an AppException.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Classes;
using Dispatch.Extensions;

namespace Dispatch.Services;

public class CreditRepository
{
    private readonly ICreditData _creditData;

    public CreditRepository(IHttpClientFactory httpClientFactory)
    {
        var client = httpClientFactory.CreateClient("clickApi");
        // Replaces Refit's default JSON serializer, so request and response bodies for this client
        // are handled as XML.
        var settings = new RefitSettings()
        {
            ContentSerializer = new XmlContentSerializer()
        }; 
        _creditData = RestService.For<ICreditData>(client, settings);
    }
    public async Task<CreditBalance> GetBalance()
    {
        try
        {
            var response = await _creditData.GetBalance();
            return response.ProcessResponse();
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure");
        }
    }
}
