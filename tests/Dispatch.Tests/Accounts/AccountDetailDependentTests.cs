/*
 * Tests screens reached from an account's detail (eLocate search and detail, accounts on hold,
 * missing addresses, property management and merging) against a FakeApi that answers a method and
 * path with a canned reply and records the requests it gets. Each test builds its screens from
 * Screens.Start(api) and Screens.Mapper and waits with FakeApi.Until for the data a constructor
 * starts loading. It then acts on the screen and checks both the requests sent and what the screen
 * holds. Request bodies are read as JSON, and field names are matched ignoring case.
 */
using System.Net;
using System.Text.Json;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.MissingAddress;
using Dispatch.Models;
using Dispatch.ViewModels;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.ELocate;
using Dispatch.ViewModels.MissingAddress;
using Dispatch.ViewModels.PropertyManagement;

namespace Dispatch.Tests.Accounts;

public class AccountDetailDependentTests
{
    /// <summary>
    /// Parses a recorded request's body as JSON; a body that is not JSON fails the test at Parse,
    /// so call it only on the PUT or POST requests checked here.
    /// </summary>
    private static JsonElement Body(FakeApi.Request request)
    {
        return JsonDocument.Parse(request.Body).RootElement;
    }

    /// <summary>
    /// Takes the first property whose name matches ignoring case, so the check holds whether the
    /// body says ELocatorNumber or eLocatorNumber; when no name matches, First throws and the test
    /// fails without an assertion message.
    /// </summary>
    private static JsonElement Field(JsonElement json, string name)
    {
        return json.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;
    }

    // eLocates found by address; an edited one saved, the search shows it again
    [Fact]
    public async Task ELocateSearch_FindsAddresses_AndSearchesAgainWhenOneIsSaved()
    {
        // Three canned replies: the search result for ELM, eLocate 5 for the detail screen to
        // load, and true for the save.
        var api = new FakeApi()
            .On("GET", "/Elocates/Search/ELM", new[] { new ELocateSearchModel { ELocatorId = 5, AccountId = 12, Address = "101 ELM ST", ELocatorNumber = "E-440" } })
            .On("GET", "/ELocates/5", new ELocateModel { ELocatorId = 5, AccountId = 12, Address = "101 ELM ST", ELocatorNumber = "E-440" })
            .On("PUT", "/Elocates", true);
        var factory = Screens.Start(api);
        var windows = new RecordingWindowManager();
        var events = new EventAggregator();
        // SearchTerm is set before GetELocates because it becomes the last path segment,
        // /Elocates/Search/ELM.
        var search = new ELocateSearchViewModel(windows, events, Screens.Mapper, factory) { SearchTerm = "ELM" };

        await search.GetELocates();
        // Built on the same EventAggregator as the search screen, so what it publishes on save
        // reaches that screen, which then searches again (awaited at the end).
        var detail = new ELocateDetailViewModel(5, windows, events, Screens.Mapper, factory);
        // The constructor starts loading eLocate 5; waiting here makes the edit below land on the
        // loaded model rather than on null.
        await FakeApi.Until(() => detail.ELocate != null);
        await detail.ActivateAsync();
        detail.ELocate.ELocatorNumber = "E-441";
        await detail.Save();

        Assert.Equal("101 ELM ST", Assert.Single(search.ELocates).Address);
        Assert.Equal("Editing eRelocator Address 5", detail.ScreenTitle);
        Assert.Equal("E-441", Field(Body(Assert.Single(api.Requests, r => r.Method == "PUT")), "ELocatorNumber").GetString());
        // A successful save closes the detail screen.
        Assert.False(detail.IsActive);
        // The second GET of the same search is the reload caused by the save; it can arrive after
        // Save returns, so it is polled for rather than asserted at once.
        await FakeApi.Until(() => api.Requests.Count(r => r.Path == "/Elocates/Search/ELM") == 2);
    }

    // An address that tows point at is not deleted; once confirmed, it is marked inactive
    [Fact]
    public async Task ELocateDelete_WithTows_MarksTheAddressInactiveInstead()
    {
        var api = new FakeApi()
            .On("GET", "/ELocates/5", new ELocateModel { ELocatorId = 5, AccountId = 12, Address = "101 ELM ST" })
            .On("GET", "/Elocates/5/HasTows", true)
            .On("PUT", "/Elocates", true);
        // Each dialog the screen shows is answered true, so the confirmation is accepted.
        var windows = new RecordingWindowManager { Answer = _ => Task.FromResult<bool?>(true) };
        var vm = new ELocateDetailViewModel(5, windows, new EventAggregator(), Screens.Mapper, Screens.Start(api));
        await FakeApi.Until(() => vm.ELocate != null);
        await vm.ActivateAsync();

        await vm.Delete();

        Assert.Single(windows.Shown.OfType<ConfirmationDialogViewModel>());
        Assert.DoesNotContain(api.Requests, r => r.Method == "DELETE");
        // Because HasTows answered true, no DELETE is sent; the model is PUT back with Inactive
        // set to true.
        Assert.True(Field(Body(Assert.Single(api.Requests, r => r.Method == "PUT")), "Inactive").GetBoolean());
        Assert.False(vm.IsActive);
    }

    // The accounts on hold of the selected locations
    [Fact]
    public async Task AccountsOnHold_ListsThoseOfTheSelectedLocations()
    {
        // The path ends in a slash because the locations travel in the query string, checked
        // below.
        var api = new FakeApi().On("GET", "/Accounts/OnHold/",
            new[] { new AccountOnHoldDto { AccountId = 12, LocationId = 2, PropertyName = "ELM COURT", OnHoldReason = "PAVING" } });

        var vm = new AccountsOnHoldViewModel(new RecordingWindowManager(), new EventAggregator(), Screens.Mapper, Screens.Start(api));
        await FakeApi.Until(() => vm.AccountsOnHold != null);

        // The two selected locations, 2 and 3, each become a repeated locations parameter.
        Assert.Equal("?locations=2&locations=3", Assert.Single(api.Requests).Query);
        Assert.Equal("ELM COURT", Assert.Single(vm.AccountsOnHold).PropertyName);
    }

    // Missing addresses by account name; a submitted one is stamped and the list reloads; a refused one is not
    [Fact]
    public async Task MissingAddresses_SubmittedOneIsStamped_AndTheListReloads()
    {
        // The reply lists PINE PLAZA first; the screen shows them by account name, so index 0
        // below is OAK VILLAS, id 1.
        var api = new FakeApi()
            .On("GET", "/MissingAddresses", new[]
            {
                new MissingAddressDto { MissingAddressId = 2, AccountId = 9, AccountName = "PINE PLAZA", Address = "9 PINE RD #4" },
                new MissingAddressDto { MissingAddressId = 1, AccountId = 8, AccountName = "OAK VILLAS", Address = "8 OAK AVE #2" }
            })
            .On("PUT", "/MissingAddresses", true);
        var vm = new MissingAddressesViewModel(Screens.Start(api), new EventAggregator(), new RecordingWindowManager(), Screens.Mapper);
        await FakeApi.Until(() => vm.MissingAddresses != null);
        var before = DateTime.Now;

        await vm.Submit(vm.MissingAddresses[0]);

        Assert.Equal(new[] { "OAK VILLAS", "PINE PLAZA" }, vm.MissingAddresses.Select(m => m.AccountName));
        var put = Body(Assert.Single(api.Requests, r => r.Method == "PUT"));
        Assert.Equal(1, Field(put, "MissingAddressId").GetInt32());
        // before is taken just ahead of Submit, and one second of slack keeps the check from
        // failing on clock rounding.
        Assert.True(Field(put, "SubmittedDate").GetDateTime() >= before.AddSeconds(-1));
        // Two GETs: the first load and the reload after the successful PUT.
        Assert.Equal(2, api.Requests.Count(r => r.Method == "GET"));

        // A 500 reply with a message for the same route; Submit still returns without throwing,
        // and the GET count staying at 2 shows a failed submit does not reload.
        api.On("PUT", "/MissingAddresses", "Address rejected", HttpStatusCode.InternalServerError);
        await vm.Submit(vm.MissingAddresses[0]);
        Assert.Equal(2, api.Requests.Count(r => r.Method == "GET"));
    }

    // Property management in audit mode shows all of the selected locations', inactive ones too; a new
    // company saved is then searched for
    [Fact]
    public async Task PropertyManagement_Audit_ShowsAllIncludingInactive()
    {
        // The POST answers 8, the new company's id, which the later search reply also carries.
        var api = new FakeApi().On("GET", "/PropertyManagement/Names/GetByLocation",
                new[] { new PropertyManagementNameModel { ManagementId = 7, PropertyCompany = "ACME MGMT", LocationId = 2 } })
            .On("POST", "/PropertyManagement", 8)
            .On("GET", "/PropertyManagement/Names/Search", new[] { new PropertyManagementNameModel { ManagementId = 8, PropertyCompany = "ACME WEST" } });
        var factory = Screens.Start(api);
        var events = new EventAggregator();

        var vm = new PropertyManagementViewModel(new RecordingWindowManager(), events, factory, true);
        await FakeApi.Until(() => vm.PropertyManagement != null);

        // Audit mode (the true passed to the constructor) adds includeInactive=True after the
        // locations.
        Assert.Equal("?locations=2&locations=3&includeInactive=True", Assert.Single(api.Requests).Query);
        Assert.Equal("ACME MGMT", Assert.Single(vm.PropertyManagement).PropertyCompany);
        // The new-company button is hidden in audit mode.
        Assert.False(vm.NewMgmtButtonVisible);

        // Shares the aggregator with the list, so the save makes the list search for the saved
        // name (SearchTerm becomes ACME WEST) and show id 8 from the search reply.
        var detail = new PropertyManagementDetailViewModel(new RecordingWindowManager(), events, factory);
        await detail.ActivateAsync();
        detail.PropertyManagement.PropertyCompany = "ACME WEST";
        await detail.Save();
        await FakeApi.Until(() => vm.PropertyManagement.Any(p => p.ManagementId == 8));
        Assert.Equal("ACME WEST", vm.SearchTerm);
    }

    // Merging keeps the one company selected; with two selected nothing is merged; the list searches again
    [Fact]
    public async Task PropertyMgmtMerge_KeepsTheSelectedCompany_AndNeedsExactlyOne()
    {
        var api = new FakeApi().On("PUT", "/PropertyManagement/Merge", true)
            .On("GET", "/PropertyManagement/Names/Search", new[] { new PropertyManagementNameModel { ManagementId = 7, PropertyCompany = "ACME MGMT" } });
        var companies = new List<PropertyManagementNameModel>
        {
            new() { ManagementId = 5, PropertyCompany = "ACME" },
            new() { ManagementId = 7, PropertyCompany = "ACME MGMT" },
            new() { ManagementId = 9, PropertyCompany = "ACME MANAGEMENT" }
        };
        var events = new EventAggregator();
        var heard = new EventRecorder(events);
        var factory = Screens.Start(api);
        // The list sends no request when it is built, as the Empty check after the first Merge
        // shows; it searches only once the merge's refresh reaches it.
        var list = new PropertyManagementViewModel(new RecordingWindowManager(), events, factory) { SearchTerm = "ACME" };
        var vm = new PropertyMgmtMergeViewModel(companies, new RecordingWindowManager(), events, factory);
        await vm.ActivateAsync();

        vm.PropertyManagement[1].IsSelected = true;
        vm.PropertyManagement[2].IsSelected = true;
        // With two companies selected, Merge sends nothing.
        await vm.Merge();
        Assert.Empty(api.Requests);

        vm.PropertyManagement[2].IsSelected = false;
        await vm.Merge();

        var ids = Body(Assert.Single(api.Requests, r => r.Method == "PUT")).EnumerateArray().Select(e => e.GetInt32());
        // The body is the list of ids with the kept company first and the others after it in list
        // order: 7, then 5 and 9.
        Assert.Equal(new[] { 7, 5, 9 }, ids);
        // Exactly one Refresh AppEvent is published, and that is what sends the list searching for
        // ACME again.
        Assert.Single(heard.Heard.OfType<AppEvent>(), e => e.Action == ActionType.Refresh);
        Assert.False(vm.IsActive);
        await FakeApi.Until(() => list.PropertyManagement != null);
        Assert.Equal("ACME MGMT", Assert.Single(list.PropertyManagement).PropertyCompany);
    }
}
