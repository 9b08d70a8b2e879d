/*
 * Creates or edits a single parking rule for an account on a WPF screen. A new rule starts from a
 * blank model tied to the account, while an existing one is loaded by id through
 * ParkingRuleRepository. Start and end times are picked in two dialogs that hold the value in
 * StartTime or EndTime and copy it into ParkingRule only when that dialog is saved. Save validates
 * the rule, moves both times onto today's date keeping hour and minute, then creates or updates
 * depending on which constructor built the screen. A successful create, update or delete publishes
 * two save events and closes the screen, while a failure shows an error notification and leaves
 * the screen open.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;
using Notification.Wpf;


namespace Dispatch.ViewModels.Account;

public class ParkingRuleViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ParkingRuleRepository _parkingRuleRepository;
    private readonly IWindowManager _windowManager;

    /// <summary>
    /// Set only by the editing constructor; it makes Save update rather than create and enables
    /// DeleteRule through CanDeleteRule.
    /// </summary>
    private bool _editing;
    /// <summary>
    /// Holds the picker value while the end time dialog is open; it reaches ParkingRule only
    /// through EndTimeDialogSave.
    /// </summary>
    private DateTime? _endTime;
    private bool _endTimeDialogIsOpen;
    private ParkingRuleModel _parkingRule;
    private string _screenTitle;
    /// <summary>
    /// Holds the picker value while the start time dialog is open; it reaches ParkingRule only
    /// through StartTimeDialogSave.
    /// </summary>
    private DateTime? _startTime;
    private bool _startTimeDialogIsOpen;

    /// <summary>
    /// Constructor for creating a new rule
    /// </summary>
    public ParkingRuleViewModel(AccountDetailModel account, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _parkingRuleRepository = new ParkingRuleRepository(httpClientFactory);
        // Only AccountId is set, so Is24Hours, the times and every other field keep the model's
        // defaults until the user edits them.
        ParkingRule = new ParkingRuleModel {AccountId = account.AccountId};
        ScreenTitle = " New Parking Rule";
    }

    /// <summary>
    /// Constructor for editing an existing rule
    /// </summary>
    public ParkingRuleViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _parkingRuleRepository = new ParkingRuleRepository(httpClientFactory);
        _editing = true;
        // GetParkingRule is async void, so the constructor returns before the rule arrives.
        // ParkingRule stays null until the load finishes, and a failed load leaves it null with
        // only a notification.
        GetParkingRule(id);
        ScreenTitle = $"Parking Rule Detail ({id})";
    }

    /// <summary>
    /// Only a pre-existing rule can be deleted
    /// </summary>
    public bool CanDeleteRule => _editing;

    #region Dialog controls

    public DateTime? EndTime
    {
        get => _endTime;
        set
        {
            // Nullable.Equals treats null and null as equal, so clearing an already empty time
            // raises no change notification.
            if (Nullable.Equals(_endTime, value)) return;
            _endTime = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(EndTime)));
        }
    }

    public bool EndTimeDialogIsOpen
    {
        get => _endTimeDialogIsOpen;
        set
        {
            if (_endTimeDialogIsOpen == value) return;
            _endTimeDialogIsOpen = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(EndTimeDialogIsOpen)));
        }
    }

    public ParkingRuleModel ParkingRule
    {
        get => _parkingRule;
        set
        {
            // Assigning the same instance raises nothing, which is why methods that change
            // ParkingRule in place call NotifyOfPropertyChange themselves.
            if (Equals(_parkingRule, value)) return;
            _parkingRule = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ParkingRule)));
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
            _screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    public DateTime? StartTime
    {
        get => _startTime;
        set
        {
            if (Nullable.Equals(_startTime, value)) return;
            _startTime = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(StartTime)));
        }
    }

    public bool StartTimeDialogIsOpen
    {
        get => _startTimeDialogIsOpen;
        set
        {
            if (_startTimeDialogIsOpen == value) return;
            _startTimeDialogIsOpen = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(StartTimeDialogIsOpen)));
        }
    }

    #endregion

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task DeleteRule()
    {
        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this rule?", "Delete", "Cancel"), null,
            SetOwnerToThis());
        if (!result == true) return;
        try
        {
            // A false result with no exception falls through to the generic "See log"
            // notification, while an AppException shows its own message instead.
            if (await _parkingRuleRepository.Delete(ParkingRule.ParkRuleId))
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
                return;
            }

            NotificationHandler.ShowNotification("Unable to Delete Rule", "See log for details.",
                NotificationType.Error, "ParkRuleNotificationArea");
        }
        catch (AppException e)
        {
            ShowNotification("Unable to Delete Rule", e);
        }
    }

    public void EndTimeDialogCancel()
    {
        EndTimeDialogIsOpen = false;
    }

    public void EndTimeDialogSave()
    {
        EndTimeDialogIsOpen = false;
        // The ParkingRule reference is unchanged, so the setter would not fire; the explicit
        // notification refreshes bindings to the new end time.
        ParkingRule.EndTime = EndTime;
        NotifyOfPropertyChange(nameof(ParkingRule));
    }

    public void Is24HoursChecked()
    {
        // Clearing both times makes the rule time-free; Is24Hours itself is not changed here.
        ParkingRule.StartTime = null;
        ParkingRule.EndTime = null;
        NotifyOfPropertyChange(nameof(ParkingRule));
    }

    public void OpenEndTimeDialog()
    {
        // Seeds the picker with the rule's current value, so cancelling leaves the rule untouched.
        EndTime = ParkingRule.EndTime;
        EndTimeDialogIsOpen = true;
    }

    public void OpenStartTimeDialog()
    {
        StartTime = ParkingRule.StartTime;
        StartTimeDialogIsOpen = true;
    }

    public async Task Save()
    {
        // A failed validation returns before the times are normalised, so the rule keeps its dates
        // as the user left them.
        if (!await ValidationHelper.Validate(_windowManager, new ParkingRuleValidator(), ParkingRule))
            return;
        // Runs after validation and before the repository call, so the times sent carry today's
        // date.
        AdjustForEpochDateTime();
        if (_editing)
            await UpdateParkingRule();
        else
            await CreateParkingRule();
    }

    public void StartTimeDialogCancel()
    {
        StartTimeDialogIsOpen = false;
    }

    public void StartTimeDialogSave()
    {
        StartTimeDialogIsOpen = false;
        ParkingRule.StartTime = StartTime;
        NotifyOfPropertyChange(nameof(ParkingRule));
    }

    public void TimeChanged()
    {
        // The two checks are mutually exclusive and cover every case. For example, a start of
        // 08:00 with no end time sets Is24Hours to false, and clearing both sets it back to true.
        if (ParkingRule.StartTime == null && ParkingRule.EndTime == null)
            ParkingRule.Is24Hours = true;
        if (ParkingRule.StartTime != null || ParkingRule.EndTime != null)
            ParkingRule.Is24Hours = false;
        NotifyOfPropertyChange(nameof(ParkingRule));
    }

    /// <summary>
    /// Seconds become zero and sub-second parts are dropped, so a start of 3 Jan 17:45:30 becomes
    /// today at 17:45:00. The values are changed on ParkingRule in place, so a failed create or
    /// update still keeps the adjusted times.
    /// </summary>
    private void AdjustForEpochDateTime()
    {
        // The date portion needs to be set to something so I use today's date.
        // Only the time portion of the date is used.
        DateTime now = DateTime.Today;

        // Reset the date of the start time so that it occurs on today's date if start time is not null
        if (ParkingRule.StartTime != null)
            ParkingRule.StartTime = new DateTime(now.Year, now.Month, now.Day,
                ParkingRule.StartTime.Value.Hour, ParkingRule.StartTime.Value.Minute,
                0);

        // Reset the date of the end time so that it occurs on today's date if end time is not null
        if (ParkingRule.EndTime != null)
            ParkingRule.EndTime = new DateTime(now.Year, now.Month, now.Day,
                ParkingRule.EndTime.Value.Hour, ParkingRule.EndTime.Value.Minute, 0);
    }

    private async Task CreateParkingRule()
    {
        try
        {
            var created = await _parkingRuleRepository.Create(ParkingRule);
            // Only a value greater than zero counts as success; zero or a negative result shows
            // the generic failure message.
            if (created > 0)
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
                return;
            }

            NotificationHandler.ShowNotification("Unable to Create Rule", "See log for details.",
                NotificationType.Error, "ParkRuleNotificationArea");
        }
        catch (AppException e)
        {
            ShowNotification("Unable to Create Rule", e);
        }
    }

    private async void GetParkingRule(int id)
    {
        try
        {
            // Assigning through the property raises change notification, so bindings refresh once
            // the loaded rule arrives.
            ParkingRule = await _parkingRuleRepository.Get(id);
        }
        catch (AppException e)
        {
            // Unlike the other error paths, no notification area name is passed here.
            NotificationHandler.ShowNotification("Unable to Load Rule", e.Message, NotificationType.Error);
        }
    }

    private async Task NotifyOfUpdate()
    {
        // Two events are published: an AppEvent carrying no id, then a ClientEvent whose EntityId
        // is the rule's AccountId, which identifies the owning account.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
        {
            Action = Common.Classes.ActionType.Save, Entity = Common.Classes.Entity.ParkRule
        });
        await _eventAggregator.PublishOnBackgroundThreadAsync(new Common.Classes.ClientEvent
        {
            Entity = Common.Classes.Entity.ParkRule,
            Action = Common.Classes.ActionType.Save,
            EntityId = ParkingRule.AccountId
        });
    }

    /// <summary>
    /// Builds the settings object passed to ShowDialogAsync, with Owner set to this screen's
    /// Window; Owner is null when the view is not a Window.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic mdd = new System.Dynamic.ExpandoObject();
        mdd.Owner = GetView() as Window;
        return mdd;
    }

    /// <summary>
    /// Shows the AppException message in the screen's ParkRuleNotificationArea under the given
    /// heading.
    /// </summary>
    private void ShowNotification(string message, AppException appException)
    {
        NotificationHandler.ShowNotification(message, appException.Message, NotificationType.Error,
            "ParkRuleNotificationArea");
    }

    private async Task UpdateParkingRule()
    {
        try
        {
            // Update reports success as a bool; false with no exception leads to the generic "See
            // log" notification.
            var updated = await _parkingRuleRepository.Update(ParkingRule);
            if (updated)
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
                return;
            }

            NotificationHandler.ShowNotification("Unable to Update Rule", "See log for details.",
                NotificationType.Error, "ParkRuleNotificationArea");
        }
        catch (AppException e)
        {
            ShowNotification("Unable to Update Rule", e);
        }
    }
}
