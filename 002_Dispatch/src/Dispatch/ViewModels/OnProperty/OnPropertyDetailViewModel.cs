using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.On_Property;
using Dispatch.Models.User;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;

namespace Dispatch.ViewModels.OnProperty;

/// <summary>
/// Detail screen for a single on-property. The parameterless-id constructor creates a new record.
/// The id constructor edits an existing one and is the only place that sets _editing, which drives
/// delete, the driver panels, the Slack update path and closing after save.
/// </summary>
public class OnPropertyDetailViewModel : Screen
{
    #region Fields

    /// <summary>
    /// Target key for notifications shown inside this window rather than in the default area.
    /// </summary>
    private static class NotificationArea
    {
        public const string OnPropertyDetail = "OnPropertyDetailNotificationArea";
    }

    private readonly bool _editing;
    private readonly IEventAggregator _eventAggregator;
    private readonly IWindowManager _windowManager;
    private BindableCollection<OnPropertyDriverModel> _assignedDrivers;
    private BindableCollection<DriverNameOnlyModel> _availableDrivers;
    private bool _dateTimeDialogIsOpen;
    private BindableCollection<LocationModel> _locations;
    private OnPropertyCreateUpdateModel _onProperty;
    private DateTime _scheduledDate;
    private DateTime _scheduledTime;
    private string _screenTitle;
    private AccountNameDto _selectedAccount;
    private BindableCollection<OnPropertyStatusItem> _statuses;
    private AccountProvider _accountProvider = new();
    
    private readonly OnPropertyDriverRepository _onPropertyDriverRepository;
    private readonly OnPropertyRepository _onPropertyRepository;
    private readonly UserRepository _userRepository;

    #endregion

    #region Ctor

    public OnPropertyDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _onPropertyRepository = new OnPropertyRepository(httpClientFactory);
        // Locations and statuses come from AppState and the enum, so they do not depend on
        // OnProperty being set.
        Initialize();

        OnProperty = new OnPropertyCreateUpdateModel
        {
            LocationId = AppState.Token.User.LocationId,
            EnteredDateTime = DateTime.Now,
            EnteredByNavigation = AppState.Token.User,
            Status = (int)Dispatch.Classes.OnPropertyStatus.Open
        };

        ScreenTitle = " New On Property";
    }

    public OnPropertyDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _onPropertyRepository = new OnPropertyRepository(httpClientFactory);
        _onPropertyDriverRepository = new OnPropertyDriverRepository(httpClientFactory);
        _userRepository = new UserRepository(httpClientFactory);
        Initialize();

        // The load is not awaited. The constructor returns with OnProperty still unset, and it
        // stays unset if the server returns null. Drivers load only after the record arrives.
        Task task = GetOnProperty(id);

        ScreenTitle =  $"On-Property Detail ({id})";

        _editing = true;
    }
    #endregion

    #region Properties

    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            if (Equals(_accountProvider, value)) return;
            _accountProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
        }
    }

    public BindableCollection<OnPropertyDriverModel> AssignedDrivers
    {
        get => _assignedDrivers;
        set
        {
            if (Equals(_assignedDrivers, value)) return;
            _assignedDrivers = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AssignedDrivers)));
        }
    }

    public BindableCollection<DriverNameOnlyModel> AvailableDrivers
    {
        get => _availableDrivers;
        set
        {
            if (Equals(_availableDrivers, value)) return;
            _availableDrivers = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AvailableDrivers)));
        }
    }
    
    /// <summary>
    /// Caliburn.Micro uses this as the guard for Delete. _editing is readonly, so no change
    /// notification is needed.
    /// </summary>
    public bool CanDelete => _editing;
    
    public bool DateTimeDialogIsOpen
    {
        get => _dateTimeDialogIsOpen;
        set
        {
            if (_dateTimeDialogIsOpen == value) return;
            _dateTimeDialogIsOpen = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DateTimeDialogIsOpen)));
        }
    }

    public bool DriverPanelsVisible => _editing;

    public BindableCollection<LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value)) return;
            _locations = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
        }
    }

    public OnPropertyCreateUpdateModel OnProperty
    {
        get => _onProperty;
        set
        {
            if (Equals(_onProperty, value)) return;
            _onProperty = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnProperty)));
        }
    }
    
    public DateTime ScheduledDate
    {
        get => _scheduledDate;
        set
        {
            if (Equals(_scheduledDate, value)) return;
            _scheduledDate = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScheduledDate)));
        }
    }

    public DateTime ScheduledTime
    {
        get => _scheduledTime;
        set
        {
            if (Equals(_scheduledTime, value)) return;
            _scheduledTime = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScheduledTime)));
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

    public AccountNameDto SelectedAccount
    {
        get => _selectedAccount;
        set
        {
            if (Equals(_selectedAccount, value)) return;
            _selectedAccount = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedAccount)));
        }
    }

    public BindableCollection<OnPropertyStatusItem> Statuses
    {
        get => _statuses;
        set
        {
            if (Equals(_statuses, value)) return;
            _statuses = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Statuses)));
        }
    }

    #endregion

    #region Methods

    public void AccountSelected()
    {
        if (SelectedAccount == null) return;

        // The description is filled only when empty, so text the user has typed is kept.
        if (string.IsNullOrWhiteSpace(OnProperty.Description))
        {
            OnProperty.Description = SelectedAccount.PropertyAddress1 + ", " + SelectedAccount.PropertyCity;
        }
    }

    public async Task AssignDriver(DriverNameOnlyModel driver)
    {
        if (driver == null) return;

        var success = await _onPropertyRepository.AssignDriver(OnProperty.OnPropId, driver.UserId);
        if (success)
        {
            await GetAssignedDrivers();
            await PublishOnPropertyRefresh(OnProperty.LocationId);
        }
        else
        {
            NotificationHandler.ShowNotification("Unable to Assign Driver", "See log for details.",
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
        }
    }

    public void ClearForm()
    {
        SelectedAccount = null;
        OnProperty = new OnPropertyCreateUpdateModel
        {
            LocationId = AppState.Token.User.LocationId,
            EnteredDateTime = DateTime.Now,
            EnteredByNavigation = AppState.Token.User,
            Status = (int)Dispatch.Classes.OnPropertyStatus.Open
        };
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public void ContactNumberLostFocus()
    {
        OnProperty.ContactNumber = StringExtensions.ToPhoneNumberFormat(OnProperty.ContactNumber);
    }

    public void DateTimeDialogCancel()
    {
        DateTimeDialogIsOpen = false;
    }

    public void DateTimeDialogSave()
    {
        DateTimeDialogIsOpen = false;
        // Combines the separate date and time pickers into one value. The OnProperty setter does
        // not fire when a member changes, so the notification is raised here by hand.
        OnProperty.ScheduledDateTime = TimeHelper.DateTimeFromDateAndTime(ScheduledDate, ScheduledTime);
        NotifyOfPropertyChange(nameof(OnProperty));
    }

    public async Task Delete()
    {
        bool? result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this on-property?", "Delete", "Cancel"));

        // A dismissed dialog (null) counts as No.
        if (result != true) return;

        try
        {
            var success = await _onPropertyRepository.Delete(OnProperty.OnPropId, AppState.CurrentUser.UserId);
            if (success)
            {
                NotificationHandler.ShowNotification("Deleted","On-Property was successfully deleted.",Notification.Wpf.NotificationType.Success, null, 3000);
                await PublishOnPropertyRefresh(OnProperty.LocationId);
                await TryCloseAsync();
                return;
            }

            NotificationHandler.ShowNotification("Unable to Delete","See log for details.",
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
        }
        catch (AppException e)
        {
            // The inner message is appended with no separator. When there is no inner exception,
            // nothing is added.
            NotificationHandler.ShowNotification("Unable to Delete", e.Message + e.InnerException?.Message,
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
        }
    }

    public void OpenDateTimeDialog()
    {
        (ScheduledDate, ScheduledTime) = TimeHelper.DateAndTimeFromDate(OnProperty.ScheduledDateTime);

        DateTimeDialogIsOpen = true;
    }

    public async Task Save()
    {
        // Invalid input stops here, before any Slack post or save.
        var validated = await ValidationHelper.Validate(_windowManager, new OnPropertyValidator(), OnProperty);
        if (!validated) return;

        bool success;

        if (_editing)
        {
            // When editing, Slack runs before the update, so a message can be posted or changed
            // even if the update then fails. A cancelled status asks for a separate cancellation
            // post. Any other status edits the original message, and that result is not checked.
            if (OnProperty.Status == (int)Dispatch.Classes.OnPropertyStatus.Cancelled)
            {
                var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Post cancellation to Slack?", "Yes", "No"));
                if (result == true)
                {
                    await SendCancellationToSlack();
                }
            }
            else
            {
                await SendToSlack(true);
            }

            success = await UpdateOnProperty();
        }
        else
        {
            // A new record is posted first so the channel and timestamp can be stored with it.
            // This is what lets later edits update the same message. They are stored only when the
            // post succeeded.
            var (result, slackChannel, slackTimestamp) = await SendToSlack();
            if (result == true)
            {
                OnProperty.SlackChannel = slackChannel;
                OnProperty.SlackTimestamp = slackTimestamp;
            }
            // Notified is set when there is no schedule, or when the schedule is less than four
            // hours away or already past. Example: at 10:00, a 13:00 schedule gives true (14:00 >
            // 13:00), and a 15:00 schedule gives false.
            if (OnProperty.ScheduledDateTime == null || DateTime.Now.AddHours(4) > OnProperty.ScheduledDateTime)
            {
                OnProperty.Notified = true;
            }
            success = await CreateOnProperty();
        }

        if (success)
        {
            await PublishOnPropertyRefresh(OnProperty.LocationId);
            // After creating, the window stays open with the saved values; only edits close it.
            if (_editing) await TryCloseAsync();
        }
        else
        {
            NotificationHandler.ShowNotification("Unable to Save On-Property", "See log for details.",
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
        }
    }

    public void SetLocation()
    {
        var locations = new List<int>() { OnProperty.LocationId };
        // Restricts account lookups to the record's current location.
        AccountProvider.Locations = locations;
    }

    public async Task UnassignDriver(OnPropertyDriverModel driver)
    {
        if (driver == null) return;

        var success = await _onPropertyRepository.UnassignDriver(OnProperty.OnPropId, driver.DriverId);
        if (success)
        {
            await GetAssignedDrivers();
            await PublishOnPropertyRefresh(OnProperty.LocationId);
        }
        else
        {
            NotificationHandler.ShowNotification("Unable to Unassign Driver", "See log for details.",
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
        }
    }

    private async Task<bool> CreateOnProperty()
    {
        try
        {
            var onPropertyId = await _onPropertyRepository.Create(OnProperty);
            // Any id of zero or below counts as a failed create.
            return onPropertyId > 0;
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Create On-Property", e.Message,
                Notification.Wpf.NotificationType.Error, NotificationArea.OnPropertyDetail);
            return false;
        }
    }

    private async Task GetAssignedDrivers()
    {
        var drivers = await _onPropertyDriverRepository.GetByOnProperty(OnProperty.OnPropId);
        AssignedDrivers = new BindableCollection<OnPropertyDriverModel>(drivers);
    }

    private async Task GetAvailableDrivers()
    {
        var drivers = await _userRepository.GetDrivers(OnProperty.LocationId);
        AvailableDrivers = new BindableCollection<DriverNameOnlyModel>(drivers);
    }

    private void GetLocations()
    {
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    private async Task GetOnProperty(int id)
    {
        try
        {
            OnProperty = await _onPropertyRepository.Get(id);

            // A missing record skips the driver loads, leaving both lists unset.
            if (OnProperty == null) return;
            await GetAssignedDrivers();
            await GetAvailableDrivers();
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save On-Property", e.Message, Notification.Wpf.NotificationType.Error);
        }
    }

    private void Initialize()
    {
        GetLocations();
        LoadStatuses();
    }

    private void LoadStatuses()
    {
        Statuses = new BindableCollection<OnPropertyStatusItem>();
        foreach (int i in Enum.GetValues(typeof(Dispatch.Classes.OnPropertyStatus)))
        {
            var description = Enum.GetName(typeof(Dispatch.Classes.OnPropertyStatus), i);
            // Enum names are shown as-is except this one, which gets a space for display.
            if (description == "NoneMoved")
            {
                description = "None Moved";
            }
            Statuses.Add(new OnPropertyStatusItem { Name = description, Value = i });
        }
    }

    private async Task PublishOnPropertyRefresh(int location)
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.OnProperty, Action = ActionType.Refresh });
        // Two events are published: one app-wide, and one scoped to the record's location.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent() { Entity = Entity.OnProperty, Action = ActionType.Refresh, Locations = new List<int>() { location } });
    }

    private async Task SendCancellationToSlack()
    {
        var slackText =
            $"CANCEL {OnProperty.PropertyName} scheduled for {OnProperty.ScheduledDate} <!channel>";

        // Cancellation text uses ScheduledDate, not ScheduledDateTime.
        var defaults = AppState.GetDefaultValues(OnProperty.LocationId);
        if (defaults != null)
        {
            var slackClient = new SlackClient(defaults.SlackToken);
            await slackClient.PostMessageAsync(defaults.SlackOnPropertyChannel, slackText);
        }
        else
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", Notification.Wpf.NotificationType.Warning);
        }
    }

    private async Task<(bool? result, string channel, string timestamp)> SendToSlack(bool update = false)
    {
        var confirmed = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel(update ? "Update message on Slack" : "Post on-property on Slack?", "Yes", "No"));
        if (confirmed != true)
        {
            // Result convention: null means the user declined, false means Slack could not be
            // used, and true means success. Channel and timestamp are non-empty only after a
            // successful new post.
            return (null, string.Empty, string.Empty);
        }

        string quoted;
        if (!string.IsNullOrWhiteSpace(OnProperty.Description))
        {
            quoted = $"({OnProperty.Description})";
        }
        else
        {
            quoted = string.Empty;
        }

        string contact;
        if (!string.IsNullOrWhiteSpace(OnProperty.ContactName))
        {
            contact = $"Contact: {OnProperty.ContactName}";
        }
        else
        {
            contact = string.Empty;
        }
        const string mention = "<!channel>";
        // An empty contact or description still leaves its surrounding spaces and punctuation in
        // the text.
        var slackText = $"{OnProperty.ScheduledDate} - {OnProperty.PropertyName}. {contact} {OnProperty.ContactNumber}. {quoted}  {mention}";

        var defaults = AppState.GetDefaultValues(OnProperty.LocationId);
        if (defaults == null)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.",Notification.Wpf.NotificationType.Warning);
            return (false, string.Empty, string.Empty);
        }

        var slackClient = new SlackClient(defaults.SlackToken);
        if (update)
        {
            // This relies on SlackChannel and SlackTimestamp having been saved when the record was
            // created.
            var result = await slackClient.UpdateMessageAsync(OnProperty.SlackChannel, OnProperty.SlackTimestamp, slackText);
            if (!result)
            {
                NotificationHandler.ShowNotification("Unable to Update Slack Message", "Slack Client returned false.", Notification.Wpf.NotificationType.Warning);
                return (false, string.Empty, string.Empty);
            }

            return (true, string.Empty, string.Empty);
        }
        else
        {
            var (item1, channel, timestamp) = await slackClient.PostMessageAsync(defaults.SlackOnPropertyChannel, slackText);
            if (!item1)
            {
                NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.", Notification.Wpf.NotificationType.Warning);
                return (false, string.Empty, string.Empty);
            }

            return (true, channel, timestamp);
        }
    }

    private async Task<bool> UpdateOnProperty()
    {
        try
        {
            var success = await _onPropertyRepository.Update(OnProperty);
            return success;
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Update On-Property", e.Message,Notification.Wpf.NotificationType.Error);
            return false;
        }
    }

    #endregion
}

public class OnPropertyStatusItem
{
    #region Properties

    public string Name { get; set; }
    public int Value { get; set; }

    #endregion
}
