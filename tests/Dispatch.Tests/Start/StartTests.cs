/*
 * Tests the start of a session: logging in, the main window's tow list and location picker, and
 * logging out. Each test builds its services from a FakeApi that records every request, registers
 * the responses the screens should see, and then asserts on the recorded requests and on the
 * static AppState. AppState is shared static state, so the constructor resets it before each test.
 * Calls such as Login and SelectedLocationsChanged are not awaited, so tests wait on FakeApi.Until
 * for the state those calls end in before asserting.
 */
using System.Net;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels;
using Dispatch.ViewModels.User;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Tests.Start;

public class StartTests
{
    private readonly FakeApi _api = new();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test. Without it,
    /// a token or locations left in the static AppState by one test would leak into the next.
    /// </summary>
    public StartTests()
    {
        AppState.Token = null;
        AppState.SelectedLocations.Clear();
    }

    /// <summary>
    /// Hands back the client factory along with the view model, so a test can build a repository on
    /// the same clients and see what the login left on them.
    /// </summary>
    private UserLoginViewModel Login(out IHttpClientFactory clients)
    {
        var services = _api.StartServices();
        clients = services.GetRequiredService<IHttpClientFactory>();
        return new UserLoginViewModel(services.GetRequiredService<IMapper>(), clients);
    }

    [Fact]
    public async Task GoodLogin_StoresTheTokenAndLocations_AndTheNextCallCarriesTheToken()
    {
        // The user has two UserLocations (2 and 3) besides its own LocationId 2, so the assertion
        // on SelectedLocations shows which of these the login copies.
        _api.On("POST", "/Users/Login", new TokenResponse
        {
            Token = "t0k3n",
            User = new UserNameDto { UserId = 5, LocationId = 2, UserLocations = [new() { LocationId = 2 }, new() { LocationId = 3 }] }
        });
        var vm = Login(out var clients);
        vm.UserLogin = new UserLoginDto { UserName = "jo", Password = "pw", Location = 2 };

        vm.Login();
        // Login is not awaited here, so the test waits until both the token is stored and the
        // progress bar is hidden.
        await FakeApi.Until(() => AppState.Token != null && !vm.ProgressBarVisible);

        // The body is matched as camelCase JSON, so a change to the serializer's naming would fail
        // here.
        Assert.Contains("\"userName\":\"jo\"", _api.Requests[0].Body);
        Assert.Equal("t0k3n", AppState.Token.Token);
        // The selected locations come from the ids of UserLocations, 2 and 3, rather than from the
        // single LocationId.
        Assert.Equal([2, 3], AppState.SelectedLocations);

        // A repository built on the same client factory sends the token as a Bearer header, which
        // shows the login's token reaches later calls.
        await new TowRepository(clients).Get([2, 3], TowStatus.ActiveCall);
        Assert.Equal("Bearer t0k3n", _api.Requests[^1].Authorization);
    }

    [Fact]
    public async Task RefusedLogin_SaysInvalidUsernamePassword()
    {
        // The refusal is a 401 whose body is an empty JSON string.
        _api.On("POST", "/Users/Login", "\"\"", HttpStatusCode.Unauthorized);
        var vm = Login(out _);
        vm.UserLogin = new UserLoginDto { UserName = "jo", Password = "wrong", Location = 2 };

        vm.Login();
        await FakeApi.Until(() => !vm.ProgressBarVisible && vm.WarningTextVisible);

        Assert.Equal("Invalid Username/Password", vm.WarningText);
        // The token is still the null the constructor set, so a refused login stores nothing.
        Assert.Null(AppState.Token);
    }

    [Fact]
    public void LoginWithoutLocation_AsksForOne_AndCallsNoApi()
    {
        var vm = Login(out _);
        vm.UserLogin = new UserLoginDto { UserName = "jo", Password = "pw", Location = 0 };

        // The check for location 0 happens before any request, so no waiting is needed and the
        // request list stays empty.
        vm.Login();

        Assert.Equal("Please select a location above.", vm.WarningText);
        Assert.Empty(_api.Requests);
    }

    /// <summary>
    /// The main window as the login opens it. Its start-up loads the locations first: that call is left unanswered so
    /// that the rest of its start-up (hub, notification colours) stays out of the test.
    /// </summary>
    private MainViewModel MainWindow(IWindowManager windowManager)
    {
        var services = _api.Hold("GET", "/Locations").StartServices();
        return new MainViewModel(windowManager, new EventAggregator(), services.GetRequiredService<IMapper>(),
            services.GetRequiredService<IHttpClientFactory>());
    }

    [Fact]
    public async Task TowSearch_AsksForTheTermAndTheSelectedLocations_AndListsWhatCameBack()
    {
        _api.On("GET", "/Tows/SearchWithCount", new[] { new TowListDto { TowId = 41, License = "ABC123" } });
        AppState.SelectedLocations.AddRange([2, 3]);
        var vm = MainWindow(new WindowManager());

        vm.TowSearchTerm = "ABC123";
        // A non-empty term sends the query to SearchWithCount, with the locations repeated once
        // each and the term beside them.
        await vm.GetTows();

        var search = _api.Requests.Single(r => r.Path == "/Tows/SearchWithCount");
        Assert.Contains("locations=2", search.Query);
        Assert.Contains("locations=3", search.Query);
        Assert.Contains("searchTerm=ABC123", search.Query);
        Assert.Equal(41, Assert.Single(vm.Tows).TowId);

        vm.TowSearchTerm = string.Empty;
        await vm.SearchTextChanged();
        // Clearing the term falls back to the ordinary active-call list: the locations in order,
        // then towStatus=ActiveCall.
        Assert.Equal("?locations=2&locations=3&towStatus=ActiveCall", _api.Requests.Last().Query);
    }

    [Fact]
    public async Task LocationPicker_SetsTheSelectedLocations_AndTheReleasedFilterAsksForReleasedTows()
    {
        _api.On("GET", "/Tows/Released", new[] { new TowListDto { TowId = 7 } });
        var vm = MainWindow(new WindowManager());
        // Locations 1 and 3 are ticked and 2 is not, so the selection becomes [1, 3] and the label
        // counts 2.
        vm.Locations = new BindableCollection<LocationNameModel>(
            [new() { LocationId = 1, IsSelected = true }, new() { LocationId = 2 }, new() { LocationId = 3, IsSelected = true }]);

        vm.SelectedLocationsChanged();
        // SelectedLocationsChanged is not awaited, so the test waits until the reload of /Tows has
        // been recorded.
        await FakeApi.Until(() => _api.Requests.Any(r => r.Path == "/Tows"));
        Assert.Equal([1, 3], AppState.SelectedLocations);
        Assert.Equal("Locations (2)", vm.LocationsText);
        Assert.Equal("?locations=1&locations=3&towStatus=ActiveCall", _api.Requests.First(r => r.Path == "/Tows").Query);

        // Filter 1 asks /Tows/Released for the same selected locations and lists the single tow it
        // returns.
        await vm.SetFilter(1);
        Assert.Contains("locations=3", _api.Requests.Single(r => r.Path == "/Tows/Released").Query);
        Assert.Equal(7, Assert.Single(vm.Tows).TowId);
    }

    [Fact]
    public async Task Logout_ClearsTheSession_AndShowsTheLoginAgain()
    {
        var windows = new RecordingWindowManager();
        var vm = MainWindow(windows);
        // The session is filled in after the window is built, so Logout is what has to clear it.
        AppState.Token = new TokenResponse { Token = "t0k3n", User = new UserNameDto() };
        AppState.DefaultValues = [new DefaultValueModel()];
        AppState.SelectedLocations.Add(2);

        await vm.Logout();

        Assert.Null(AppState.Token);
        Assert.Empty(AppState.DefaultValues);
        Assert.Empty(AppState.SelectedLocations);
        Assert.IsType<UserLoginViewModel>(Assert.Single(windows.Shown));
    }

    /// <summary>
    /// Records every screen it is asked to show; its dialogs answer null, neither confirming nor
    /// declining.
    /// </summary>
    private class RecordingWindowManager : IWindowManager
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
    }
}
