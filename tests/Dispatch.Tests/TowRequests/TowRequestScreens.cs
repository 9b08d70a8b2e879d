using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Static;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Tests.TowRequests;

/// <summary>
/// What the tow-request screens are joined to, as the bootstrapper and the login join them: the "api" client behind
/// the fake, the mapper in IoC (the suggestion providers and TowRequestDetailModel.CreateTow ask IoC for it), a user
/// logged in at location 1 with locations 1 and 2 selected; and a window manager that records the dialogs it is
/// handed and answers them, and a recorder of the events the screens publish.
/// </summary>
internal class TowRequestScreens
{
    public TowRequestScreens()
    {
        var services = Api.StartServices();
        // IoC.GetInstance is static, so each new TowRequestScreens replaces it. IMapper is
        // answered with this instance's Mapper, so code that asks IoC and view models handed
        // Mapper share one mapper.
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? Mapper : services.GetRequiredService(type);
        HttpClientFactory = services.GetRequiredService<IHttpClientFactory>();
        // Subscribed before any screen exists, so events published during activation are recorded
        // too.
        Events.SubscribeOnPublishedThread(Published);

        // UserId 3 is the id the tests expect back as DispatcherId and CompletedBy.
        AppState.Token = new TokenResponse { Token = "T", User = new UserNameDto { UserId = 3, LocationId = 1, FirstName = "ANN" } };
        AppState.Locations = [new LocationModel { LocationId = 1, Name = "OKC" }, new LocationModel { LocationId = 2, Name = "TULSA" }];
        // This order gives the "?locations=1&locations=2" query the tests compare.
        AppState.SelectedLocations = [1, 2];
        // AppState is static, so every field is set here; nothing from an earlier test carries
        // over.
        AppState.DefaultValues = null;
    }

    public FakeApi Api { get; } = new();

    public Dialogs Windows { get; } = new();

    public EventAggregator Events { get; } = new();

    public IHttpClientFactory HttpClientFactory { get; }

    public IMapper Mapper { get; } = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    public Recorder Published { get; } = new();

    /// <summary>
    /// The method must match exactly and the path ignoring case. Query is kept apart from Path, so
    /// requests that differ only in query are all returned.
    /// </summary>
    public List<FakeApi.Request> Sent(string method, string path) =>
        Api.Requests.Where(r => r.Method == method && string.Equals(r.Path, path, StringComparison.OrdinalIgnoreCase)).ToList();

    internal class Dialogs : IWindowManager
    {
        /// <summary>The answer of each dialog, by the dialog's view model; a dialog not named here is confirmed.</summary>
        public Func<object, bool?> Answer { get; set; } = _ => true;

        /// <summary>
        /// Dialogs and windows go into one list, in the order they were shown.
        /// </summary>
        public List<object> Shown { get; } = new();

        public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.FromResult(Answer(rootModel));
        }

        public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.CompletedTask;
        }
    }

    internal class Recorder : IHandle<AppEvent>, IHandle<ClientEvent>
    {
        public List<AppEvent> AppEvents { get; } = new();

        public List<ClientEvent> ClientEvents { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            AppEvents.Add(message);
            return Task.CompletedTask;
        }

        public Task HandleAsync(ClientEvent message, CancellationToken cancellationToken)
        {
            ClientEvents.Add(message);
            return Task.CompletedTask;
        }
    }
}
