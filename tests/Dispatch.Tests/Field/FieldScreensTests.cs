/*
 * Drives the field screens' view models against a fake HTTP API and checks both the requests they
 * send and what they show. Each test registers canned responses with FakeApi, builds a client
 * factory through Start, then creates a list screen and a detail screen that share one
 * EventAggregator and saves through the detail screen. A second GET of the list's endpoint is the
 * proof that the list reloaded after the save. The constructor seeds the static AppState that the
 * screens read, so every test runs as user 3 at location 1 with locations 1 and 2 selected.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.Sign;
using Common.DTOs.Tow_Truck;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Models.On_Property;
using Dispatch.Static;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.TowOnSight;
using Dispatch.ViewModels.Truck;
using Dispatch.ViewModels;

namespace Dispatch.Tests.Field;

/// <summary>
/// On-property jobs, tow-on-sight orders, sign orders, tow trucks and the driver-to-truck assignment.
/// </summary>
public class FieldScreensTests
{
    /// <summary>
    /// Records every request and answers from the responses registered with On. It is fresh per
    /// test, since xUnit builds a new class instance for each test.
    /// </summary>
    private readonly FakeApi _api = new();
    /// <summary>
    /// Built from the app's Maps profile, so DTO-to-model mappings in these tests are the ones the
    /// program uses.
    /// </summary>
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    public FieldScreensTests()
    {
        // AppState is static and shared, so it is set again here before each test; screens take
        // the user and location 1 from this token.
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 3, LocationId = 1 } };
        // Screens that list by location send these as repeated query keys, which gives the
        // ?locations=1&locations=2 checked below.
        AppState.SelectedLocations = [1, 2];
        AppState.Locations = [new LocationModel { LocationId = 1, Name = "NORTH" }];
        AppState.DefaultValues = null;
    }

    /// <summary>The fake API, with the app's mapper in IoC as the bootstrapper has it (the account look-up asks for it).</summary>
    private IHttpClientFactory Start()
    {
        var http = _api.Start();
        var services = IoC.GetInstance;
        // Each call wraps whatever resolver is installed. It answers IMapper with this test's
        // mapper and passes every other look-up to the resolver saved above.
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? _mapper : services(type, key);
        return http;
    }

    /// <summary>
    /// Paths are compared exactly and without the query string, which each recorded request keeps
    /// in its own Query.
    /// </summary>
    private List<FakeApi.Request> Sent(string method, string path) =>
        _api.Requests.Where(r => r.Method == method && r.Path == path).ToList();

    [Fact]
    public async Task OnProperties_ListsTheActiveJobs_AndANewJobIsSavedAsOpenAndNotifiedAndTheListReloaded()
    {
        _api.On("GET", "/OnProperties/Active", new[] { new OnPropertyModel { OnPropId = 5, PropertyName = "OAK APTS", ScheduledDateTime = DateTime.Today.AddHours(-4) } });
        _api.On("POST", "/OnProperties", 6);
        var http = Start();
        var events = new EventAggregator();

        var list = new OnPropertiesViewModel(new WindowManager(), events, http);
        // The list loads in the background after construction, so the test polls until the
        // collection is set instead of asserting at once.
        await FakeApi.Until(() => list.ActiveOnProperties != null);

        Assert.Equal("?locations=1&locations=2", Sent("GET", "/OnProperties/Active")[0].Query);
        Assert.Equal("OAK APTS", Assert.Single(list.ActiveOnProperties).PropertyName);
        // ScheduledDateTime is today's midnight minus four hours, that is 20:00 yesterday, so the
        // day shown is yesterday's, formatted like "Monday, 03/09".
        Assert.Equal(DateTime.Today.AddDays(-1).ToString("dddd, MM/dd"), list.ActiveOnProperties[0].ScheduledDate);

        var detail = new OnPropertyDetailViewModel(new WindowManager(), events, http);
        detail.OnProperty.PropertyName = "ELM COURT";
        // Only the property name is set; the rest of the posted body comes from how the screen
        // builds a new job, as the checks below show.
        await detail.Save();

        var body = Assert.Single(Sent("POST", "/OnProperties")).Body;
        Assert.Contains("\"propertyName\":\"ELM COURT\"", body, StringComparison.OrdinalIgnoreCase);
        // The test sets neither the notified flag nor the status, so true and 0 are the screen's
        // own values for a new job.
        Assert.Contains("\"notified\":true", body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"status\":0", body, StringComparison.OrdinalIgnoreCase);
        // A second GET of the active list shows the list screen reloaded after the save; the two
        // screens share only the event aggregator and the client factory.
        await FakeApi.Until(() => Sent("GET", "/OnProperties/Active").Count == 2);
    }

    [Fact]
    public async Task TowOnSights_ListsAnAccountsOrders_AndReloadsWhenOneIsSaved()
    {
        _api.On("GET", "/TowOnSights/Account/7/Active", new[] { new TowOnSightModel { Id = 2, Plate = "ABC123" } });
        _api.On("POST", "/TowOnSights", 9);
        _api.On("GET", "/Accounts/Names/Search", new[] { new AccountNameDto { AccountId = 7, PropertyName = "OAK APTS" } });
        var http = Start();
        var events = new EventAggregator();

        var list = new TowOnSightViewModel(new WindowManager(), events, http);
        // The account box's provider searches /Accounts/Names/Search for "OAK". Its single
        // suggestion is account 7, and that id forms the path of the tow-on-sight request.
        list.SelectedAccount = list.AccountProvider.GetSuggestions("OAK").Cast<AccountNameDto>().Single();
        await list.AccountSelected();

        Assert.Equal("ABC123", Assert.Single(list.TowOnSights).Plate);
        Assert.Equal("ACTIVE TOW-ON-SIGHTS FOR OAK APTS", list.ResultsText);

        var detail = new TowOnSightDetailViewModel(new WindowManager(), events, http);
        detail.TowOnSight.Account = list.SelectedAccount;
        detail.TowOnSight.Plate = "XYZ789";
        detail.TowOnSight.AuthorizedCaller = "MANAGER";
        await detail.Save();

        Assert.Contains("XYZ789", Assert.Single(Sent("POST", "/TowOnSights")).Body);
        // The reload uses the account still selected on the list screen, so the same account-7
        // path is requested a second time.
        await FakeApi.Until(() => Sent("GET", "/TowOnSights/Account/7/Active").Count == 2);
    }

    [Fact]
    public async Task Signs_ListsTheActiveOrders_AndReloadsWhenANewOrderIsSaved()
    {
        _api.On("GET", "/Signs/Active", new[] { new SignModel { Id = 4, Description = "NO PARKING" } });
        _api.On("POST", "/Signs", 12);
        var http = Start();
        var events = new EventAggregator();

        var list = new SignsViewModel(new WindowManager(), events, _mapper, http);
        await FakeApi.Until(() => list.ActiveSigns != null);
        Assert.Equal("NO PARKING", Assert.Single(list.ActiveSigns).Description);

        // Only the account is given to the constructor. The "NEW CONTRACT" text checked below is
        // therefore part of what the screen fills in for a new order.
        var detail = new SignDetailViewModel(new AccountNameDto { AccountId = 7, PropertyName = "OAK APTS" }, new WindowManager(), events, _mapper, http);
        await detail.Save();

        var body = Assert.Single(Sent("POST", "/Signs")).Body;
        Assert.Contains("\"accountId\":7", body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("NEW CONTRACT", body);
        await FakeApi.Until(() => Sent("GET", "/Signs/Active").Count == 2);
    }

    [Fact]
    public async Task TowTrucks_ListsTheTrucks_AndAssigningADriverATruckReloadsTheDrivers()
    {
        _api.On("GET", "/TowTrucks", new[] { new TowTruckModel { TruckId = 5, TruckNumber = "T5" } });
        _api.On("GET", "/Users/Drivers", new[] { new UserNameDto { UserId = 12, FirstName = "JOE" } });
        _api.On("GET", "/Users/Driver/12", new UserNameDto { UserId = 12, LocationId = 1 });
        _api.On("GET", "/TowTrucks/Numbers", new[] { new TowTruckNumberDto { TruckId = 5, TruckNumber = "T5" } });
        _api.On("PUT", "/Users/12/Truck/5", true);
        var http = Start();
        var events = new EventAggregator();

        var trucks = new TowTrucksViewModel(new WindowManager(), events, http);
        await FakeApi.Until(() => trucks.TowTrucks != null);
        Assert.Equal("T5", Assert.Single(trucks.TowTrucks).TruckNumber);

        var assignments = new TruckAssignViewModel(new WindowManager(), events, _mapper, http);
        Assert.Equal("JOE", Assert.Single(assignments.Drivers).FirstName);

        var detail = new TruckAssignDetailViewModel(12, new WindowManager(), events, _mapper, http);
        await FakeApi.Until(() => detail.Trucks != null);
        // Location 1 is both the driver's and the signed-in user's here, and inactive trucks are
        // left out of the choices.
        Assert.Equal("?locations=1&includeInactive=False", Sent("GET", "/TowTrucks/Numbers")[0].Query);

        // Choosing truck 5 for driver 12 makes the save a PUT to /Users/12/Truck/5.
        detail.Driver.Truck.TruckId = detail.Trucks[0].TruckId;
        await detail.Save();

        Assert.Single(Sent("PUT", "/Users/12/Truck/5"));
        // The second drivers GET is the assignment list reloading after the save.
        await FakeApi.Until(() => Sent("GET", "/Users/Drivers").Count == 2);
    }

    [Fact]
    public async Task RefusedTruckAssignment_KeepsTheScreenOpen_AndDoesNotReloadTheDrivers()
    {
        _api.On("GET", "/Users/Drivers", new[] { new UserNameDto { UserId = 12, FirstName = "JOE" } });
        _api.On("GET", "/Users/Driver/12", new UserNameDto { UserId = 12, LocationId = 1, Truck = new TowTruckNumberDto { TruckId = 5 } });
        // The PUT is answered with 400 Bad Request and a JSON string as its body.
        _api.On("PUT", "/Users/12/Truck/5", "\"Truck is out of service\"", System.Net.HttpStatusCode.BadRequest);
        var http = Start();
        var events = new EventAggregator();
        var assignments = new TruckAssignViewModel(new WindowManager(), events, _mapper, http);
        var detail = new TruckAssignDetailViewModel(12, new WindowManager(), events, _mapper, http);
        await FakeApi.Until(() => detail.Driver != null);
        // Activated so that IsActive starts true; the check after the save then shows the screen
        // was not closed.
        await detail.ActivateAsync();

        await detail.Save();

        Assert.Single(Sent("PUT", "/Users/12/Truck/5"));
        Assert.True(detail.IsActive);
        // Gives any reload triggered by the refused save time to reach the fake before the test
        // asserts that the drivers were fetched only once.
        await Task.Delay(100);
        Assert.Single(Sent("GET", "/Users/Drivers"));
    }
}
