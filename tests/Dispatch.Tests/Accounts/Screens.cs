using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Static;

namespace Dispatch.Tests.Accounts;

/// <summary>
/// The program as the account screens find it after a login: the "api" client behind the fake, the mapper that
/// the providers ask IoC for, a signed-in dispatcher and the locations.
/// </summary>
internal static class Screens
{
    public const int UserId = 4;

    /// <summary>
    /// This is the same mapper every test and view model share, so mapping results match across
    /// screens.
    /// </summary>
    public static IMapper Mapper { get; } = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    public static IHttpClientFactory Start(FakeApi api)
    {
        var factory = api.Start();
        // This wraps the resolver already in place and answers only IMapper itself. Repeated
        // starts nest the wrappers but still return this mapper.
        var services = IoC.GetInstance;
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? Mapper : services(type, key);

        // The signed-in dispatcher is UserId 4 at location 2, which is what the clears test
        // expects as DispatcherId.
        AppState.Token = new TokenResponse { Token = "t0k3n", User = new UserNameDto { UserId = UserId, LocationId = 2, IsDispatcher = true } };
        AppState.Locations = new List<LocationModel> { new() { LocationId = 2, Name = "North" }, new() { LocationId = 3, Name = "South" } };
        AppState.SelectedLocations = new List<int> { 2, 3 };
        // AppState is static, so each start resets it rather than keeping values from another
        // test.
        AppState.DefaultValues = null;

        return factory;
    }

    /// <summary>
    /// The newest PDF that the report stand-in wrote to the temp folder since <paramref name="since"/>, as text
    /// (null while there is none, or it is still being written).
    /// </summary>
    public static string PdfTextSince(DateTime since)
    {
        // Only QuestPDF files written since the given time count, and the newest one wins.
        var file = new DirectoryInfo(Path.GetTempPath()).GetFiles("QuestPDF-*.pdf")
            .Where(f => f.LastWriteTimeUtc >= since).OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
        if (file == null)
        {
            return null;
        }

        // A PDF still being written fails to open. Returning null lets the caller keep polling.
        try
        {
            using var pdf = UglyToad.PdfPig.PdfDocument.Open(file.FullName);
            return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        }
        catch (Exception)
        {
            return null;
        }
    }
}

/// <summary>
/// Records the screens a view model opens and answers its dialogs.
/// </summary>
internal class RecordingWindowManager : IWindowManager
{
    public List<object> Shown { get; } = new();

    /// <summary>
    /// With no answer set, every dialog returns null, as a window closed without a choice does.
    /// </summary>
    public Func<object, Task<bool?>> Answer { get; set; } = _ => Task.FromResult<bool?>(null);

    public async Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
    {
        // Dialogs can be shown from continuations on other threads, so writes to the list are
        // locked.
        lock (Shown)
        {
            Shown.Add(rootModel);
        }

        return await Answer(rootModel);
    }

    public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
    {
        lock (Shown)
        {
            Shown.Add(rootModel);
        }

        return Task.CompletedTask;
    }
}

/// <summary>
/// Hears what the screens publish to the rest of the program.
/// </summary>
internal class EventRecorder : IHandle<AppEvent>, IHandle<ClientEvent>
{
    public EventRecorder(IEventAggregator events)
    {
        // Handlers run on the publishing thread, so an event is in Heard as soon as the publish
        // that sent it completes.
        events.SubscribeOnPublishedThread(this);
    }

    public List<object> Heard { get; } = new();

    public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        lock (Heard)
        {
            Heard.Add(message);
        }

        return Task.CompletedTask;
    }

    public Task HandleAsync(ClientEvent message, CancellationToken cancellationToken)
    {
        lock (Heard)
        {
            Heard.Add(message);
        }

        return Task.CompletedTask;
    }
}
