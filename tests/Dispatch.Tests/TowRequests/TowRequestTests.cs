/*
 * Tests the tow-request list and a request's detail screen through a shared TowRequestScreens that
 * records requests, dialogs and published events. OpenDetail registers the detail and its notes
 * for request 5 and waits until the title is set. A test then changes the status and saves. The
 * recorded PUT shows which fields Save keeps or clears and whether it created a tow, and the list
 * tests show which endpoint and query each tab and search term use.
 */
using System.Text.Json;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.Tow_Truck;
using Common.DTOs.TowRequest;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.Tow_Request;
using Dispatch.ViewModels;
using Dispatch.ViewModels.TowRequest;

namespace Dispatch.Tests.TowRequests;

/// <summary>
/// The tow requests: the list (MainViewModel.ShowTowRequests opens it) and a request's detail (the list's
/// ShowDetail opens it with the row's id; showing it sets the list's window as owner, which needs WPF, so the test
/// opens the detail as ShowDetail builds it).
/// </summary>
public class TowRequestTests
{
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    private readonly TowRequestScreens _screens = new();

    /// <summary>
    /// Builds request 5 with an account, a driver whose truck is 4, and a plate, which are the
    /// fields the tow-creation checks read. The status and location can be varied.
    /// </summary>
    private static TowRequestDetailModel Request(int status = (int)TowRequestStatus.Assigned, int locationId = 1) => new()
    {
        TowRequestId = 5,
        LocationId = locationId,
        RequestStatus = status,
        Account = new AccountNameDto { AccountId = 7, PropertyName = "ELM APTS", PropertyCity = "OKC" },
        Driver = new UserNameDto { UserId = 12, FirstName = "BOB", Truck = new TowTruckNumberDto { TruckId = 4 } },
        CallerName = "J SMITH",
        CallType = "MANAGEMENT",
        Reason = "FIRE LANE",
        Address = "12 ELM ST",
        VehiclePlate = "ABC123",
        VehicleMake = "FORD",
        TimeCalled = DateTime.Today.AddHours(9)
    };

    /// <summary>
    /// Registers both responses before activation, which loads them. The screen title being set
    /// marks the detail as loaded.
    /// </summary>
    private async Task<TowRequestDetailViewModel> OpenDetail(TowRequestDetailModel request)
    {
        _screens.Api.On("GET", "/TowRequests/5", request);
        _screens.Api.On("GET", "/TowRequests/Notes/5", new[] { new TowRequestNoteModel { TowRequestNoteId = 9, TowRequestId = 5, Note = "GATE CODE 1234" } });
        var detail = new TowRequestDetailViewModel(5, _screens.Windows, _screens.Events, _screens.Mapper, _screens.HttpClientFactory);
        await detail.ActivateAsync();
        await FakeApi.Until(() => detail.ScreenTitle != null);
        return detail;
    }

    /// <summary>
    /// Fails unless exactly one PUT of a request was recorded.
    /// </summary>
    private TowRequestCreateUpdateModel SavedRequest() =>
        JsonSerializer.Deserialize<TowRequestCreateUpdateModel>(Assert.Single(_screens.Sent("PUT", "/TowRequests")).Body, Web);

    [Fact]
    public async Task ActiveRequests_AreListedInDispatchOrder_AndATowedRequestBecomesATow()
    {
        var today = DateTime.Today;
        _screens.Api.On("GET", "/TowRequests/Active", new[]
        {
            new TowRequestDto { TowRequestId = 1, Driver = new UserNameDto { UserId = 12 }, TimeCalled = today.AddHours(9) },
            new TowRequestDto { TowRequestId = 2, TimeCalled = today.AddHours(10) },
            new TowRequestDto { TowRequestId = 3, FutureDateTime = today.AddDays(1), TimeCalled = today.AddHours(7) },
            new TowRequestDto { TowRequestId = 4, StickerHours = 24, TimeCalled = today.AddHours(7) },
            new TowRequestDto { TowRequestId = 5, TimeStickered = today, RequestStatus = 3, TimeCalled = today.AddHours(8) },
            new TowRequestDto { TowRequestId = 6, TimeStickered = today, RequestStatus = 2, TimeCalled = today.AddHours(7) }
        });
        _screens.Api.On("POST", "/Tows", 88);
        _screens.Api.On("POST", "/VehicleProcessing/1/88/Siezed", true);
        _screens.Api.On("PUT", "/TowRequests", true);

        var list = new TowRequestViewModel(_screens.Windows, _screens.Events, _screens.Mapper, _screens.HttpClientFactory);
        // The list starts loading when it is built, without an await, so the test waits for the
        // active requests to arrive.
        await FakeApi.Until(() => list.ActiveTowRequests != null);

        Assert.Equal("?locations=1&locations=2", Assert.Single(_screens.Sent("GET", "/TowRequests/Active")).Query);
        // The order is pinned for these six rows: 5 (stickered, status 3), 2, 1 (with a driver), 4
        // (sticker hours), 6 (stickered, status 2), and then 3, which is due tomorrow.
        Assert.Equal([5, 2, 1, 4, 6, 3], list.ActiveTowRequests.Select(r => r.TowRequestId));
        Assert.Equal(-1, list.DataGridSelectedIndex);

        var detail = await OpenDetail(Request());
        Assert.Equal("Tow Request Detail (5)", detail.ScreenTitle);
        Assert.Equal("GATE CODE 1234", Assert.Single(detail.TowRequestNotes).Note);
        Assert.DoesNotContain(detail.Statuses, s => s.Name == "StickerExpired");
        Assert.Contains(detail.Statuses, s => s is { Name: "Not In Violation", Value: (int)TowRequestStatus.NotInViolation });

        // Setting Towed and saving asks whether to generate a tow; the default answer confirms.
        detail.TowRequest.RequestStatus = (int)TowRequestStatus.Towed;
        await detail.Save();

        Assert.Equal("Generate new tow for this request?", ((ConfirmationDialogViewModel)Assert.Single(_screens.Windows.Shown)).ContentText);
        var tow = JsonSerializer.Deserialize<TowCreateUpdateModel>(Assert.Single(_screens.Sent("POST", "/Tows")).Body, Web);
        // The tow takes the account, the driver, the driver's truck 4 and the plate, and its
        // comment is "PER " followed by the caller's name.
        Assert.Equal((7, 12, 4, "ABC123", "PER J SMITH"), (tow.AccountId, tow.DriverId, tow.TruckId, tow.License, tow.Comments));
        Assert.Single(_screens.Sent("POST", "/VehicleProcessing/1/88/Siezed"));
        var saved = SavedRequest();
        // The saved request carries the new tow id 88, is marked completed by user 3, and gets a
        // completion time.
        Assert.Equal(((int)TowRequestStatus.Towed, 88, 3), (saved.RequestStatus, saved.TowId, saved.CompletedBy));
        Assert.NotNull(saved.TimeCompleted);
        Assert.Contains(_screens.Published.ClientEvents, e => e is { Entity: Entity.Tow } && e.Locations.SequenceEqual([1]));
        Assert.Contains(_screens.Published.ClientEvents, e => e is { Entity: Entity.TowRequest } && e.Locations.SequenceEqual([1]));
        Assert.False(detail.IsActive);
        // After the save the list asks for the active requests a second time.
        Assert.Equal(2, _screens.Sent("GET", "/TowRequests/Active").Count);
    }

    [Fact]
    public async Task BootedOrCommercialLocationRequests_BecomeCommercialTows_AndADeclinedTowIsNotCreated()
    {
        _screens.Api.On("POST", "/Tows/Commercial", 90);
        _screens.Api.On("PUT", "/TowRequests", true);

        var booted = await OpenDetail(Request());
        booted.TowRequest.RequestStatus = (int)TowRequestStatus.Booted;
        await booted.Save();
        // Location 3 makes a towed request go to the commercial endpoint, as a booted request at
        // location 1 does.
        var commercialLocation = await OpenDetail(Request(locationId: 3));
        commercialLocation.TowRequest.RequestStatus = (int)TowRequestStatus.Towed;
        await commercialLocation.Save();
        _screens.Windows.Answer = _ => false;
        var declined = await OpenDetail(Request());
        declined.TowRequest.RequestStatus = (int)TowRequestStatus.Towed;
        // With the dialog declined, no tow is created, but the request is still saved as Towed
        // with no TowId.
        await declined.Save();

        Assert.Equal(2, _screens.Sent("POST", "/Tows/Commercial").Count);
        Assert.Empty(_screens.Sent("POST", "/Tows"));
        var saved = _screens.Sent("PUT", "/TowRequests").Select(r => JsonSerializer.Deserialize<TowRequestCreateUpdateModel>(r.Body, Web)).ToList();
        Assert.Equal([90, 90, null], saved.Select(r => r.TowId));
        Assert.Equal([(int)TowRequestStatus.Booted, (int)TowRequestStatus.Towed, (int)TowRequestStatus.Towed], saved.Select(r => r.RequestStatus));
    }

    [Fact]
    public async Task ReopeningACompletedRequest_ClearsItsDriverAndTimes()
    {
        _screens.Api.On("PUT", "/TowRequests", true);
        var request = Request(status: (int)TowRequestStatus.GOA);
        request.CompletedBy = 3;
        request.CompletedByNavigation = new UserNameDto { UserId = 3 };
        request.TimeCompleted = DateTime.Now.AddHours(-1);
        request.TimeStickered = DateTime.Now.AddHours(-5);
        request.LastNotificationDateTime = DateTime.Now.AddHours(-4);
        var detail = await OpenDetail(request);

        // Moving a GOA request back to Unassigned clears its driver, completer and times, and
        // shows no dialog.
        detail.TowRequest.RequestStatus = (int)TowRequestStatus.Unassigned;
        await detail.Save();

        var saved = SavedRequest();
        Assert.Equal(((int)TowRequestStatus.Unassigned, null, null), (saved.RequestStatus, saved.DriverId, saved.CompletedBy));
        Assert.Equal((null, null, null), (saved.TimeCompleted, saved.TimeStickered, saved.LastNotificationDateTime));
        Assert.Empty(_screens.Windows.Shown);
    }

    [Fact]
    public async Task ASavedNote_ReloadsTheDetailsNotes_AndEachChangeReloadsTheList()
    {
        _screens.Api.On("POST", "/TowRequests/Notes", 10);
        _screens.Api.On("GET", "/TowRequests/Completed", Array.Empty<TowRequestDto>());
        _screens.Api.On("GET", "/TowRequests/Completed/Search", new[] { new TowRequestDto { TowRequestId = 8 } });
        var detail = await OpenDetail(Request());
        var list = new TowRequestViewModel(_screens.Windows, _screens.Events, _screens.Mapper, _screens.HttpClientFactory);
        await FakeApi.Until(() => _screens.Sent("GET", "/TowRequests/Active").Count == 1);

        var note = new TowRequestNoteViewModel(5, _screens.Events, _screens.HttpClientFactory);
        note.Note.Note = "OWNER CALLED";
        // Saving a new note for request 5 makes the open detail load its notes again, which gives
        // two GETs.
        await note.Save();
        list.SelectedTab = 1;
        // On tab 1 with no search term, a Create event loads the completed requests for the
        // selected locations, 20 of them.
        await list.HandleAsync(new AppEvent { Entity = Entity.TowRequest, Action = ActionType.Create }, default);
        list.SearchTerm = "ABC";
        // With a search term set, a RefreshList event sends the term to the completed search
        // instead.
        await list.HandleAsync(new AppEvent { Entity = Entity.TowRequest, Action = ActionType.RefreshList }, default);

        Assert.Equal(2, _screens.Sent("GET", "/TowRequests/Notes/5").Count);
        Assert.Equal("?locations=1&locations=2&count=20", Assert.Single(_screens.Sent("GET", "/TowRequests/Completed")).Query);
        Assert.Equal("?locations=1&locations=2&searchTerm=ABC", Assert.Single(_screens.Sent("GET", "/TowRequests/Completed/Search")).Query);
        Assert.Equal(8, Assert.Single(list.CompletedTowRequests).TowRequestId);
        Assert.NotNull(detail.TowRequest);

        list.SearchTerm = string.Empty;
        // Clearing the term loads the plain completed list again.
        await list.SearchTextChanged();
        Assert.Equal(2, _screens.Sent("GET", "/TowRequests/Completed").Count);
    }
}
