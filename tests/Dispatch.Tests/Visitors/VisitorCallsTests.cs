/*
 * Tests the visitor call screens with a fake API, a window manager that records screens, and an
 * event aggregator that records messages without delivering them. The phone lookup test builds the
 * vehicles screen from a server reply, checks the rule texts and which vehicles are still to be
 * called in, then registers one and checks the call sent, the event published and the reload of
 * today's calls. Other tests cover today's calls across the selected locations, and a new vehicle
 * refused either by validation or by an account ban. The constructor sets user 12 with locations 1
 * and 2, and Dispose clears the fixed registration time that one test sets.
 */
using System.Text.Json;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Static;
using Dispatch.ViewModels;
using Dispatch.ViewModels.Validation;
using Dispatch.ViewModels.VisitorCalls;

namespace Dispatch.Tests.Visitors;

/// <summary>
/// A visitor calls in by phone. The main window looks the number up (GET /VisitorCalls/{phone}) and opens
/// VisitorVehiclesViewModel with what it found, as MainViewModel.GetByPhone does.
/// </summary>
public class VisitorCallsTests : IDisposable
{
    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();
    private readonly RecordingEvents _events = new();
    private readonly RecordingWindows _windows = new();

    public VisitorCallsTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 12, LocationId = 1 } };
        AppState.SelectedLocations = [1, 2];
    }

    public void Dispose()
    {
        // Clearing the fixed time keeps it from applying to later tests.
        AppState.TestingVehicleRegistrationDateTime = null;
    }

    [Fact]
    public async Task PhoneLookup_ShowsTheRulesAndTheVehiclesNotYetCalledIn_AndRegisteringOneSendsTheCall()
    {
        _api.On("GET", "/VisitorCalls/5555550100", PhoneAnswer)
            .On("GET", "/VisitorCalls/RegisteredToday/9", new[] { new CallModel { Id = 30, VehicleId = 1, PhoneNumber = "5555550100" } })
            .On("GET", "/RestrictedResident/9", false)
            .On("GET", "/DoNotTow/Search/7/XYZ789/12", Array.Empty<DoNotTowModel>())
            .On("POST", "/VisitorCalls/Register/", true);
        // The screen reads this fixed time instead of the clock, and it must come back as
        // RegistrationDateTime.
        AppState.TestingVehicleRegistrationDateTime = new DateTime(2026, 3, 4, 21, 15, 0);

        var vm = new VisitorVehiclesViewModel(new PhoneModel { PhoneNumber = "5555550100" }, _windows, _events, _mapper, _api.Start());
        await FakeApi.Until(() => vm.CallTimeText != null);

        // Both texts come from the property in the reply: maximumCallsInPeriod 3 over a fixed
        // period of length 1 reads as per week, and visitorEndTime 21:00 reads as 9:00 PM, its
        // date part unused.
        Assert.Equal("Each vehicle may be called in 3 times per week", vm.CallAmountText);
        Assert.Equal("May call until 9:00 PM.", vm.CallTimeText);
        Assert.Equal(new[] { 30 }, vm.RegisteredVehicles.Select(c => c.Id));
        var notYetCalled = Assert.Single(vm.VisitorPhone.Resident.Vehicles);
        Assert.Equal("XYZ789", notYetCalled.Plate);

        await vm.RegisterVehicle(notYetCalled);

        var register = Assert.Single(_api.Requests, r => r.Method == "POST");
        Assert.Equal("/VisitorCalls/Register/", register.Path);
        var sent = JsonSerializer.Deserialize<VisitorRegistrationModel>(register.Body, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        // VehicleId 2 is the registered vehicle, NumberOfDays is 1 and EnteredBy 12 comes from
        // AppState.
        Assert.Equal((2, "5555550100", 1, 12, new DateTime(2026, 3, 4, 21, 15, 0)),
            (sent.VehicleId, sent.PhoneNumber, sent.NumberOfDays, sent.EnteredBy, sent.RegistrationDateTime));
        // EntityId 7 matches the account of the resident's address.
        Assert.Contains(_events.Published, e => e is ClientEvent { Entity: Entity.Resident, Action: ActionType.VehiclesSaved, EntityId: 7 });
        // A second GET of today's registrations shows the list reloads after registering.
        Assert.Equal(2, _api.Requests.Count(r => r.Path == "/VisitorCalls/RegisteredToday/9"));
    }

    [Fact]
    public async Task TodaysCalls_ListTheSelectedLocations_AndUnregisteringReloadsThem()
    {
        _api.On("GET", "/VisitorCalls/CallsToday", new[] { new CallDetailModel { Id = 30, PhoneNumber = "5555550100" } })
            .On("POST", "/VisitorCalls/Unregister/30", true);

        var vm = new VisitorCallsViewModel(_windows, _events, _mapper, _api.Start());
        await FakeApi.Until(() => vm.VisitorCalls != null);
        // Both selected locations appear in the query.
        Assert.Equal("?locations=1&locations=2", _api.Requests[0].Query);

        await vm.Unregister(vm.VisitorCalls[0]);

        // Exactly load, unregister, then reload, in that order.
        Assert.Equal(new[] { "GET /VisitorCalls/CallsToday", "POST /VisitorCalls/Unregister/30", "GET /VisitorCalls/CallsToday" },
            _api.Requests.Select(r => $"{r.Method} {r.Path}"));
    }

    [Fact]
    public async Task NewVehicle_ThatFailsItsRules_IsNotSaved()
    {
        _api.On("GET", "/DoNotTow/Search/7/BAN1/12", Array.Empty<DoNotTowModel>())
            .On("GET", "/VisitorVehicles/RegisteredToResident/9/BAN1", false)
            .On("GET", "/BannedVehicles/IsBanned/7/BAN1", true);
        // Builds the same resident as PhoneAnswer directly as models, so no lookup request is
        // made.
        var phone = Phone();

        // Neither plate nor VIN: the validator's errors are shown and nothing is sent.
        var noPlate = new VehicleDetailViewModel(phone, 1, _windows, _events, _mapper, _api.Start());
        noPlate.Vehicle.Make = "FORD";
        await noPlate.Save();
        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(_windows.Shown));
        Assert.Equal("Either plate or VIN must be entered.", Assert.Single(errors.Errors));
        // Validation fails before any request, so the fake API sees nothing.
        Assert.Empty(_api.Requests);

        // A plate banned at the account is refused before the vehicle is created.
        var banned = new VehicleDetailViewModel(phone, 1, _windows, _events, _mapper, _api.Start());
        banned.Vehicle.Make = "FORD";
        banned.Vehicle.Plate = "BAN1";
        await banned.Save();
        Assert.Contains("not allowed to register", Assert.IsType<ConfirmationDialogViewModel>(_windows.Shown[^1]).ContentText);
        // The refusal is the last screen shown, a confirmation dialog, and no POST creates the
        // vehicle.
        Assert.DoesNotContain(_api.Requests, r => r.Method == "POST");
    }

    /// <summary>The server's reply to the look-up of 555-555-0100: a resident of 12 ELM ST (account 7) with two
    /// vehicles; each vehicle may be called in 3 times a week, until 9 PM.</summary>
    private static readonly object PhoneAnswer = new
    {
        phoneNumber = "5555550100",
        residentId = 9,
        resident = new
        {
            id = 9,
            name = "J SMITH",
            locationId = 1,
            vehicles = new[] { new { id = 1, plate = "ABC123" }, new { id = 2, plate = "XYZ789" } },
            address = new
            {
                propertyId = 7,
                streetAddress = "12 ELM ST",
                property = new { accountId = 7, fixedPeriod = true, maximumCallsInPeriod = 3, periodLength = 1, visitorEndTime = "2000-01-01T21:00:00" }
            }
        }
    };

    private static PhoneModel Phone() => new()
    {
        PhoneNumber = "5555550100",
        ResidentId = 9,
        Resident = new ResidentModel
        {
            Id = 9,
            Name = "J SMITH",
            LocationId = 1,
            Vehicles = [new VehicleModel { Id = 1, Plate = "ABC123" }, new VehicleModel { Id = 2, Plate = "XYZ789" }],
            Address = new AddressModel
            {
                PropertyId = 7,
                StreetAddress = "12 ELM ST",
                Property = new AccountDetailModel
                {
                    AccountId = 7,
                    FixedPeriod = true,
                    MaximumCallsInPeriod = 3,
                    PeriodLength = 1,
                    VisitorEndTime = new DateTime(2000, 1, 1, 21, 0, 0)
                }
            }
        }
    };

    /// <summary>
    /// Records every screen passed to it and displays nothing; dialogs return null, and popups are
    /// recorded through ShowWindowAsync.
    /// </summary>
    private class RecordingWindows : IWindowManager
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

    /// <summary>Records what is published; hands it to no one (the screens here subscribe on the UI thread).</summary>
    private class RecordingEvents : IEventAggregator
    {
        public List<object> Published { get; } = new();

        /// <summary>
        /// HandlerExistsFor reports none and Subscribe keeps nothing, so a screen that subscribes
        /// here never gets messages back.
        /// </summary>
        public bool HandlerExistsFor(Type messageType) => false;

        public void Subscribe(object subscriber, Func<Func<Task>, Task> marshal)
        {
        }

        public void Unsubscribe(object subscriber)
        {
        }

        public Task PublishAsync(object message, Func<Func<Task>, Task> marshal, CancellationToken cancellationToken = default)
        {
            // The lock serialises adds if screens publish from different threads.
            lock (Published)
            {
                Published.Add(message);
            }

            return Task.CompletedTask;
        }
    }
}
