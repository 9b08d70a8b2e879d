/*
 * Builds HttpClients that decompress gzip or deflate responses, wait up to ten minutes, and send a
 * major.minor Version header plus a Location header once SetCurrentLocation has stored a location,
 * read when each client is created.
 */
using System.Net;
using Common;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess.Client;

public static class ClientFactory
{
    private static LocationModel _location;

    public static void SetCurrentLocation(LocationModel location)
    {
        _location = location;
    }

    public static HttpClient Create(RefitSettings settings)
    {
        var parsedVersion = Version.Parse(AppVersion.Version);
        var assemblyVersion = new Version(parsedVersion.Major, parsedVersion.Minor, 0, 0);
        var handler = new HttpClientHandler()
        {
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
        };

        var client = new HttpClient(handler);
        client.DefaultRequestHeaders.Add("Version", assemblyVersion.ToString());
        if (_location is not null)
            client.DefaultRequestHeaders.Add("Location", _location.LocationId.ToString());

        client.Timeout = TimeSpan.FromMinutes(10);
        return client;
    }
}
