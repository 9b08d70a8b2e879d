/*
 * Checks the session and manager screens: password change, the user's locations, theme, employees,
 * broadcast messages, checklist reminders and the change log. Most tests run a view model against
 * the fake API and assert on the recorded requests. RecordingWindowManager collects every dialog
 * or window a screen asks to show, and ClientEventRecorder collects what a screen publishes on the
 * event aggregator. The constructor sets the static AppState to user 5, Ann Lee, at location 2
 * with locations 1 and 2 selected.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.ChangeLog;
using Common.DTOs.Location;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.ChangeLog;
using Dispatch.ViewModels.Checklist;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.Validation;

namespace Dispatch.Tests.Session;

public class SessionScreensTests
{
    private readonly FakeApi _api = new();

    public SessionScreensTests()
    {
        // User 5 is the id that the location and theme calls use, and location 2 is sent with the
        // password change.
        AppState.Token = new TokenResponse { Token = "t", User = new UserNameDto { UserId = 5, LocationId = 2, FirstName = "Ann", LastName = "Lee" } };
        AppState.SelectedLocations = new List<int> { 1, 2 };
    }

    [Fact]
    public async Task ChangePassword_SendsTheUsersNewPassword()
    {
        _api.On("POST", "/Users/ChangePassword", true);
        var windows = new RecordingWindowManager();
        var vm = new UserChangePasswordViewModel(windows, _api.Start());
        vm.User.UserName = "alee";
        vm.User.Password = "old";
        vm.User.NewPassword = "n3w";
        vm.User.ConfirmPassword = "n3w";

        await vm.ChangePassword();

        var request = Assert.Single(_api.Requests);
        Assert.Equal("POST /Users/ChangePassword", $"{request.Method} {request.Path}");
        Assert.Contains("\"userName\":\"alee\"", request.Body);
        Assert.Contains("\"newPassword\":\"n3w\"", request.Body);
        // The location comes from the signed-in user, since nothing on the screen sets it.
        Assert.Contains("\"location\":2", request.Body);
        // Nothing was shown, so no validation dialog or error appeared on success.
        Assert.Empty(windows.Shown);
    }

    [Fact]
    public async Task ChangePassword_ThatDoesNotMatchItsConfirmation_ShowsTheErrorAndSendsNothing()
    {
        var windows = new RecordingWindowManager();
        var vm = new UserChangePasswordViewModel(windows, _api.Start());
        vm.User.UserName = "alee";
        vm.User.NewPassword = "n3w";
        vm.User.ConfirmPassword = "new";

        // Validation runs before any request: the mismatch stops the call and opens the errors
        // dialog instead.
        await vm.ChangePassword();

        Assert.Empty(_api.Requests);
        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(windows.Shown));
        Assert.Equal("New password does not match confirmation.", Assert.Single(errors.Errors));
        // A mismatch is an error the user cannot override.
        Assert.False(errors.CanOverride);
    }

    [Fact]
    public async Task UserLocations_ShowsTheUsersLocationsChecked_AndSavesTheCheckedOnes()
    {
        _api.On("GET", "/Locations/Names", new[]
        {
            new LocationNameDto { LocationId = 1, Name = "Rolling Meadows" },
            new LocationNameDto { LocationId = 2, Name = "Lynwood" },
            new LocationNameDto { LocationId = 3, Name = "Rockford" }
        });
        // User 5 from the token is the one whose locations are fetched.
        _api.On("GET", "/UserLocations/5", new[] { new UserLocationDto { UserId = 5, LocationId = 2 } });
        _api.On("PUT", "/UserLocations", true);

        var vm = new UserLocationsViewModel(new EventAggregator(), _api.Start());
        // Waits until the fetched assignment has been applied to the names, not just until the
        // names are loaded.
        await FakeApi.Until(() => vm.Locations?.Any(l => l.IsSelected) == true);

        Assert.Equal(new[] { 2 }, vm.Locations.Where(l => l.IsSelected).Select(l => l.LocationId));

        // Toggling an unchecked location checks it.
        vm.ToggleLocationSelect(vm.Locations.Single(l => l.LocationId == 3));
        await vm.Save();

        var put = _api.Requests.Single(r => r.Method == "PUT");
        Assert.Equal("/UserLocations", put.Path);
        // The saved list holds every checked id in list order, 2 then 3, for user 5.
        Assert.Contains("\"locationIds\":[2,3]", put.Body);
        Assert.Contains("\"userId\":5", put.Body);
    }

    // UserThemeViewModel lists the colours of System.Windows.Media (WPF) in its constructor, so the test goes
    // through the repository its Save calls.
    [Fact]
    public async Task Theme_IsSavedForTheUser()
    {
        _api.On("PUT", "/Users/5/Theme/SteelBlue", true);

        // CurrentUser is the token's user, so the path carries id 5.
        Assert.True(await new UserRepository(_api.Start()).SetTheme(AppState.CurrentUser.UserId, "SteelBlue"));
        Assert.Equal("PUT /Users/5/Theme/SteelBlue", $"{_api.Requests[0].Method} {_api.Requests[0].Path}");
    }

    [Fact]
    public async Task Employees_AreThoseOfTheSelectedLocations()
    {
        _api.On("GET", "/Users/Employees", new[] { new EmployeeDto { FirstName = "Bo", LastName = "Diaz", IsDriver = true } });

        var vm = new EmployeesViewModel(_api.Start());
        await FakeApi.Until(() => vm.Employees != null);

        Assert.Equal("Bo Diaz", Assert.Single(vm.Employees).FullName);
        // The selected locations 1 and 2 go out as repeated query keys.
        Assert.Equal("?locations=1&locations=2", _api.Requests[0].Query);
    }

    [Fact]
    public async Task SendMessage_PublishesAnAnnouncementToTheCheckedLocations()
    {
        var events = new EventAggregator();
        // Subscribed before the screen publishes, so the announcement is caught.
        var recorder = new ClientEventRecorder(events);
        var vm = new SendMessageViewModel(events);
        // By these checks and the locations sent below, Rolling Meadows stands for location 1,
        // Lynwood for 2 and Rockford for 3.
        Assert.True(vm.RollingMeadowsChecked && vm.LynwoodChecked && !vm.RockfordChecked);

        vm.RollingMeadowsChecked = false;
        vm.RockfordChecked = true;
        vm.Message = "Lot closes at 6";
        Assert.True(vm.CanSend);
        await vm.Send();

        var announcement = Assert.Single(recorder.Published);
        Assert.Equal(ActionType.Message, announcement.Action);
        Assert.Equal("Lot closes at 6", announcement.Message);
        // Unchecking Rolling Meadows and checking Rockford leaves locations 2 and 3.
        Assert.Equal(new[] { 2, 3 }, announcement.Locations);
    }

    [Fact]
    public async Task SendMessage_KillAll_PublishesTheKillCommand()
    {
        var events = new EventAggregator();
        var recorder = new ClientEventRecorder(events);
        // The text "#KILL ALL" is published as a kill command, with "ALL" as its message.
        var vm = new SendMessageViewModel(events) { Message = "#KILL ALL" };

        await vm.Send();

        var kill = Assert.Single(recorder.Published);
        Assert.Equal(ActionType.Kill, kill.Action);
        Assert.Equal("ALL", kill.Message);
        // The default checks are unchanged, so the command goes to locations 1 and 2.
        Assert.Equal(new[] { 1, 2 }, kill.Locations);
    }

    // The repository calls that complete and clear the reminders; a reminder to send an invoice mails the tow
    // report to the property as the main window mails a tow's e-mail.
    [Fact]
    public async Task Checklist_CompletesAnItemAndDeletesAll_AndAnInvoiceItemMailsTheProperty()
    {
        _api.On("PUT", "/Checklist/7/Completed", true);
        _api.On("PUT", "/Checklist/7/LastNotification", true);
        _api.On("DELETE", "/Checklist", true);
        var repository = new ChecklistRepository(_api.Start());

        Assert.True(await repository.SetCompletedStatus(7));
        Assert.True(await repository.UpdateLastNotification(7));
        Assert.True(await repository.DeleteAll());

        // Each call hits its own route, and the calls are recorded in the order they were made.
        Assert.Equal(new[] { "PUT /Checklist/7/Completed", "PUT /Checklist/7/LastNotification", "DELETE /Checklist" },
            _api.Requests.Select(r => $"{r.Method} {r.Path}"));

        // Raw JSON, so the tow holds only what the mail needs: its account 42 and that account's
        // property name.
        _api.On("GET", "/Tows/41", "{\"towId\":41,\"towedDateTime\":\"2026-12-01T10:00:00\",\"account\":{\"accountId\":42,\"propertyName\":\"OAK RIDGE\"}}");
        _api.On("GET", "/EmailAddresses/Account/42", new[] { new EmailAddressModel { Address = "office@oakridge.test" } });
        _api.On("DELETE", "/Checklist/8", true);
        var events = new EventAggregator();
        // Records what the shared aggregator delivers, and the mail request is the first AppEvent
        // among them.
        var heard = new Accounts.EventRecorder(events);
        // TargetId is the tow id, and the Invoice target type is the case that mails the property.
        var item = new ChecklistModel { ChecklistId = 8, LocationId = 2, TargetId = 41, TargetType = (int)TargetType.Invoice };

        // Processing fetches tow 41 and then the addresses of its account 42, publishes the mail
        // and deletes checklist item 8.
        await new ChecklistCompletionViewModel(item, new WindowManager(), events, IoC.Get<IMapper>(), _api.Start()).ProcessItem();

        var mail = heard.Heard.OfType<AppEvent>().First();
        Assert.Equal((Entity.Tow, ActionType.SendEmail, "OAK RIDGE"), (mail.Entity, mail.Action, mail.Item));
        Assert.Equal(["office@oakridge.test"], mail.EmailMessage.ToAddresses);
        // The attached invoice PDF is written to the temp folder as Invoice.pdf.
        Assert.Equal(Path.Combine(Path.GetTempPath(), "Invoice.pdf"), Assert.Single(mail.EmailMessage.Attachments));
        Assert.Contains(_api.Requests, r => r is { Method: "DELETE", Path: "/Checklist/8" });
    }

    // Shared sub-dialog
    [Fact]
    public async Task ChangeLog_ShowsTheChangesOfTheEntity()
    {
        _api.On("GET", "/ChangeLog/Tow/41", new[] { new ChangeLogDto { EntityName = "Tow", PropertyName = "VehicleMake", OldValue = "FORD", NewValue = "FIAT" } });

        var vm = new ChangeLogViewModel("Tow", 41, _api.Start());
        await FakeApi.Until(() => vm.ChangeLogs != null);

        Assert.Equal("FIAT", Assert.Single(vm.ChangeLogs).NewValue);
        // The title is built from the entity name and the id passed to the constructor.
        Assert.Equal("Change Log for Tow Id 41", vm.ScreenTitle);
    }

    /// <summary>
    /// Records every model a screen asks to show, whether as a dialog, a window or a popup, and
    /// displays nothing.
    /// </summary>
    private class RecordingWindowManager : IWindowManager
    {
        public List<object> Shown { get; } = new();

        public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            // Returns null, so the caller gets neither true nor false as the dialog result.
            return Task.FromResult<bool?>(null);
        }

        public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.CompletedTask;
        }

        public Task ShowPopupAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.CompletedTask;
        }
    }

    /// <summary>What a screen published, as a subscriber of the program's event aggregator receives it.</summary>
    private class ClientEventRecorder : IHandle<ClientEvent>
    {
        public ClientEventRecorder(IEventAggregator events)
        {
            // Handlers run on the publishing thread, so Published is filled by the time the
            // screen's awaited publish completes.
            events.SubscribeOnPublishedThread(this);
        }

        public List<ClientEvent> Published { get; } = new();

        public Task HandleAsync(ClientEvent message, CancellationToken cancellationToken)
        {
            Published.Add(message);
            return Task.CompletedTask;
        }
    }
}
