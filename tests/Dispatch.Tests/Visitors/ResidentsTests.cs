/*
 * Tests the resident screens with a fake API, a recording window manager and a Recorder on a real
 * event aggregator. The first test follows an unknown caller: an address is added through the
 * address screen that the resident screen opens, the resident is created with the phone number and
 * that address, and a PhoneNumber creation event is published. A later edit of the same resident
 * must keep the address. The second test shows that restricting residents sends nothing before a
 * search has loaded them, then sends only the ticked one, stamped with the dispatcher's id.
 */
using System.Net;
using System.Text.Json;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.User;
using Common.DTOs.Visitor;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.ViewModels.VisitorCalls;

namespace Dispatch.Tests.Visitors;

/// <summary>
/// A caller whose number is unknown gets a resident record (MainViewModel.GetByPhone opens
/// ResidentDetailViewModel with the number); residents of an account can be barred from calling in visitors.
/// </summary>
public class ResidentsTests
{
    /// <summary>
    /// Web defaults read camelCase names without regard to case, matching the bodies the screens
    /// send.
    /// </summary>
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);
    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    public ResidentsTests()
    {
        // User 12 at location 1; the created resident's LocationId and the restriction's
        // DispatcherId must match it.
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 12, LocationId = 1 } };
    }

    [Fact]
    public async Task NewCaller_AddsTheAddress_AndIsSavedAsAResidentWithTheNumber()
    {
        // The street address travels URL-encoded in the path, with its spaces as %20; the reply 41
        // is the new address's id.
        _api.On("POST", "/VisitorCalls/Addresses/7/12%20ELM%20ST", 41)
            .On("GET", "/VisitorCalls/Addresses/41", new VisitorAddressModel { Id = 41, PropertyId = 7, StreetAddress = "12 ELM ST" })
            .On("GET", "/Residents/GetByAddress", "", HttpStatusCode.NoContent)
            .On("POST", "/Residents", 55);
        var windows = new Windows();
        var events = new EventAggregator();
        var published = new Recorder();
        events.SubscribeOnPublishedThread(published);
        var vm = new ResidentDetailViewModel("5555550100", windows, events, _mapper, Start())
        {
            SelectedAccount = new AccountNameDto { AccountId = 7, PropertyName = "ELM COURT" }
        };

        // The account has no such address yet: it is added, and the new address is the one chosen.
        await vm.AddNewAddress();
        var address = Assert.IsType<VisitorAddressViewModel>(Assert.Single(windows.Shown));
        address.VisitorAddress.StreetAddress = "12 ELM ST";
        await address.Save();
        // The new address is chosen after the address screen saves, possibly after Save returns,
        // hence the wait.
        await FakeApi.Until(() => vm.SelectedAddress != null);
        Assert.Equal(41, vm.SelectedAddress.Id);

        vm.Resident.Name = "J SMITH";
        await vm.Save();

        var created = Assert.Single(_api.Requests, r => r is { Method: "POST", Path: "/Residents" });
        // The body holds the phone number and the resident as separate properties, so it is parsed
        // as a document first.
        var sent = JsonDocument.Parse(created.Body).RootElement;
        Assert.Equal("5555550100", sent.GetProperty("phoneNumber").GetString());
        var resident = JsonSerializer.Deserialize<ResidentModel>(sent.GetProperty("resident").GetRawText(), Web);
        // LocationId 1 comes from the logged-in user, not from anything typed.
        Assert.Equal((41, "J SMITH", 1), (resident.AddressId, resident.Name, resident.LocationId));
        // Item carries the phone number itself.
        Assert.Contains(published.Events, e => e is { Entity: Entity.PhoneNumber, Action: ActionType.Create, Item: "5555550100" });

        // Edited later, the resident keeps its address.
        _api.On("GET", "/Residents/55", new { id = 55, addressId = 41, name = "J SMITH", address = new { id = 41, propertyId = 7, streetAddress = "12 ELM ST", property = new { accountId = 7, onHolds = Array.Empty<object>() } } })
            .On("PUT", "/Residents", true);
        var edited = new ResidentDetailViewModel(55, windows, events, _mapper, Start());
        await FakeApi.Until(() => edited.SelectedAddress != null);
        await edited.Save();
        Assert.Equal(41, JsonSerializer.Deserialize<ResidentModel>(_api.Requests.Single(r => r.Method == "PUT").Body, Web).AddressId);
    }

    [Fact]
    public async Task RestrictingResidents_SendsOnlyThoseTicked_ByTheDispatcher()
    {
        _api.On("GET", "/Residents/Address/41/2B", new[]
            {
                new ResidentListDto { Id = 5, Name = "A JONES", Address = new AddressDto { PropertyId = 7 } },
                new ResidentListDto { Id = 6, Name = "B JONES", Address = new AddressDto { PropertyId = 7 } }
            })
            .On("POST", "/RestrictedResident", true);
        // Address 41 and unit 2B form the search path registered above.
        var vm = new RestrictedResidentViewModel(7, new EventAggregator(), _api.Start())
        {
            SelectedAddress = new VisitorAddressModel { Id = 41, PropertyId = 7 },
            UnitNumber = "2B"
        };

        await vm.Save();
        // Saving before any search sends nothing.
        Assert.Empty(_api.Requests);

        await vm.Search();
        // Only B JONES, id 6, is ticked, so A JONES must be left out of the body.
        vm.Residents[1].IsSelected = true;
        await vm.Save();

        var sent = JsonSerializer.Deserialize<List<RestrictedResidentDto>>(_api.Requests[^1].Body, Web);
        var restricted = Assert.Single(sent);
        // AccountId 7 comes from the constructor argument, ResidentId 6 from the ticked row and
        // DispatcherId 12 from AppState.
        Assert.Equal((7, 6, 12), (restricted.AccountId, restricted.ResidentId, restricted.DispatcherId));
    }

    /// <summary>The fake API, and the mapper too for the screen's account and address look-ups (IoC).</summary>
    private IHttpClientFactory Start()
    {
        var factory = _api.Start();
        var services = IoC.GetInstance;
        // Wraps the current resolver: IMapper resolves to this class's mapper and every other type
        // falls through.
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? _mapper : services(type, key);
        return factory;
    }

    private class Recorder : IHandle<AppEvent>
    {
        public List<AppEvent> Events { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // The lock serialises adds if publishes arrive on different threads.
            lock (Events)
            {
                Events.Add(message);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Records every screen passed to it and displays nothing; dialogs return null, and popups are
    /// recorded through ShowWindowAsync.
    /// </summary>
    private class Windows : IWindowManager
    {
        public List<object> Shown { get; } = new();

        public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.FromResult<bool?>(null);
        }

        public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.CompletedTask;
        }

        public Task ShowPopupAsync(object rootModel, object context = null, IDictionary<string, object> settings = null) =>
            ShowWindowAsync(rootModel, context, settings);
    }
}
