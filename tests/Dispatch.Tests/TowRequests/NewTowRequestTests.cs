/*
 * Tests the new tow-request wizard through a shared TowRequestScreens, whose constructor logs in
 * user 3 at location 1 with locations 1 and 2 selected. A test fills a request, registers the API
 * answers and the dialog answers it needs, runs Save, and reads back what was sent by
 * deserializing the recorded bodies. Save's path shows up as checks in order: validation, the
 * do-not-tow search for the plate, recording the address, posting the request, the Slack question,
 * and then the published events that close the screen.
 */
using System.Net;
using System.Text.Json;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.MissingAddress;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.ViewModels;
using Dispatch.ViewModels.TowRequest;
using Dispatch.ViewModels.Validation;

namespace Dispatch.Tests.TowRequests;

/// <summary>
/// The new tow-request wizard (TowRequestViewModel.NewRequest opens it).
/// </summary>
public class NewTowRequestTests
{
    /// <summary>
    /// Web defaults read the recorded bodies with camelCase names and case-insensitive matching.
    /// </summary>
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// A new TowRequestScreens for each test also resets the static AppState it sets up.
    /// </summary>
    private readonly TowRequestScreens _screens = new();

    /// <summary>
    /// Fills every field the validation in AnInvalidRequest asks for. Passing a null plate gives a
    /// request with no plate to check against the do-not-tow list.
    /// </summary>
    private NewTowRequestViewModel NewRequest(string plate = "ABC123")
    {
        var vm = new NewTowRequestViewModel(_screens.Windows, _screens.Events, _screens.Mapper, _screens.HttpClientFactory);
        vm.TowRequest.Account = new AccountNameDto { AccountId = 7, PropertyName = "ELM APTS", PropertyCity = "OKC" };
        vm.TowRequest.Address = "12 ELM ST";
        vm.TowRequest.CallerName = "J SMITH";
        vm.TowRequest.CallType = "MANAGEMENT";
        vm.TowRequest.Reason = "FIRE LANE";
        vm.TowRequest.VehiclePlate = plate;
        return vm;
    }

    [Fact]
    public async Task Save_ChecksTheDntList_RecordsTheAddress_AndSendsTheRequest()
    {
        // The only entry ended yesterday, so the check finds nothing live and Save goes on without
        // a do-not-tow dialog.
        _screens.Api.On("GET", "/DoNotTow/Search/7/ABC123/3", new[] { new DoNotTowModel { License = "ABC123", EndDate = DateTime.Today.AddDays(-1) } });
        _screens.Api.On("POST", "/TowRequests", 41);
        _screens.Windows.Answer = dialog => dialog is not ConfirmationDialogViewModel; // "Post tow request on Slack?" No
        var vm = NewRequest();
        vm.TowRequest.Driver = new UserNameDto { UserId = 12 };
        // Activation takes the location from the logged-in user, location 1, and the list of
        // locations from AppState, in the order OKC then TULSA.
        await vm.ActivateAsync();

        Assert.Equal(1, vm.TowRequest.LocationId);
        Assert.Equal(["OKC", "TULSA"], vm.Locations.Select(l => l.Name));

        await vm.Save();

        Assert.Single(_screens.Sent("GET", "/DoNotTow/Search/7/ABC123/3"));
        var address = JsonSerializer.Deserialize<MissingAddressDto>(Assert.Single(_screens.Sent("POST", "/MissingAddresses")).Body, Web);
        Assert.Equal((7, "12 ELM ST", "ELM APTS"), (address.AccountId, address.Address, address.AccountName));
        var sent = JsonSerializer.Deserialize<TowRequestCreateUpdateModel>(Assert.Single(_screens.Sent("POST", "/TowRequests")).Body, Web);
        // With a driver set, the request goes out with status 1. EnteredBy 3 is the id of the
        // logged-in user.
        Assert.Equal((7, 12, 1, 1, 3, false), (sent.AccountId, sent.DriverId, sent.RequestStatus, sent.LocationId, sent.EnteredBy, sent.StickerOnly));
        Assert.Equal(("J SMITH", "ABC123", "FIRE LANE"), (sent.CallerName, sent.VehiclePlate, sent.Reason));

        // Declining the Slack question means no PUT to the Slack path for the new id 41.
        Assert.Equal("Post tow request on Slack?", ((ConfirmationDialogViewModel)Assert.Single(_screens.Windows.Shown)).ContentText);
        Assert.Empty(_screens.Sent("PUT", "/TowRequests/Slack/41"));
        Assert.Contains(_screens.Published.AppEvents, e => e is { Entity: Entity.TowRequest, Action: ActionType.Create });
        // The client event names only the request's location, 1, even though locations 1 and 2 are
        // selected.
        Assert.Equal([1], Assert.Single(_screens.Published.ClientEvents, e => e is { Entity: Entity.TowRequest, Action: ActionType.Create }).Locations);
        Assert.False(vm.IsActive);
    }

    [Fact]
    public async Task LiveDntEntries_AreShown_AndDecliningStopsTheRequest()
    {
        // Only entries 1 and 2 are listed. Entry 3 ended yesterday, entry 4 has Distance 2 and
        // entry 5 has an empty license, and none of these is shown.
        _screens.Api.On("GET", "/DoNotTow/Search/7/ABC123/3", new[]
        {
            new DoNotTowModel { DntId = 1, License = "ABC123", UntilFurtherNotice = true, Distance = 1 },
            new DoNotTowModel { DntId = 2, License = "ABC12", EndDate = DateTime.Today, Distance = 0 },
            new DoNotTowModel { DntId = 3, License = "ABC123", EndDate = DateTime.Today.AddDays(-1) },
            new DoNotTowModel { DntId = 4, License = "XBC12Y", UntilFurtherNotice = true, Distance = 2 },
            new DoNotTowModel { DntId = 5, License = "", UntilFurtherNotice = true }
        });
        // Declining the do-not-tow dialog stops Save before the address is recorded and before the
        // request is posted.
        _screens.Windows.Answer = dialog => dialog is not RequestDoNotTowViewModel;
        var vm = NewRequest();

        await vm.Save();

        var dnt = Assert.IsType<RequestDoNotTowViewModel>(Assert.Single(_screens.Windows.Shown));
        Assert.Equal([1, 2], dnt.DoNotTows.Select(d => d.DntId));
        Assert.Empty(_screens.Sent("POST", "/TowRequests"));
        Assert.Empty(_screens.Sent("POST", "/MissingAddresses"));
    }

    [Fact]
    public async Task AnInvalidRequest_ListsItsErrors_AndSendsNothing()
    {
        // This request is left empty apart from its driver, so validation fails before any call,
        // including the do-not-tow search.
        var vm = new NewTowRequestViewModel(_screens.Windows, _screens.Events, _screens.Mapper, _screens.HttpClientFactory);
        vm.TowRequest.Driver = new UserNameDto { UserId = 12 };

        await vm.Save();

        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(_screens.Windows.Shown));
        Assert.Contains("Account must be selected.", errors.Errors);
        Assert.Contains("Name of person authorizing tow must be entered.", errors.Errors);
        // These errors cannot be overridden, so the request cannot be sent as it stands.
        Assert.False(errors.CanOverride);
        Assert.Empty(_screens.Api.Requests);
    }

    [Fact]
    public async Task StickerAndSoonDueRequests_AreMarked_AndARefusedRequestStaysOpen()
    {
        // Every POST of a request is refused with a 400 and a message, so neither save completes.
        _screens.Api.On("POST", "/TowRequests", "\"Account is closed\"", HttpStatusCode.BadRequest);
        // With sticker hours and no plate, the request is sent as sticker-only with status 0, and
        // no notification time is set.
        var sticker = NewRequest(plate: null);
        sticker.TowRequest.StickerHours = 24;
        var soon = NewRequest(plate: null);
        soon.TowRequest.FutureDateTime = DateTime.Now.AddHours(2);
        soon.TowRequest.StickerHours = 24;
        // Checking request time 1 with a future time two hours ahead turns the request into a
        // non-sticker one whose LastNotificationDateTime is set.
        soon.RequestTimeChecked(1);
        await soon.ActivateAsync();

        await sticker.Save();
        await soon.Save();

        var sent = _screens.Sent("POST", "/TowRequests").Select(r => JsonSerializer.Deserialize<TowRequestCreateUpdateModel>(r.Body, Web)).ToList();
        Assert.Equal((true, 0), (sent[0].StickerOnly, sent[0].RequestStatus));
        Assert.Null(sent[0].LastNotificationDateTime);
        Assert.False(sent[1].StickerOnly);
        Assert.NotNull(sent[1].LastNotificationDateTime);
        // Neither request has a plate, so no do-not-tow search is made.
        Assert.Empty(_screens.Sent("GET", "/DoNotTow/Search/7/ABC123/3"));
        Assert.Empty(_screens.Published.AppEvents);
        // The refused request publishes no event and its screen stays open.
        Assert.True(soon.IsActive);
    }

    [Fact]
    public void TwoDigitVehicleYears_BecomeFourDigits()
    {
        var vm = NewRequest();
        // nextYear holds the last two digits of next year. Two-digit years up to that value become
        // 20xx, and larger ones become 19xx; "95" becomes 1995. Four-digit years, "N/A" and null
        // are left as they are.
        var nextYear = (DateTime.Today.Year + 1) % 100;

        Assert.Equal(["1995", $"20{nextYear:00}", $"19{nextYear + 1:00}", "2012", "N/A", null], new[] { "95", $"{nextYear:00}", $"{nextYear + 1:00}", "2012", "N/A", null }.Select(year =>
        {
            vm.TowRequest.VehicleYear = year;
            vm.YearLostFocus();
            return vm.TowRequest.VehicleYear;
        }));
    }

    [Fact]
    public async Task AuthorizedCallers_OfTheAccount_AreListed_WithItsPassword()
    {
        _screens.Api.On("GET", "/AuthorizedCallers/Account/7", new[] { new AuthorizedCallerDTO { AuthorizedCallerId = 2, Name = "MGR JONES" } });

        // The popup loads the authorized callers of account 7 when it is activated.
        var popup = new AuthCallerPopupViewModel(7, "BLUEBIRD", _screens.Events, _screens.HttpClientFactory);
        await popup.ActivateAsync();
        await FakeApi.Until(() => popup.AuthorizedCallers != null);
        // With no caller chosen, SelectCaller leaves the popup open, and the password panel is
        // visible.
        await popup.SelectCaller();

        Assert.Equal("MGR JONES", Assert.Single(popup.AuthorizedCallers).Name);
        Assert.True(popup.PasswordPanelVisible);
        Assert.True(popup.IsActive);

        popup.SelectedCaller = popup.AuthorizedCallers[0];
        // Once a caller is chosen, SelectCaller closes the popup.
        await popup.SelectCaller();

        Assert.False(popup.IsActive);
    }
}
