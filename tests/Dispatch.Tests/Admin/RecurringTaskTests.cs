/*
 * Exercises the recurring-task screens against a FakeApi. It lists tasks for the selected
 * locations and builds a new task through the detail screen's day, time and period controls. It
 * also checks the validation that stops an incomplete task, or an unreadable day of month, from
 * being sent. Each test reads what was posted from the JSON body of the recorded request.
 */
using System.Text.Json;
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.RecurringTasks;
using Dispatch.Static;
using Dispatch.ViewModels.RecurringTask;
using Dispatch.ViewModels.Validation;

namespace Dispatch.Tests.Admin;

/// <summary>
/// Recurring tasks (the checklist schedule).
/// </summary>
public class RecurringTaskTests
{
    /// <summary>
    /// Resets the static AppState: user 8 at location 2 supplies the new task's locationId, and
    /// locations 1 and 2 become the list query.
    /// </summary>
    public RecurringTaskTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 8, LocationId = 2 } };
        AppState.Locations = new List<LocationModel>();
        AppState.SelectedLocations = new List<int> { 1, 2 };
    }

    [Fact]
    public async Task Tasks_AreListedForTheSelectedLocations_AndASavedNewTaskReloadsThem()
    {
        var api = new FakeApi();
        api.On("GET", "/RecurringTasks/Locations", new[] { new RecurringTaskModel { TaskId = 5, Description = "Check gate", Period = 1 } });
        api.On("POST", "/RecurringTasks", 6);
        var events = new EventAggregator();
        var factory = api.Start();

        var tasks = new RecurringTasksViewModel(new WindowManager(), events, factory);
        await FakeApi.Until(() => tasks.Tasks != null);
        Assert.Equal("Check gate", Assert.Single(tasks.Tasks).Description);
        Assert.Equal("?locations=1&locations=2", api.Requests[0].Query);

        var detail = new RecurringTaskDetailViewModel(new WindowManager(), events, factory);
        // TargetTypes offers Invoice And Pictures among its display names.
        Assert.Contains(detail.TargetTypes, t => t.DisplayName == "Invoice And Pictures");
        detail.RecurringTask.Description = "Empty the drop box";
        // Ticking every day is what makes saturday true in the posted body.
        detail.ToggleAllDays(true);
        detail.OpenTimeDialog();
        detail.Time = new DateTime(2026, 1, 1, 6, 0, 0);
        // The time goes through the dialog: after TimeDialogSave, the posted scheduledTime equals
        // the Time set here, 06:00.
        detail.TimeDialogSave();
        await detail.Save();

        var post = Assert.Single(api.Requests, r => r.Method == "POST");
        var body = JsonDocument.Parse(post.Body).RootElement;
        Assert.Equal("Empty the drop box", body.GetProperty("description").GetString());
        Assert.Equal(2, body.GetProperty("locationId").GetInt32());
        Assert.True(body.GetProperty("saturday").GetBoolean());
        Assert.Equal(new DateTime(2026, 1, 1, 6, 0, 0), body.GetProperty("scheduledTime").GetDateTime());
        // A second list load after the POST is the list reloading.
        await FakeApi.Until(() => api.Requests.Count(r => r.Path == "/RecurringTasks/Locations") == 2);
    }

    [Fact]
    public async Task Save_OfAnIncompleteTask_ShowsTheErrorsAndSendsNothing()
    {
        var api = new FakeApi();
        var windows = new RecordingWindowManager();
        var detail = new RecurringTaskDetailViewModel(windows, new EventAggregator(), api.Start());

        await detail.Save();

        // An empty task fails three rules at once. They are all shown in one dialog without
        // override, and nothing is posted.
        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(windows.Shown));
        Assert.Contains("Description must be entered.", errors.Errors);
        Assert.Contains("At least one day must be selected.", errors.Errors);
        Assert.Contains("Time must be entered.", errors.Errors);
        Assert.False(errors.CanOverride);
        Assert.Empty(api.Requests);
    }

    [Fact]
    public async Task MonthlyTask_SendsTheTypedDayOfMonth_AndATypoSendsNothing()
    {
        var api = new FakeApi();
        api.On("POST", "/RecurringTasks", 7);
        var detail = new RecurringTaskDetailViewModel(new RecordingWindowManager(), new EventAggregator(), api.Start());
        detail.RecurringTask.Description = "Pay the permit";
        detail.RecurringTask.ScheduledTime = new DateTime(2026, 1, 1, 9, 0, 0);
        // Period 2, the monthly setting, takes its day from DayOfMonthText. No weekday is ticked,
        // yet the save still goes through once the day parses.
        detail.PeriodChecked(2);

        // 1O holds a letter O, so it does not parse as a number and the save sends no request.
        detail.DayOfMonthText = "1O";
        await detail.Save();
        Assert.Empty(api.Requests);

        detail.DayOfMonthText = "15";
        await detail.Save();
        var body = JsonDocument.Parse(Assert.Single(api.Requests).Body).RootElement;
        Assert.Equal(2, body.GetProperty("period").GetInt32());
        Assert.Equal(15, body.GetProperty("dayOfMonth").GetInt32());
    }

    /// <summary>
    /// Records the screens a view model opens; a dialog closes without a result.
    /// </summary>
    private class RecordingWindowManager : IWindowManager
    {
        /// <summary>
        /// Every model the screen opens, in order; dialogs return null at once.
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
}
