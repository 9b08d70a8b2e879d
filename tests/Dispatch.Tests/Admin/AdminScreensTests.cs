/*
 * Tests the admin screens end to end against a FakeApi, which serves canned answers per method and
 * path and records every request sent. Each test registers its routes with On, calls Start to get
 * the HTTP source the view models take, and then checks the recorded requests' paths, queries and
 * bodies. List screens load without an awaitable call, so the tests poll with FakeApi.Until until
 * a property is filled. The constructor resets the static AppState that the screens read for the
 * user, the selected locations, the defaults and the storage path.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Police;
using Common.DTOs.User;
using Common.DTOs.YardList;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Cities;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Police;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.Validation;
using Dispatch.ViewModels.VehicleBuyer;
using Dispatch.ViewModels.Yard;

namespace Dispatch.Tests.Admin;

/// <summary>
/// Users, vehicle buyers, yards, yard lists, police departments and the fax screen, cities,
/// locations, global and local settings.
/// </summary>
public class AdminScreensTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with its own FakeApi and an
    /// empty request record.
    /// </summary>
    private readonly FakeApi _api = new();

    /// <summary>
    /// AppState is static and shared by every test, so it is set again here before each one. Later
    /// assertions come from these values: the query locations=1&amp;locations=2, the missing
    /// defaults for location 2 and the C:\Tows path.
    /// </summary>
    public AdminScreensTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 3, LocationId = 1 } };
        AppState.SelectedLocations = [1, 2];
        AppState.Locations = [new LocationModel { LocationId = 1, Name = "NORTH" }, new LocationModel { LocationId = 2, Name = "SOUTH" }];
        AppState.DefaultValues = [new DefaultValueModel { LocationId = 1 }];
        AppState.Paths = new PathModel { Id = 8, LocationId = 1, StoragePath = @"C:\Tows" };
    }

    /// <summary>
    /// Matches the path exactly, without the query string, which is recorded apart in Query with
    /// its leading "?".
    /// </summary>
    private List<FakeApi.Request> Sent(string method, string path) =>
        _api.Requests.Where(r => r.Method == method && r.Path == path).ToList();

    /// <summary>Records the dialogs a screen opens and answers them with nothing, as a closed window does.</summary>
    private class RecordingWindowManager : IWindowManager
    {
        /// <summary>
        /// Dialogs and windows go into one list, so Assert.Single on it counts both kinds.
        /// </summary>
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
    }

    [Fact]
    public async Task Users_ListsTheUsers_AndANewUserIsCreatedAndTheListReloaded()
    {
        // The POST answer is true, and the list gets one user, so Assert.Single can read it.
        _api.On("GET", "/Users", new[] { new UserManagementModel { UserId = 12, FirstName = "JOE" } });
        _api.On("POST", "/Users", true);
        var http = _api.Start();
        var events = new EventAggregator();

        var users = new UsersViewModel(new WindowManager(), events, http);
        await FakeApi.Until(() => users.Users != null);
        // The query repeats each selected location from AppState (1 and 2) and sends
        // includeInactive as False.
        Assert.Equal("?locations=1&locations=2&includeInactive=False", Sent("GET", "/Users")[0].Query);
        Assert.Equal("JOE", Assert.Single(users.Users).FirstName);

        // The detail gets the same aggregator and API as the list. The second GET /Users awaited
        // after the save is the reload that the test name describes.
        var detail = new UserDetailViewModel(new WindowManager(), events, http);
        detail.User.FirstName = "ANN";
        detail.User.LastName = "LEE";
        detail.User.LocationId = 2;
        detail.User.IsDispatcher = true;
        await detail.Save();

        // The comparison ignores case because the test checks for the camelCase property name
        // "firstName", whatever casing the detail model uses.
        Assert.Contains("\"firstName\":\"ANN\"", Assert.Single(Sent("POST", "/Users")).Body, StringComparison.OrdinalIgnoreCase);
        await FakeApi.Until(() => Sent("GET", "/Users").Count == 2);
    }

    [Fact]
    public async Task InvalidUser_ShowsTheValidationErrors_AndSendsNothing()
    {
        var windows = new RecordingWindowManager();
        // No routes are registered, so any request the save sent would show up in _api.Requests.
        var detail = new UserDetailViewModel(windows, new EventAggregator(), _api.Start());
        detail.User.LocationId = 1;
        detail.User.FirstName = "ANN";

        await detail.Save();

        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(windows.Shown));
        // Only the first message is pinned. A user with only a location and a first name fails
        // first on the missing last name.
        Assert.Equal(new[] { "Last name must be entered" }, errors.Errors.Take(1));
        Assert.False(errors.CanOverride);
        Assert.Empty(_api.Requests);
    }

    [Fact]
    public async Task VehicleBuyers_ListsTheBuyers_AndAnEditedBuyerIsUpdatedAndTheListReloaded()
    {
        _api.On("GET", "/VehicleBuyers", new[] { new VehicleBuyerModel { BuyerId = 9, BuyerName = "ACME SALVAGE" } });
        _api.On("GET", "/VehicleBuyers/9", new VehicleBuyerCreateUpdateModel { BuyerId = 9, BuyerName = "ACME SALVAGE" });
        _api.On("PUT", "/VehicleBuyers", true);
        var http = _api.Start();
        var events = new EventAggregator();

        var buyers = new VehicleBuyersViewModel(new WindowManager(), events, http);
        await FakeApi.Until(() => buyers.Buyers != null);
        Assert.Equal("ACME SALVAGE", Assert.Single(buyers.Buyers).BuyerName);

        // The buyer id 9 is passed in, and the detail loads it from /VehicleBuyers/9 before the
        // test edits it.
        var detail = new VehicleBuyerDetailViewModel(9, new WindowManager(), events, http);
        await FakeApi.Until(() => detail.VehicleBuyer != null);
        detail.VehicleBuyer.BuyerPhone = "555-0100";
        await detail.Save();

        Assert.Contains("555-0100", Assert.Single(Sent("PUT", "/VehicleBuyers")).Body);
        await FakeApi.Until(() => Sent("GET", "/VehicleBuyers").Count == 2);
    }

    [Fact]
    public async Task Yards_ListsTheYards_AndAnEditedYardIsUpdatedAndTheListReloaded()
    {
        _api.On("GET", "/TowYards", new[] { new TowYardModel { YardId = 4, YardName = "MAIN LOT" } });
        _api.On("GET", "/TowYards/4", new TowYardModel { YardId = 4, YardName = "MAIN LOT", LocationId = 1 });
        _api.On("PUT", "/TowYards", true);
        var http = _api.Start();
        var events = new EventAggregator();

        var yards = new YardsViewModel(new WindowManager(), events, null, http);
        await FakeApi.Until(() => yards.Yards != null);
        Assert.Equal("MAIN LOT", Assert.Single(yards.Yards).YardName);

        // The detail fetches /TowYards/4 itself. The test waits for Yard before editing, because
        // Save would otherwise have nothing loaded to change.
        var detail = new YardDetailViewModel(4, new WindowManager(), events, http);
        await FakeApi.Until(() => detail.Yard != null);
        detail.Yard.YardCity = "SPRINGFIELD";
        await detail.Save();

        Assert.Contains("SPRINGFIELD", Assert.Single(Sent("PUT", "/TowYards")).Body);
        await FakeApi.Until(() => Sent("GET", "/TowYards").Count == 2);
    }

    /// <summary>YardListsViewModel opens a tow (TowDetailViewModel, not in this build yet): its two look-ups.</summary>
    [Fact]
    public async Task YardLists_AskTheLastTwentyListsUpToToday_AndAListsItems()
    {
        _api.On("GET", "/YardList/Paginated", new[] { new YardListDto { YardListId = 6 } });
        _api.On("GET", "/YardListItem/YardList/6", new[] { new YardListItemDto { YardListId = 6, VehicleId = 31, IsInYard = true } });
        var http = _api.Start();

        // These calls go to the repositories directly rather than through a screen: at most 20
        // lists up to today, then the items of the one list returned.
        var lists = await new YardListRepository(http).GetPaginated(new YardListPaginatedSearchDto { EndDate = DateTime.Today, ItemCount = 20 });
        var items = await new YardListItemRepository(http).GetByYardList(Assert.Single(lists).YardListId);

        // The search model goes as a JSON body even though the request is a GET.
        Assert.Contains("\"itemCount\":20", Sent("GET", "/YardList/Paginated")[0].Body, StringComparison.OrdinalIgnoreCase);
        Assert.Equal(31, Assert.Single(items).VehicleId);
    }

    [Fact]
    public async Task PoliceDepts_ListsAllDepartments_AndTheFaxScreenSendsToTheChosenNumber()
    {
        var dept = new PoliceDepartmentNameDto { DeptId = 3, DeptName = "CITY PD", DeptFax = "555-0001", AlternateFax = "555-0002" };
        _api.On("GET", "/PoliceDepartments/All", new[] { dept });

        var depts = new PoliceDeptsViewModel(new WindowManager(), new EventAggregator(), _api.Start());
        await FakeApi.Until(() => depts.PoliceDepts != null);
        Assert.Equal("CITY PD", Assert.Single(depts.PoliceDepts).DeptName);

        // With UsePrimary false and an alternate fax present, Send picks the alternate, 555-0002.
        var fax = new FaxPoliceViewModel(dept) { UsePrimary = false };
        Assert.True(fax.FaxNumbersVisible);
        await fax.Send();
        Assert.Equal("555-0002", fax.FaxNumberToUse);

        // With no alternate fax, the same choice falls back to the primary number, 555-0001.
        var noAlternate = new FaxPoliceViewModel(new PoliceDepartmentNameDto { DeptFax = "555-0001" }) { UsePrimary = false };
        await noAlternate.Send();
        Assert.Equal("555-0001", noAlternate.FaxNumberToUse);
    }

    [Fact]
    public async Task Cities_SearchesByTerm_CreatesAndDeletes()
    {
        _api.On("GET", "/Cities/SPR", new[] { new CityModel { CityId = 5, CityName = "SPRINGFIELD" } });
        _api.On("DELETE", "/Cities/5", true);
        _api.On("POST", "/Cities", true);
        var http = _api.Start();

        // The search term becomes a path segment, so "SPR" is requested as /Cities/SPR.
        var cities = new CitiesViewModel(new WindowManager(), new EventAggregator(), http) { SearchTerm = "SPR" };
        await cities.SearchTextChanged();
        Assert.Equal("SPRINGFIELD", Assert.Single(cities.Cities).CityName);

        // After the delete the search runs again, which gives two GETs of /Cities/SPR in total.
        await cities.Delete(cities.Cities[0]);
        Assert.Single(Sent("DELETE", "/Cities/5"));
        Assert.Equal(2, Sent("GET", "/Cities/SPR").Count);

        var detail = new CityDetailViewModel(new WindowManager(), new EventAggregator(), http) { CityName = "SHELBYVILLE" };
        await detail.Save();
        var create = Assert.Single(Sent("POST", "/Cities"));
        // A new city is created with its name in the query, not in the body.
        Assert.Equal("?city=SHELBYVILLE", create.Query);
    }

    [Fact]
    public async Task Locations_ListsTheLocations_AndAnEditedLocationIsUpdatedAndTheListReloaded()
    {
        _api.On("GET", "/Locations", new[] { new LocationModel { LocationId = 2, Name = "SOUTH" } });
        _api.On("GET", "/Locations/2", new LocationModel { LocationId = 2, Name = "SOUTH" });
        _api.On("PUT", "/Locations", true);
        var http = _api.Start();
        var events = new EventAggregator();

        var locations = new LocationsViewModel(new WindowManager(), events, http);
        await FakeApi.Until(() => locations.Locations != null);
        Assert.Equal("SOUTH", Assert.Single(locations.Locations).Name);

        var detail = new LocationDetailViewModel(2, new WindowManager(), events, http);
        await FakeApi.Until(() => detail.Location != null);
        detail.Location.Phone = "555-0199";
        await detail.Save();

        Assert.Contains("555-0199", Assert.Single(Sent("PUT", "/Locations")).Body);
        await FakeApi.Until(() => Sent("GET", "/Locations").Count == 2);
    }

    [Fact]
    public async Task Settings_GlobalCreatesTheDefaultsOfALocationWithout_AndLocalSavesThePaths()
    {
        _api.On("POST", "/DefaultValues", true);
        _api.On("GET", "/DefaultValues/1", new DefaultValueModel { LocationId = 1, SlackToken = "xoxb" });
        _api.On("GET", "/TowYards/Location/1", new[] { new TowYardModel { YardId = 4, YardName = "MAIN LOT" } });
        _api.On("PUT", "/Paths", true);
        var http = _api.Start();

        // Index 1 is SOUTH, location 2, which has no entry in AppState.DefaultValues. The save
        // therefore has to POST new defaults carrying locationId 2.
        var global = new GlobalSettingsViewModel(new WindowManager(), new EventAggregator(), http)
        {
            SelectedLocation = AppState.Locations[1]
        };
        // SetLocation runs before Save so the chosen location is applied to the settings being
        // saved.
        global.SetLocation();
        await global.Save();
        Assert.Contains("\"locationId\":2", Assert.Single(Sent("POST", "/DefaultValues")).Body, StringComparison.OrdinalIgnoreCase);

        // The user's LocationId from the token is 1, which is why the routes for /DefaultValues/1
        // and /TowYards/Location/1 are registered.
        var local = new LocalSettingsViewModel(new WindowManager(), new EventAggregator(), http);
        await FakeApi.Until(() => local.TowYards != null);
        Assert.Equal("xoxb", local.DefaultValues.SlackToken);
        Assert.Equal("MAIN LOT", Assert.Single(local.TowYards).YardName);

        await local.Save();
        // The C# literal is C:\\Tows, the JSON escaping of the single backslash in
        // AppState.Paths.StoragePath.
        Assert.Contains("C:\\\\Tows", Assert.Single(Sent("PUT", "/Paths")).Body);

        // Saved before its loads have answered, the paths saved are still this machine's.
        var held = new FakeApi().Hold("GET", "/DefaultValues/1");
        await new LocalSettingsViewModel(new WindowManager(), new EventAggregator(), held.Start()).Save();
        // The predicate form of Assert.Single also proves that the save sent exactly one PUT.
        Assert.Contains("C:\\\\Tows", Assert.Single(held.Requests, r => r.Method == "PUT").Body);
    }
}
