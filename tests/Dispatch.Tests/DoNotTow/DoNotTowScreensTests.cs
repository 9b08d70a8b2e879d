/*
 * Drives each do-not-tow view model against FakeApi through Screens.Start, then inspects the
 * recorded paths and JSON bodies and the events heard on an EventAggregator. The searches, the
 * detail save, the list with its reload and print, the bulk delete, the extension and adding a
 * towed car are each checked from the request they send. Screens.UserId and Screens.PdfTextSince
 * come from the same helper.
 */
using System.Text.Json;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.DoNotTowSearch;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Tests.Accounts;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.DoNotTowSearch;

namespace Dispatch.Tests.DoNotTow;

/// <summary>
/// Do-not-tow screens: each job through its view model, answered at the HTTP boundary.
/// </summary>
public class DoNotTowScreensTests
{
    /// <summary>
    /// The shared account: id 8 at location 3. Its id appears in request paths and bodies
    /// throughout.
    /// </summary>
    private static readonly AccountNameDto OakVillas = new() { AccountId = 8, LocationId = 3, PropertyName = "OAK VILLAS" };

    private static JsonElement Body(FakeApi.Request request)
    {
        return JsonDocument.Parse(request.Body).RootElement;
    }

    /// <summary>
    /// Matches the property name while ignoring case, so the checks do not depend on the
    /// serializer's casing. First throws when the property is absent.
    /// </summary>
    private static JsonElement Field(JsonElement json, string name)
    {
        return json.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;
    }

    // The do-not-tow searches of the user's location today
    [Fact]
    public async Task DoNotTowSearch_ShowsTodaysSearchesOfTheUsersLocation()
    {
        // On returns the same FakeApi, so answers can be chained onto the constructor.
        var api = new FakeApi().On("GET", "/DoNotTowSearch/ByLocation",
            new[] { new DoNotTowSearchDto { DoNotTowSearchId = 1, AccountName = "OAK VILLAS", Plate = "ABC123", UserName = "JO" } });
        var vm = new DoNotTowSearchViewModel(Screens.Start(api));

        // With nothing picked, the search uses the user's location, key 2. Its range runs from
        // today 00:00 to 23:59:59, because the end is one day on, less a second.
        await vm.Search();

        Assert.Equal("North", vm.SelectedLocation.Name);
        var sent = Assert.Single(api.Requests);
        Assert.Equal("/DoNotTowSearch/ByLocation", sent.Path);
        var query = Body(sent);
        Assert.Equal(2, Field(query, "Key").GetInt32());
        Assert.Equal(DateTime.Today, Field(query, "StartDate").GetDateTime());
        Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), Field(query, "EndDate").GetDateTime());
        Assert.Equal("ABC123", Assert.Single(vm.Searches).Plate);
    }

    // A chosen account wins over a chosen user; clearing both returns to the location
    [Fact]
    public async Task DoNotTowSearch_AccountWinsOverUser_AndClearingReturnsToTheLocation()
    {
        var none = Array.Empty<DoNotTowSearchDto>();
        var api = new FakeApi()
            .On("GET", "/DoNotTowSearch/ByLocation", none)
            .On("GET", "/DoNotTowSearch/ByUser", none)
            .On("GET", "/DoNotTowSearch/ByAccount", none);
        var vm = new DoNotTowSearchViewModel(Screens.Start(api));

        // A user alone sends ByUser with key 21. Adding an account sends ByAccount with key 8 even
        // though the user is still set. ClearSearch drops both, so the search falls back to
        // ByLocation with key 2.
        vm.SelectedUser = new UserNameDto { UserId = 21 };
        await vm.Search();
        vm.SelectedAccount = OakVillas;
        await vm.Search();
        vm.ClearSearch();
        await vm.Search();

        Assert.Equal(new[] { "/DoNotTowSearch/ByUser 21", "/DoNotTowSearch/ByAccount 8", "/DoNotTowSearch/ByLocation 2" },
            api.Requests.Select(r => $"{r.Path} {Field(Body(r), "Key").GetInt32()}"));
    }

    // A new do-not-tow for an account is saved and announced
    [Fact]
    public async Task DoNotTowDetail_NewOneIsSavedAndAnnouncedToTheOtherScreens()
    {
        // The plate check and the POST both have answers. The POST's 55 is what the add event must
        // carry.
        var api = new FakeApi()
            .On("GET", "/DoNotTow/IsInDatabase/8/ABC123", -1)
            .On("POST", "/DoNotTow", 55);
        var events = new EventAggregator();
        var heard = new EventRecorder(events);
        var vm = new DoNotTowDetailViewModel(OakVillas, new RecordingWindowManager(), events, Screens.Start(api));
        await vm.ActivateAsync();
        vm.DoNotTow.License = "ABC 123";
        // Losing focus removes the space, so "ABC 123" becomes "ABC123" both in the plate check's
        // path and in the License that is saved.
        vm.LicenseLostFocus();
        vm.DoNotTow.VehicleMake = "HONDA";
        // Checking UFN leaves EndDate as JSON null in the body.
        vm.UntilFurtherNoticeChecked();

        await vm.Save();

        // The location picker follows the account's location 3, named South, not the user's North.
        Assert.Equal("South", vm.SelectedLocation.Name);
        Assert.Equal(new[] { "GET /DoNotTow/IsInDatabase/8/ABC123", "POST /DoNotTow" }, api.Requests.Select(r => $"{r.Method} {r.Path}"));
        var dnt = Body(api.Requests[1]);
        Assert.Equal("ABC123", Field(dnt, "License").GetString());
        Assert.Equal(8, Field(Field(dnt, "Account"), "AccountId").GetInt32());
        Assert.Equal(DateTime.Today, Field(dnt, "StartDate").GetDateTime());
        Assert.True(Field(dnt, "UntilFurtherNotice").GetBoolean());
        Assert.Equal(JsonValueKind.Null, Field(dnt, "EndDate").ValueKind);
        // Save raises two events: an AppEvent Add with the new id 55, and a ClientEvent Save for
        // account 8 that is aimed at location 3 only.
        var added = Assert.Single(heard.Heard.OfType<AppEvent>());
        Assert.Equal((Entity.DoNotTow, ActionType.Add, 55), (added.Entity, added.Action, added.Id));
        var toOthers = Assert.Single(heard.Heard.OfType<ClientEvent>());
        Assert.Equal((Entity.DoNotTow, ActionType.Save, 8), (toOthers.Entity, toOthers.Action, toOthers.EntityId));
        Assert.Equal(new[] { 3 }, toOthers.Locations);
        Assert.False(vm.IsActive);
    }

    // The do-not-tows of an account for a tow's plate, reloaded when one changes, printed
    [Fact]
    public async Task DoNotTowList_TowsPlateCheck_ReloadsOnChange_AndPrintsTheList()
    {
        var hits = new[]
        {
            new DoNotTowModel { DntId = 3, License = "ABC123", VehicleMake = "HONDA", VehicleModel = "CIVIC", StartDate = DateTime.Today, UntilFurtherNotice = true },
            new DoNotTowModel { DntId = 4, License = "ABC1234", VehicleMake = "TOYOTA", VehicleModel = "CAMRY", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(9) }
        };
        // The search path carries the account id, the plate without its space, and Screens.UserId.
        // The constructor loads without being awaited, so Until waits for both rows.
        var api = new FakeApi().On("GET", $"/DoNotTow/Search/8/ABC123/{Screens.UserId}", hits);
        var factory = Screens.Start(api);
        var events = new EventAggregator();
        var vm = new DoNotTowViewModel(OakVillas, "ABC 123", new RecordingWindowManager(), events, factory);
        await FakeApi.Until(() => vm.DoNotTows.Count == 2);

        // A do-not-tow delete heard on the aggregator makes the list search again with the same
        // path, giving the second request.
        await events.PublishOnCurrentThreadAsync(new AppEvent { Entity = Entity.DoNotTow, Action = ActionType.Delete });
        await FakeApi.Until(() => api.Requests.Count == 2);
        // PdfTextSince reads only PDFs written after this moment, so the time is set two seconds
        // back before Print writes its file.
        var since = DateTime.UtcNow.AddSeconds(-2);
        vm.Print();

        Assert.All(api.Requests, r => Assert.Equal($"/DoNotTow/Search/8/ABC123/{Screens.UserId}", r.Path));
        var text = Screens.PdfTextSince(since);
        Assert.NotNull(text);
        foreach (var word in new[] { "OAK", "VILLAS", "DO", "NOT", "TOW", "LIST", "ABC123", "HONDA", "ABC1234", "CAMRY" })
        {
            Assert.Contains(word, text);
        }
    }

    // Expired do-not-tows of all accounts or of one; a number of days that is no number sends nothing
    [Fact]
    public async Task DeleteExpired_AllAccountsOrOne_AndOnlyForANumberOfDays()
    {
        var api = new FakeApi()
            .On("DELETE", "/DoNotTow/DeleteExpired/All/30", 12)
            .On("DELETE", "/DoNotTow/DeleteExpired/8/45", 2);
        var factory = Screens.Start(api);
        var all = new DeleteExpiredViewModel(factory);
        var one = new DeleteExpiredViewModel(8, factory) { Days = "45" };
        await all.ActivateAsync();
        await one.ActivateAsync();

        // A days value that is not a number sends no request and leaves the screen open.
        all.Days = "thirty";
        await all.Delete();
        Assert.Empty(api.Requests);
        Assert.True(all.IsActive);

        // Deleting for all accounts puts "All" in the path, while one account puts its id 8 there.
        // The days are the last segment, and a successful delete closes each screen.
        all.Days = "30";
        await all.Delete();
        await one.Delete();

        Assert.Equal(new[] { "DELETE /DoNotTow/DeleteExpired/All/30", "DELETE /DoNotTow/DeleteExpired/8/45" },
            api.Requests.Select(r => $"{r.Method} {r.Path}"));
        Assert.False(all.IsActive);
        Assert.False(one.IsActive);
    }

    // Extending an account's expirations announces the change only where some were extended
    [Fact]
    public async Task ExtendExpirations_SendsTheExtension_AndAnnouncesOnlyAChange()
    {
        var api = new FakeApi().On("PUT", "/DoNotTow/ExtendExpirationDates", 4);
        var factory = Screens.Start(api);
        var events = new EventAggregator();
        var heard = new EventRecorder(events);
        var vm = new ExtendExpirationsViewModel(8, new RecordingWindowManager(), events, factory);
        vm.Extension.ExtendedDate = DateTime.Today.AddDays(30);
        vm.Extension.IncludeExpired = true;

        await vm.Extend();
        // On adds its answer ahead of earlier ones, so this 0 replaces the 4 for the second
        // screen. Only the first extension, which changed four rows, raises the Modified event.
        api.On("PUT", "/DoNotTow/ExtendExpirationDates", 0);
        await new ExtendExpirationsViewModel(8, new RecordingWindowManager(), events, factory).Extend();

        var extension = Body(api.Requests[0]);
        // The body carries the account id from the constructor together with the extension's date
        // and its flag for expired rows.
        Assert.Equal(8, Field(extension, "AccountId").GetInt32());
        Assert.Equal(DateTime.Today.AddDays(30), Field(extension, "ExtendedDate").GetDateTime());
        Assert.True(Field(extension, "IncludeExpired").GetBoolean());
        Assert.Equal(2, api.Requests.Count);
        var changed = Assert.Single(heard.Heard.OfType<AppEvent>());
        Assert.Equal((Entity.DoNotTow, ActionType.Modified), (changed.Entity, changed.Action));
    }

    // A towed car put on the account's do-not-tow list: a plate of NONE sends the VIN as the comment
    [Fact]
    public async Task AddToDoNotTow_TowWithoutPlate_SendsTheVinAsComment()
    {
        // A plate of NONE is sent as an empty License, with the VIN moved into Comments. The end
        // date is today plus the tow's DaysToAdd of 10; only its date part is compared.
        var api = new FakeApi().On("POST", "/DoNotTow", 60);
        var tow = new TowDetailModel
        {
            Account = OakVillas, License = "NONE", Vin = "1HGCM82633A004352", VehicleMake = "HONDA", VehicleModel = "ACCORD",
            VehicleColor = "RED", DaysToAdd = 10, LocationId = 3
        };
        var vm = new AddToDoNotTowViewModel(tow, Screens.Start(api));
        await vm.ActivateAsync();

        // Add sends one POST, and the screen closes afterwards.
        await vm.Add();

        var dnt = Body(Assert.Single(api.Requests));
        Assert.Equal("", Field(dnt, "License").GetString());
        Assert.Equal("1HGCM82633A004352", Field(dnt, "Comments").GetString());
        Assert.True(Field(dnt, "PlatesOnly").GetBoolean());
        Assert.Equal(DateTime.Today.AddDays(10), Field(dnt, "EndDate").GetDateTime().Date);
        Assert.Equal(8, Field(Field(dnt, "Account"), "AccountId").GetInt32());
        Assert.False(vm.IsActive);
    }
}
