/*
 * Backs the dialog for creating or editing a recurring task. It is a Caliburn.Micro screen whose
 * bound properties hold the task record, which of the daily, monthly and yearly schedule sections
 * is visible, and lookup lists for locations, months, days and target types. Both constructors
 * fill the lookups through Initialize, then either build a new daily record for the current user's
 * location or start loading an existing one by id. PeriodChecked switches between the three
 * schedule kinds and clears the fields of the other two. Save parses the day-of-month text,
 * validates, and creates or updates through the repository depending on which constructor ran.
 * Successful saves and deletes publish a RecurringTask refresh event on the event aggregator and
 * then close the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.Models.RecurringTasks;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;

namespace Dispatch.ViewModels.RecurringTask;

public class RecurringTaskDetailViewModel : Screen
{
    #region Fields

    /// <summary>
    /// Set only by the editing constructor; Save uses it to choose UpdateTask over CreateTask.
    /// </summary>
    private readonly bool _editing;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly RecurringTaskRepository _recurringTaskRepository;

    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Created inline because field initializers run before the constructor body, so LoadMonths,
    /// called from Initialize, can Add to it; without this Months would still be null there.
    /// </summary>
    private BindableCollection<Month> months = new();

    #endregion

    #region Constructor

    /// <summary>
	/// Constructor for new recurring task
	/// </summary>
	public RecurringTaskDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory) : base()
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        // Load variable data
        Initialize();

        // Get repository
        _recurringTaskRepository = new RecurringTaskRepository(_httpClientFactory);

        // A new task starts as daily (Period 1, see IsDaily) at the signed-in user's location;
        // every other field keeps the model's defaults.
        RecurringTask = new RecurringTaskModel
        {
            Period = 1,
            LocationId = AppState.CurrentUser.LocationId
        };

        ScreenTitle = "Entering New Recurring Task";
    }

    /// <summary>
	/// Constructor for editing existing recurring task
	/// </summary>
	public RecurringTaskDetailViewModel(int id, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory) : base()
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        // Load variable data
        Initialize();

        // Get repository
        _recurringTaskRepository = new RecurringTaskRepository(_httpClientFactory);

        ScreenTitle = $"Recurring Task ({id})";

        // Get data from service
        GetTask(id);

        // GetTask is started without being awaited, so the constructor returns before the record
        // arrives; RecurringTask stays null until then, and its setter notifies the bindings when
        // the load completes.
        _editing = true;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Date of year visible
    /// </summary>
    public bool DateOfYearVisible
    {
        get => dateOfYearVisible;
        set
        {
            // Each setter returns early on an equal value so the view is only notified when
            // something changed; the same pattern repeats in the properties below.
            if (dateOfYearVisible == value)
            {
                return;
            }

            dateOfYearVisible = value;
            NotifyOfPropertyChange(nameof(DateOfYearVisible));
        }
    }

    /// <summary>
    /// Day of month text
    /// </summary>
    public string DayOfMonthText
    {
        get => dayOfMonthText;
        set
        {
            if (string.Equals(dayOfMonthText, value, StringComparison.Ordinal))
            {
                return;
            }

            dayOfMonthText = value;
            NotifyOfPropertyChange(nameof(DayOfMonthText));
        }
    }

    /// <summary>
    /// Day of month visible
    /// </summary>
    public bool DayOfMonthVisible
    {
        get => dayOfMonthVisible;
        set
        {
            if (dayOfMonthVisible == value)
            {
                return;
            }

            dayOfMonthVisible = value;
            NotifyOfPropertyChange(nameof(DayOfMonthVisible));
        }
    }

    /// <summary>
    /// Days of month
    /// </summary>
    public BindableCollection<int> DaysOfMonth
    {
        get => daysOfMonth;
        set
        {
            if (Equals(daysOfMonth, value))
            {
                return;
            }

            daysOfMonth = value;
            NotifyOfPropertyChange(nameof(DaysOfMonth));
        }
    }

    /// <summary>
    /// Days visible
    /// </summary>
    public bool DaysVisible
    {
        get => daysVisible;
        set
        {
            if (daysVisible == value)
            {
                return;
            }

            daysVisible = value;
            NotifyOfPropertyChange(nameof(DaysVisible));
        }
    }

    /// <summary>
    /// Is daily
    /// </summary>
    public bool IsDaily => RecurringTask?.Period == 1;

    /// <summary>
    /// Is monthly
    /// </summary>
    public bool IsMonthly => RecurringTask?.Period == 2;

    /// <summary>
    /// Is yearly
    /// </summary>
    public bool IsYearly => RecurringTask?.Period == 3;

    /// <summary>
    /// Locations
    /// </summary>
    public BindableCollection<LocationModel> Locations
    {
        get => locations;
        set
        {
            if (Equals(locations, value))
            {
                return;
            }

            locations = value;
            NotifyOfPropertyChange(nameof(Locations));
        }
    }

    /// <summary>
    /// Months
    /// </summary>
    public BindableCollection<Month> Months
    {
        get => months;
        set
        {
            if (Equals(months, value))
            {
                return;
            }

            months = value;
            NotifyOfPropertyChange(nameof(Months));
        }
    }

    /// <summary>
    /// Recurring task record
    /// </summary>
    public RecurringTaskModel RecurringTask
    {
        get => recurringTask;
        set
        {
            if (Equals(recurringTask, value))
            {
                return;
            }

            recurringTask = value;
            // IsDaily, IsMonthly and IsYearly are computed from RecurringTask, so replacing the
            // record must raise their notifications too; changing Period on the existing record in
            // PeriodChecked does not pass through this setter.
            NotifyOfPropertyChange(nameof(IsDaily));
            NotifyOfPropertyChange(nameof(IsMonthly));
            NotifyOfPropertyChange(nameof(IsYearly));
            NotifyOfPropertyChange(nameof(RecurringTask));
        }
    }

    /// <summary>
    /// Screen title
    /// </summary>
    public string ScreenTitle
    {
        get => screenTitle;
        set
        {
            if (string.Equals(screenTitle, value, StringComparison.Ordinal))
            {
                return;
            }

            screenTitle = value;
            NotifyOfPropertyChange(nameof(ScreenTitle));
        }
    }

    /// <summary>
    /// Target types
    /// </summary>
    public BindableCollection<TargetTypeItem> TargetTypes
    {
        get => targetTypes;
        set
        {
            if (Equals(targetTypes, value))
            {
                return;
            }

            targetTypes = value;
            NotifyOfPropertyChange(nameof(TargetTypes));
        }
    }

    /// <summary>
    /// Time
    /// </summary>
    public DateTime? Time
    {
        get => time;
        set
        {
            if (Equals(time, value))
            {
                return;
            }

            time = value;
            NotifyOfPropertyChange(nameof(Time));
        }
    }

    /// <summary>
    /// Time dialog is open
    /// </summary>
    public bool TimeDialogIsOpen
    {
        get => timeDialogIsOpen;
        set
        {
            if (timeDialogIsOpen == value)
            {
                return;
            }

            timeDialogIsOpen = value;
            NotifyOfPropertyChange(nameof(TimeDialogIsOpen));
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Closes the window
    /// </summary>
    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    /// <summary>
    /// Deletes the task
    /// </summary>
    public async Task DeleteTask()
    {
        var promptResult = await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel("Delete this task?", "Delete", "Cancel"));

        // ShowDialogAsync returns a nullable bool, so a dialog closed without a choice (null) is
        // treated the same as Cancel.
        if (promptResult != true)
        {
            return;
        }

        try
        {
            // On true the refresh event is published and the screen closes; on false or an
            // AppException a notification appears in this screen's notification area and it stays
            // open. Other exception types are not caught here.
            var success = await _recurringTaskRepository.Delete(RecurringTask.TaskId);

            if (success)
            {
                // Publish event
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Common.Classes.Entity.RecurringTask,
                    Action = ActionType.Refresh
                });

                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Task.", "See log for details.",
                    Notification.Wpf.NotificationType.Error, "RecurringTaskDetailNotificationArea");
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Task", ex.Message,
                Notification.Wpf.NotificationType.Error, "RecurringTaskDetailNotificationArea");
        }
    }

    /// <summary>
    /// Month selection changed
    /// </summary>
    public void MonthOfYearChanged(Month month)
    {
        if (month == null)
        {
            // A null month, such as when the selection is cleared, leaves the current day list
            // unchanged.
            return;
        }

        // Month.Ordinal runs from 1 to 12, as built by LoadMonths, which is the range
        // DateTime.DaysInMonth accepts in SetDaysInMonth.
        SetDaysInMonth(month.Ordinal);
    }

    /// <summary>
    /// Opens the time dialog
    /// </summary>
    public void OpenTimeDialog()
    {
        // The dialog edits the Time copy rather than the record, so TimeDialogCancel can close it
        // without touching ScheduledTime; only TimeDialogSave writes Time back, null included.
        Time = RecurringTask.ScheduledTime;
        TimeDialogIsOpen = true;
    }

    /// <summary>
    /// Period changed
    /// </summary>
    public void PeriodChecked(int period)
    {
        // The period is stored before the switch, so a value other than 1, 2 or 3 is still saved
        // to the record but changes no visibility and clears nothing.
        RecurringTask.Period = period;

        switch (period)
        {
            case 1: // Daily
                // Each case shows its own section and calls the Clear helpers for the other two,
                // which null their fields and hide them; e.g. switching from monthly to daily sets
                // DayOfMonth to null and DayOfMonthVisible to false.
                DaysVisible = true;
                ClearDayOfMonth();
                ClearDateOfYear();

                break;

            case 2: // Monthly
                DayOfMonthVisible = true;
                ClearDaysOfWeek();
                ClearDateOfYear();

                break;
            case 3: // Yearly
                DateOfYearVisible = true;
                // The month defaults to January (ordinal 1, as in LoadMonths); DateOfYearDay is
                // not set here.
                RecurringTask.DateOfYearMonth = 1; // default
                ClearDaysOfWeek();
                ClearDayOfMonth();

                break;
        }
    }

    /// <summary>
    /// Save data
    /// </summary>
    public async Task Save()
    {
        // Only the monthly period reads DayOfMonthText; for daily and yearly the text is ignored
        // and DayOfMonth is whatever PeriodChecked or the loaded record left.
        if (RecurringTask.Period == 2)
        {
            // Monthly, Validate the day number is valid.
            if (!int.TryParse(DayOfMonthText, out var day))
            {
                NotificationHandler.ShowNotification("Invalid Value",
                    "Day of Month must be a number between 1 and 31.", Notification.Wpf.NotificationType.Warning,
                    "RecurringTaskDetailNotificationArea");

                return;
            }

            // int.TryParse only checks that the text is an integer, so "0" or "40" pass this step
            // and reach the validator, while empty or non-numeric text such as "5th" stops above
            // with a warning. The value is written to the record before validation so the
            // validator sees it.
            RecurringTask.DayOfMonth = day;
        }

        var validated =
            await ValidationHelper.Validate(_windowManager, new RecurringTaskValidator(), RecurringTask);

        if (!validated)
        {
            return;
        }

        bool success;

        if (_editing)
        {
            success = await UpdateTask();
        }
        else
        {
            success = await CreateTask();
        }

        // CreateTask and UpdateTask already show their own error notification on failure, so a
        // false result just leaves the screen open for another attempt.
        if (success)
        {
            // Publish event
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Entity = Common.Classes.Entity.RecurringTask,
                Action = ActionType.Refresh
            });

            await TryCloseAsync();
        }
    }

    /// <summary>
    /// Cancels the time dialog
    /// </summary>
    public void TimeDialogCancel()
    {
        TimeDialogIsOpen = false;
    }

    /// <summary>
    /// Saves the time
    /// </summary>
    public void TimeDialogSave()
    {
        TimeDialogIsOpen = false;

        RecurringTask.ScheduledTime = Time;
    }

    /// <summary>
    /// Toggles of all the days of the week
    /// </summary>
    public void ToggleAllDays(bool check)
    {
        // Sets all seven weekday flags to one value; ClearDaysOfWeek reuses this with false when
        // leaving the daily period.
        RecurringTask.Sunday = check;
        RecurringTask.Monday = check;
        RecurringTask.Tuesday = check;
        RecurringTask.Wednesday = check;
        RecurringTask.Thursday = check;
        RecurringTask.Friday = check;
        RecurringTask.Saturday = check;
    }

    /// <summary>
    /// Clears the date of year fields
    /// </summary>
    private void ClearDateOfYear()
    {
        RecurringTask.DateOfYearMonth = null;
        RecurringTask.DateOfYearDay = null;
        DateOfYearVisible = false;
    }

    /// <summary>
    /// Clears the day of month fields
    /// </summary>
    private void ClearDayOfMonth()
    {
        RecurringTask.DayOfMonth = null;
        DayOfMonthVisible = false;
    }

    /// <summary>
    /// Clears the days of the week fields
    /// </summary>
    private void ClearDaysOfWeek()
    {
        ToggleAllDays(false);
        DaysVisible = false;
    }

    /// <summary>
    /// Creates a new task
    /// </summary>
    private async Task<bool> CreateTask()
    {
        try
        {
            var result = await _recurringTaskRepository.Create(RecurringTask);

            // Any result from 0 upward counts as success and -1 or below as failure; e.g. 0
            // returns true, while -1 falls through to the notification.
            if (result > -1)
            {
                return true;
            }

            NotificationHandler.ShowNotification("Unable to Create Task",
                "See log for details.", Notification.Wpf.NotificationType.Error,
                "RecurringTaskDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Create Task", ex.Message,
                Notification.Wpf.NotificationType.Error, "RecurringTaskDetailNotificationArea");
        }

        // Reached after either notification, so callers only need the bool.
        return false;
    }

    /// <summary>
    /// Gets the list of locations
    /// </summary>
    private void GetLocations()
    {
        // Copies the items of AppState.Locations into a new bindable collection, so adding or
        // removing entries here leaves the AppState list unchanged.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    /// <summary>
    /// Gets a specific recurring task record
    /// </summary>
    private async Task GetTask(int id)
    {
        try
        {
            // Assigning through the property also raises the IsDaily, IsMonthly and IsYearly
            // notifications. DayOfMonthText is filled only when the stored task has a day, so Save
            // parses the stored value for monthly tasks; e.g. DayOfMonth 15 becomes the text "15".
            RecurringTask = await _recurringTaskRepository.Get(id);

            if (RecurringTask.DayOfMonth != null)
            {
                DayOfMonthText = RecurringTask.DayOfMonth.ToString();
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Update Task", ex.Message,
                Notification.Wpf.NotificationType.Error, "RecurringTaskDetailNotificationArea");
        }
    }

    /// <summary>
    /// Initialize data
    /// </summary>
    private void Initialize()
    {
        // Get data
        GetLocations();

        // Runs first in both constructors, before any record exists, so these lookups must not
        // depend on RecurringTask.
        LoadMonths();

        LoadTargetTypes();
    }

    /// <summary>
    /// Loads a list of months
    /// </summary>
    private void LoadMonths()
    {
        // MonthNames for the current culture has 13 entries, the last one empty for 12-month
        // calendars, so the loop takes only the first 12; Ordinal is i + 1 so January is 1, as
        // DateTime.DaysInMonth expects.
        var monthNames = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthNames;

        for (var i = 0; i < 12; i++)
        {
            var record = new Month { Name = monthNames[i], Ordinal = i + 1 };

            Months.Add(record);
        }
    }

    /// <summary>
    /// Loads a list of target types
    /// </summary>
    private void LoadTargetTypes()
    {
        var targetList = new List<TargetTypeItem>();

        var index = 0;
        // Enum.GetNames returns the names ordered by their underlying values, and Value is the
        // position in that list, so it equals the enum's numeric value only when the members are
        // numbered 0, 1, 2 in order. DisplayName comes from ToWords on the name, while Name keeps
        // the raw identifier.
        var types = Enum.GetNames(typeof(TargetType));

        foreach (var name in types)
        {
            targetList.Add(new TargetTypeItem { DisplayName = name.ToWords(), Name = name, Value = index++ });
        }

        TargetTypes = new BindableCollection<TargetTypeItem>(targetList);
    }

    /// <summary>
    /// Sets days of month based on selected month of year
    /// </summary>
    private void SetDaysInMonth(int month)
    {
        // A leap year is used so February offers 29 days and a task can be set for the 29th; e.g.
        // month 2 gives 1 to 29, month 4 gives 1 to 30.
        const int year = 2000; // leap year
        var days = DateTime.DaysInMonth(year, month);

        // A new collection replaces the old one so the setter raises the DaysOfMonth change
        // notification for the view.
        DaysOfMonth = new BindableCollection<int>(Enumerable.Range(1, days));
    }

    /// <summary>
    /// Updates the task
    /// </summary>
    private async Task<bool> UpdateTask()
    {
        try
        {
            var result = await _recurringTaskRepository.Update(RecurringTask);

            if (result)
            {
                return true;
            }

            NotificationHandler.ShowNotification("Unable to Update Task",
                "See log for details.", Notification.Wpf.NotificationType.Error,
                "RecurringTaskDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Update Task", ex.Message,
                Notification.Wpf.NotificationType.Error, "RecurringTaskDetailNotificationArea");
        }

        return false;
    }

    #endregion

    #region Fields

    private bool dateOfYearVisible;
    private string dayOfMonthText;
    private bool dayOfMonthVisible;
    private BindableCollection<int> daysOfMonth;
    private bool daysVisible;
    private BindableCollection<LocationModel> locations;
    private RecurringTaskModel recurringTask;
    private string screenTitle;
    private BindableCollection<TargetTypeItem> targetTypes;
    private DateTime? time;
    private bool timeDialogIsOpen;

    #endregion
}
