/*
 * Drives the admin tool screens through their view models and checks what they do: the e-mail log
 * search, the pruning of local tow images on disk, the role and registration-time overrides kept
 * in AppState, and the calendar's loading and saving. Requests go to FakeApi, which records each
 * one, so a test can read back the JSON body a view model sent. Several tests set static AppState
 * values, so they depend on tests in this assembly running one at a time.
 */
using System.Text.Json;
using Caliburn.Micro;
using Common.DTOs.Calendar;
using Common.DTOs.EmailLog;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.EmailLog;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.Testing;

namespace Dispatch.Tests.Admin;

/// <summary>
/// The e-mail log, pruning local images, testing tools and the calendar.
/// </summary>
public class ToolsTests
{
    [Fact]
    public async Task EmailLog_ShowsTheLastWeek_SearchesTheChosenRange_AndShowsOneLog()
    {
        // Each On call answers one verb and path. FakeApi answers any other request with 404.
        var api = new FakeApi();
        api.On("GET", "/EmailLog/DateRangeSearch", new[] { new EmailLogDto { EmailLogId = 7, Subject = "Invoice 1234", EmailAddresses = "a@example.com" } });
        api.On("GET", "/EmailLog/7", new EmailLogDto { EmailLogId = 7, Subject = "Invoice 1234", Body = "Attached." });
        var factory = api.Start();

        // The constructor starts loading and cannot be awaited. Until checks the condition every
        // 25 ms, up to 200 times, before it fails with "timed out".
        var log = new EmailLogViewModel(new WindowManager(), factory);
        await FakeApi.Until(() => log.EmailLogs != null);
        Assert.Equal("Invoice 1234", Assert.Single(log.EmailLogs).Subject);
        // Requests[0] is the constructor's own search, and its default range starts seven days
        // before today.
        var first = JsonDocument.Parse(api.Requests[0].Body).RootElement;
        Assert.Equal(DateTime.Today.AddDays(-7), first.GetProperty("startDate").GetDateTime());

        log.DateRangeSearch.StartDate = new DateTime(2026, 2, 1);
        log.DateRangeSearch.EndDate = new DateTime(2026, 2, 28);
        log.DateRangeSearch.SearchTerm = "Invoice";
        // Search is awaited here, so Requests[1] is already recorded, and the picked start, end
        // and term must appear unchanged in its body.
        await log.Search();
        var second = JsonDocument.Parse(api.Requests[1].Body).RootElement;
        Assert.Equal(new DateTime(2026, 2, 1), second.GetProperty("startDate").GetDateTime());
        Assert.Equal(new DateTime(2026, 2, 28), second.GetProperty("endDate").GetDateTime());
        Assert.Equal("Invoice", second.GetProperty("searchTerm").GetString());

        // ShowDetail opens this, owned by the log's window (WPF).
        var detail = new EmailLogDetailViewModel(7, factory);
        // The detail screen loads by the id it is given, which matches the GET /EmailLog/7 answer.
        await FakeApi.Until(() => detail.EmailLog != null);
        Assert.Equal("Attached.", detail.EmailLog.Body);
    }

    [Fact]
    public async Task PruneImages_DeletesOnlyLocalTowImagesOlderThanTheDays()
    {
        // Builds a storage folder with a 1234 subfolder under each of the three Tows folders, plus
        // one file at the root. Pointing AppState.Paths at it makes the view model look only
        // there.
        var storage = Directory.CreateTempSubdirectory("prune").FullName;
        AppState.Paths = new PathModel { StoragePath = storage };
        var files = new[] { @"Tows\Images", @"Tows\Previews", @"Tows\Thumbnails" }
            .Select(folder => Directory.CreateDirectory(Path.Combine(storage, folder, "1234")).FullName)
            .Select(folder => Path.Combine(folder, "front.jpg")).ToList();
        var other = Path.Combine(storage, "other.jpg");
        foreach (var file in files.Append(other))
        {
            await File.WriteAllTextAsync(file, "jpg");
        }

        // No answers are set, because pruning works on the local disk.
        var prune = new PruneImagesViewModel(new FakeApi().Start());
        await prune.ActivateAsync();
        // The default is 1095 days. Files written a moment ago are younger than that, so the first
        // Prune must keep all three.
        Assert.Equal(1095, prune.Days);
        await prune.Prune();
        Assert.All(files, f => Assert.True(File.Exists(f)));

        // Prune closes the screen, as the last IsActive check shows, so the screen is activated
        // again before the second run.
        await prune.ActivateAsync();
        // With 0 days every tow image counts as old enough. other.jpg sits outside the Tows
        // folders and must survive.
        prune.Days = 0;
        await prune.Prune();
        Assert.All(files, f => Assert.False(File.Exists(f)));
        Assert.True(File.Exists(other));
        Assert.False(prune.IsActive);
        Directory.Delete(storage, true);
    }

    [Fact]
    public void UserTesting_SetsTheRolesAndShowsWhatThePrivilegeChecksNowAnswer()
    {
        // The token carries only the dispatcher flag. The testing screen reads its check boxes
        // from that user when it is built.
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 8, IsDispatcher = true } };

        var testing = new UserTestingViewModel();
        Assert.Equal((true, false, false), (testing.IsDispatcher, testing.IsManager, testing.IsAdmin));
        // The Method properties report what the app's privilege checks answer, not what the check
        // boxes show.
        Assert.Equal((true, false, false), (testing.IsDispatcherMethod, testing.IsManagerMethod, testing.IsAdminMethod));

        testing.IsDispatcher = false;
        testing.IsManager = true;
        // Update writes the check boxes into AppState.CurrentUser.
        testing.Update();

        Assert.True(AppState.CurrentUser.IsManager);
        Assert.False(AppState.CurrentUser.IsDispatcher);
        // The dispatcher check still answers true for a user who is now only a manager, so a
        // higher role passes a lower role's check.
        Assert.Equal((true, true, false), (testing.IsDispatcherMethod, testing.IsManagerMethod, testing.IsAdminMethod));
    }

    [Fact]
    public void VisitorTesting_OverridesTheRegistrationTimeUntilCleared()
    {
        // Clears the static override first so that a value left by another test cannot leak in.
        AppState.TestingVehicleRegistrationDateTime = null;
        var testing = new VisitorTestingViewModel();
        testing.SelectedDate = new DateTime(2026, 3, 14);
        // Only the time of day is taken from SelectedTime; the date comes from SelectedDate.
        // Seconds are dropped, so 21:45:30 is stored as 21:45:00, and the status text shows it in
        // 12-hour form as 09:45.
        testing.SelectedTime = new DateTime(2026, 1, 1, 21, 45, 30);

        testing.SetTime();

        Assert.Equal(new DateTime(2026, 3, 14, 21, 45, 0), AppState.TestingVehicleRegistrationDateTime);
        Assert.StartsWith("Using date:03/14 time:09:45", testing.StatusText);
        // A new screen reads the stored override back from AppState, so the override lasts across
        // screen instances until ClearTime is called.
        var reopened = new VisitorTestingViewModel();
        Assert.Equal((new DateTime(2026, 3, 14), 21, 45), (reopened.SelectedDate, reopened.SelectedTime!.Value.Hour, reopened.SelectedTime.Value.Minute));

        reopened.ClearTime();
        Assert.Null(AppState.TestingVehicleRegistrationDateTime);
        Assert.Equal("Using Current Time", reopened.StatusText);
    }

    [Fact]
    public async Task Calendar_ShowsTheMonthsEventsAtTheUsersLocation_AndASavedEventReloadsIt()
    {
        // The calendar takes the location from the user's token, giving paths of the form
        // /Calendar/2/{month}/{year}.
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 8, LocationId = 2 } };
        var thisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        // AddMonths also rolls the year over when the test runs in December.
        var nextMonth = thisMonth.AddMonths(1);
        var api = new FakeApi();
        api.On("GET", $"/Calendar/2/{thisMonth.Month}/{thisMonth.Year}", new[] { new CalendarEventDto { EventId = 1, Description = "Auction" } });
        api.On("GET", $"/Calendar/2/{nextMonth.Month}/{nextMonth.Year}", new[] { new CalendarEventDto { EventId = 2, Description = "Inspection" } });
        api.On("POST", "/Calendar", 3);
        // One EventAggregator is shared by the calendar and the detail screens. This is how a
        // saved event makes the calendar reload.
        var events = new EventAggregator();
        var factory = api.Start();

        var calendar = new CalendarViewModel(new WindowManager(), events, factory);
        await FakeApi.Until(() => calendar.Events != null);
        Assert.Equal("Auction", Assert.Single(calendar.Events).Description);
        // MonthName is the first of the shown month formatted as "MMMM yyyy".
        Assert.Equal(thisMonth.ToString("MMMM yyyy"), calendar.MonthName);

        await calendar.NextMonth();
        Assert.Equal("Inspection", Assert.Single(calendar.Events).Description);

        // AddEvent opens this, owned by the calendar's window (WPF).
        var detail = new CalendarEventDetailViewModel(events, new WindowManager(), factory);
        detail.Event.Description = "Yard cleanup";
        // EventDate supplies the day and EventTime only its time of day. The two are joined into
        // eventDateTime, and remindDateTime is set to the same moment.
        detail.EventDate = new DateTime(2026, 5, 4);
        detail.EventTime = new DateTime(1, 1, 1, 14, 30, 0);
        await detail.Save();

        var post = JsonDocument.Parse(Assert.Single(api.Requests, r => r.Method == "POST").Body).RootElement;
        Assert.Equal("Yard cleanup", post.GetProperty("description").GetString());
        // The event's locationId comes from the user's location, 2, not from anything entered on
        // the detail screen.
        Assert.Equal(2, post.GetProperty("locationId").GetInt32());
        Assert.Equal(new DateTime(2026, 5, 4, 14, 30, 0), post.GetProperty("eventDateTime").GetDateTime());
        Assert.Equal(new DateTime(2026, 5, 4, 14, 30, 0), post.GetProperty("remindDateTime").GetDateTime());
        // Save does not wait for the calendar's reload, so the test polls until a third GET
        // arrives. That GET must be for the month still shown, not the current one.
        await FakeApi.Until(() => api.Requests.Count(r => r.Method == "GET") == 3);
        Assert.Equal($"/Calendar/2/{nextMonth.Month}/{nextMonth.Year}", api.Requests.Last(r => r.Method == "GET").Path);

        // ShowEventDetail opens a double-clicked event through this, owned by the calendar's window (WPF).
        api.On("GET", "/Calendar/2", new CalendarEventDto { EventId = 2, Description = "Inspection", EventDateTime = new DateTime(2026, 5, 6, 9, 0, 0) });
        api.On("PUT", "/Calendar", true);
        // Given an id, the detail screen loads that event. Saving an existing event sends a PUT
        // with its eventId instead of a POST.
        var opened = new CalendarEventDetailViewModel(2, events, new WindowManager(), factory);
        await FakeApi.Until(() => opened.Event != null);
        opened.Event.Description = "Inspection moved";
        await opened.Save();

        var put = JsonDocument.Parse(Assert.Single(api.Requests, r => r.Method == "PUT").Body).RootElement;
        Assert.Equal((2, "Inspection moved"), (put.GetProperty("eventId").GetInt32(), put.GetProperty("description").GetString()));
        // The five GETs are the three earlier ones, the load of event 2, and the calendar's reload
        // after the update.
        await FakeApi.Until(() => api.Requests.Count(r => r.Method == "GET") == 5);
    }
}
