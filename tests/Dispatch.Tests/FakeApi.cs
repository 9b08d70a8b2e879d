using System.Net;
using System.Text;
using System.Text.Json;
using Caliburn.Micro;
using Dispatch;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dispatch.Tests;

/// <summary>
/// The company's API as a test sees it: the "api" client's handler. It records each request and answers with
/// the JSON a test set for its verb and path (404 where none was set).
/// </summary>
public class FakeApi : HttpMessageHandler
{
    /// <summary>
    /// Newest first: On inserts at the front, so a later answer for the same verb and path replaces
    /// an earlier one.
    /// </summary>
    private readonly List<(string Method, string Path, HttpStatusCode Status, string Json)> _answers = new();
    private readonly List<(string Method, string Path)> _held = new();

    public List<Request> Requests { get; } = new();

    /// <summary>What the network throws instead of answering (a timeout, say).</summary>
    public Exception Throw { get; set; }

    public FakeApi On(string method, string path, object body, HttpStatusCode status = HttpStatusCode.OK)
    {
        // A string body goes out as given, which lets a test answer with raw JSON such as a quoted
        // error message; anything else is serialized with web defaults, camel-cased.
        _answers.Insert(0, (method, path, status, body as string ?? JsonSerializer.Serialize(body, new JsonSerializerOptions(JsonSerializerDefaults.Web))));
        return this;
    }

    /// <summary>Leaves this request unanswered for good (a server that never replies).</summary>
    public FakeApi Hold(string method, string path)
    {
        _held.Add((method, path));
        return this;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // The query is kept apart from the path and unescaped, so tests match paths exactly and
        // compare queries as readable text.
        var recorded = new Request(request.Method.Method, request.RequestUri!.AbsolutePath, Uri.UnescapeDataString(request.RequestUri.Query),
            request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken),
            request.Headers.Authorization?.ToString());
        // Locked because screens load in the background, so requests can arrive at the same time.
        lock (Requests)
        {
            Requests.Add(recorded);
        }

        // Checked after recording, so a request that fails still shows in Requests.
        if (Throw != null)
        {
            throw Throw;
        }

        if (_held.Contains((recorded.Method, recorded.Path)))
        {
            // This task is never completed and ignores the cancellation token, so this SendAsync
            // never returns.
            await new TaskCompletionSource<bool>().Task;
        }

        // The verb must match exactly, while the path match ignores case.
        var answer = _answers.FirstOrDefault(a => a.Method == recorded.Method && string.Equals(a.Path, recorded.Path, StringComparison.OrdinalIgnoreCase));
        // RequestMessage is set on every response, as it is on a real one.
        return answer.Json == null
            ? new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request }
            : new HttpResponseMessage(answer.Status) { RequestMessage = request, Content = new StringContent(answer.Json, Encoding.UTF8, "application/json") };
    }

    public record Request(string Method, string Path, string Query, string Body, string Authorization);

    /// <summary>
    /// The services as the bootstrapper joins them, with this fake behind the "api" client.
    /// </summary>
    public IHttpClientFactory Start() => StartServices().GetRequiredService<IHttpClientFactory>();

    public IServiceProvider StartServices()
    {
        var services = new ServiceCollection();
        AppServices.Configure(services);
        // Added after the app's own setup, so this handler ends up behind the "api" client.
        services.AddHttpClient("api").ConfigurePrimaryHttpMessageHandler(() => this);
        var provider = services.BuildServiceProvider();
        // Caliburn's IoC resolves from this provider, and each start replaces the previous one.
        IoC.GetInstance = (type, key) => provider.GetRequiredService(type);
        return provider;
    }

    public static async Task Until(Func<bool> condition)
    {
        // At most 200 checks, 25 ms apart, about five seconds in all.
        for (var i = 0; i < 200 && !condition(); i++)
        {
            await Task.Delay(25);
        }

        // One last check after the loop, so a condition met at the end still passes.
        Assert.True(condition(), "timed out");
    }
}

/// <summary>
/// Points the temp folder (TMPDIR), where the report stand-in writes QuestPDF-*.pdf, at a folder of the test's own
/// while it lives, so that PDFs written by another test run on the machine are not taken for the test's.
/// </summary>
public sealed class OwnTempFolder : IDisposable
{
    private readonly string _before = Environment.GetEnvironmentVariable("TMPDIR");

    /// <summary>
    /// Field initializers run first, so the old TMPDIR is saved and the folder is made before the
    /// variable changes.
    /// </summary>
    public OwnTempFolder() => Environment.SetEnvironmentVariable("TMPDIR", Path);

    public string Path { get; } = Directory.CreateTempSubdirectory().FullName;

    public string[] Pdfs() => Directory.GetFiles(Path, "QuestPDF-*.pdf");

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("TMPDIR", _before);
        // Removes the folder together with any PDFs left in it.
        Directory.Delete(Path, true);
    }
}
