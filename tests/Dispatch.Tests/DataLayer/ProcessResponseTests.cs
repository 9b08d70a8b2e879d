/*
 * Runs MissingAddressRepository against FakeApi to pin how responses become results or an
 * AppException: content on success, false on 404, the API's own message on an error status, and
 * "Connection Failure" on a timeout.
 */
using System.Net;
using Common.DTOs.MissingAddress;
using Dispatch.Exceptions;
using Dispatch.Services;

namespace Dispatch.Tests.DataLayer;

public class ProcessResponseTests
{
    /// <summary>
    /// A new FakeApi for each test, because xUnit builds the class again for every test.
    /// </summary>
    private readonly FakeApi _api = new();

    [Fact]
    public async Task Success_ReturnsTheContent_AndNotFoundReturnsNothing()
    {
        _api.On("GET", "/MissingAddresses", new[] { new MissingAddressDto { Address = "12 ELM ST" } });
        var repository = new MissingAddressRepository(_api.Start());

        Assert.Equal("12 ELM ST", Assert.Single(await repository.GetAll()).Address);
        // No DELETE answer is set, so FakeApi replies 404 and Delete gives false. The request is
        // still recorded with the id in its path.
        Assert.False(await repository.Delete(4));
        Assert.Equal("DELETE /MissingAddresses/4", $"{_api.Requests[^1].Method} {_api.Requests[^1].Path}");
    }

    [Fact]
    public async Task Failure_ThrowsTheApisMessage()
    {
        // A string body is sent as it is, so the JSON string literal must arrive as the message
        // without its quotes.
        _api.On("GET", "/MissingAddresses", "\"Location is closed\"", HttpStatusCode.BadRequest);
        var repository = new MissingAddressRepository(_api.Start());

        var error = await Assert.ThrowsAsync<AppException>(repository.GetAll);
        Assert.Equal("Location is closed", error.Message);
    }

    [Fact]
    public async Task Timeout_ThrowsConnectionFailure()
    {
        // Every request now throws TaskCanceledException, which is what HttpClient throws when a
        // request times out.
        _api.Throw = new TaskCanceledException();
        var repository = new MissingAddressRepository(_api.Start());

        var error = await Assert.ThrowsAsync<AppException>(repository.GetAll);
        Assert.StartsWith("Connection Failure", error.Message);
    }
}
