/*
 * Drives a Caliburn.Micro screen that creates, edits or deletes one do-not-tow record through
 * DoNotTowRepository. The four constructors choose the mode: by id, which loads the record and
 * marks the screen as editing; by account or with no account, which builds a new record starting
 * today; or with an existing model. Initialize must run before any location lookup, because it
 * fills Locations from AppState. Save validates, may ask about a missing plate and VIN, and then
 * does a property-management bulk add, an update or a create; a successful update or create
 * publishes events and closes the screen. Dialogs are owned by this screen's window through
 * SetOwnerToThis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.ChangeLog;
using Dispatch.ViewModels.Validation;
using Dispatch.Validation;
using Notification.Wpf;

namespace Dispatch.ViewModels.DoNotTow;

public class DoNotTowDetailViewModel : Screen
{
    private readonly DoNotTowRepository _doNotTowRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Created when the field is set; SetLocation later narrows this provider and the
    /// property-management provider to the selected location.
    /// </summary>
    private AccountProvider _accountProvider = new();
    private Common.DTOs.Account.AccountNameDto _account;
    private string _accountNameTextBox;
    private bool _addByPropertyManagement;
    private bool _addByPropertyManagementChecked;
    private BindableCollection<LocationModel> _locations = new();
    private PropertyManagementProvider _propertyManagementProvider = new();
    /// <summary>
    /// Created in Initialize; MakeLostFocus hands it the entered make.
    /// </summary>
    private VehicleModelProvider _vehicleModelProvider;
    /// <summary>
    /// Set by the id constructor and when CreateDoNotTow switches to an existing record. It decides
    /// CanDelete and ToggleButtonVisible, and whether Save updates or creates.
    /// </summary>
    private bool _editing;
    private DoNotTowModel _doNotTow;
    private bool _notify;
    private string _screenTitle;
    private LocationModel _selectedLocation;
    private PropertyManagementNameModel _selectedPropertyManagement;

    public string AccountNameTextBox
    {
        get => _accountNameTextBox;
        set
        {
            // Ordinal comparison, so a change in case alone still counts as a change and is raised
            // to the view.
            if (string.Equals(_accountNameTextBox, value, StringComparison.Ordinal)) { return; }

            _accountNameTextBox = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountNameTextBox)));
        }
    }

    /// <summary>
    /// GetDoNotTow is not awaited, so this constructor returns before the record arrives. Until
    /// then DoNotTow is null and the title is unset; load failures appear as a notification inside
    /// GetDoNotTow.
    /// </summary>
    public DoNotTowDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);

        _editing = true;

        Initialize();

        #pragma warning disable 4014
        GetDoNotTow(id);
        #pragma warning restore 4014

    }

    /// <summary>
    /// With a null account the new record has no account, and InitializeNewDoNotTow falls back to
    /// the user's location.
    /// </summary>
    public DoNotTowDetailViewModel(AccountNameDto account, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        if (account == null)
        {
            _notify = true;
        }
        else
        {
            _account = account;
        }
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        ScreenTitle = " New Do Not Tow";
        Initialize();

        InitializeNewDoNotTow();
    }

    /// <summary>
    /// The location set here is set again inside InitializeNewDoNotTow, because _account is null on
    /// this path.
    /// </summary>
    public DoNotTowDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _notify = true;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;

        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        ScreenTitle = " New Do Not Tow";

        Initialize();

        SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.Token.User.LocationId);

        InitializeNewDoNotTow();
    }

    /// <summary>
    /// The model is shown as given, without loading it. Its Account must be non-null, or the
    /// location lookup throws a NullReferenceException. _editing stays false here.
    /// </summary>
    public DoNotTowDetailViewModel(DoNotTowModel doNotTow, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);

        DoNotTow = doNotTow;

        Initialize();

        SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == doNotTow.Account.LocationId);
    }

    public bool AccountBoxVisible => !AddByPropertyManagementChecked;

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

    /// <summary>
    /// AccountBoxVisible and ToggleButtonText are computed from this flag, so each change also
    /// raises their notifications.
    /// </summary>
    public bool AddByPropertyManagementChecked
    {
        get => _addByPropertyManagementChecked;
        set
        {
            if (_addByPropertyManagementChecked == value) return;
            _addByPropertyManagementChecked = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountBoxVisible)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ToggleButtonText)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddByPropertyManagementChecked)));
        }
    }

    /// <summary>
    /// Caliburn.Micro's Can naming convention uses this to guard the Delete action.
    /// </summary>
    public bool CanDelete => _editing;

    public DoNotTowModel DoNotTow
    {
        get => _doNotTow;
        set
        {
            if (Equals(_doNotTow, value)) return;
            _doNotTow = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DoNotTow)));
        }
    }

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

    public PropertyManagementProvider PropertyManagementProvider
    {
        get => _propertyManagementProvider;
        set
        {
            if (Equals(_propertyManagementProvider, value)) return;
            _propertyManagementProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyManagementProvider)));
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) { return; }

            _screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    public LocationModel SelectedLocation
    {
        get => _selectedLocation;
        set
        {
            if (Equals(_selectedLocation, value)) return;
            _selectedLocation = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedLocation)));
        }
    }

    public PropertyManagementNameModel SelectedPropertyManagement
    {
        get => _selectedPropertyManagement;
        set
        {
            if (Equals(_selectedPropertyManagement, value)) return;
            _selectedPropertyManagement = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedPropertyManagement)));
        }
    }

    public string ToggleButtonText => AddByPropertyManagementChecked ? $"Add to all accounts managed by same prop mgmt." : "Add to single account";

    public bool ToggleButtonVisible => !_editing;

    public VehicleModelProvider VehicleModelProvider
    {
        get => _vehicleModelProvider;
        set
        {
            if (Equals(_vehicleModelProvider, value)) return;
            _vehicleModelProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(VehicleModelProvider)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this do-not-tow?", "Delete", "Cancel"));

        // A dialog result of null, meaning it was closed without a choice, counts as cancel.
        if (result ?? false)
        {
            await DeleteDoNotTow();
        }
    }

    /// <summary>
    /// Choosing an end date turns off until-further-notice. This is the reverse of
    /// UntilFurtherNoticeChecked.
    /// </summary>
    public void EndDateChanged()
    {
        DoNotTow.UntilFurtherNotice = false;
        NotifyOfPropertyChange("UntilFurtherNotice");
    }

    public void LicenseLostFocus()
    {
        DoNotTow.License = DoNotTow.License.RemoveWhitespace();
    }

    public void MakeLostFocus()
    {
        // The model provider is only updated once a make has been entered.
        if (DoNotTow.VehicleMake != null)
        {
            VehicleModelProvider.VehicleMake = DoNotTow.VehicleMake;
        }
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async Task Save()
    {
        if (!Validate())
        {
            return;
        }

        // The prompt appears only when both plate and VIN are blank. Unlike Delete, it stops the
        // save only on an explicit false; a null result continues.
        if (string.IsNullOrWhiteSpace(DoNotTow.License) && string.IsNullOrWhiteSpace(DoNotTow.Vin))
        {
            var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("No plate or VIN entered. Continue?", "Yes", "No"));

            if (result == false)
            {
                return;
            }

        }

        // In bulk mode no single-account save happens. With no property management selected, the
        // method returns without saving or showing anything.
        if (AddByPropertyManagementChecked)
        {
            if (SelectedPropertyManagement != null)
            {
                await SaveByPropertyManagement(SelectedPropertyManagement);
            }

            return;
        }

        var id = 0;
        if (_editing)
        {
            // The update path uses the record's own DntId for the success events.
            var result = await UpdateDoNotTow();
            if (result)
            {
                id = DoNotTow.DntId;
                await NotifySuccess(id);
            }
            return;
        }

        // Only success is used here. When the plate was a duplicate, the screen stays open.
        var (created, success, newDntId) = await CreateDoNotTow();
        if (success)
        {
            await NotifySuccess(newDntId);
        }
    }

    /// <summary>
    /// With no selection the providers keep their previous locations. Otherwise both are limited to
    /// a one-element list holding the chosen location id.
    /// </summary>
    public void SetLocation()
    {
        if (SelectedLocation == null) return;
        var locationIds = new List<int> { SelectedLocation.LocationId };
        AccountProvider.Locations = locationIds;
        PropertyManagementProvider.Locations = locationIds;
    }

    public async Task ShowChangeLog()
    {
        // The change log is keyed by the entity name "DoNotTow" and the current DntId.
        await _windowManager.ShowDialogAsync(new ChangeLogViewModel("DoNotTow", DoNotTow.DntId, _httpClientFactory), null, SetOwnerToThis());
    }

    public void UntilFurtherNoticeChecked()
    {

        DoNotTow.EndDate = null;
        DoNotTow.UntilFurtherNotice = true;
        // Raises a change for the whole DoNotTow, so bindings refresh both the cleared EndDate and
        // the checkbox.
        NotifyOfPropertyChange(() => DoNotTow);
    }

    /// <summary>
    /// The tuple reads as (duplicate found, new record created, new id). For example, if
    /// IsInDatabase returns 42, the user is asked whether to view it. Yes loads 42 into this screen
    /// in edit mode; both answers return (true, false, 0), so Save neither notifies nor closes.
    /// </summary>
    private async Task<(bool created, bool success, int dntId)> CreateDoNotTow()
    {
        try
        {
            // The duplicate check runs only when a plate is entered; VIN-only records go straight
            // to Create. A result above -1 is treated as the id of an existing record.
            if (!string.IsNullOrWhiteSpace(DoNotTow.License))
            {
                var existingId = await _doNotTowRepository.IsInDatabase(DoNotTow.Account.AccountId, DoNotTow.License);

                if (existingId > -1)
                {
                    var viewExisting = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Plate is already in database. Do you want to view the existing do-not-tow?", "Yes", "No"), null, SetOwnerToThis());

                    if (viewExisting ?? false)
                    {
                        _editing = true;
                        await GetDoNotTow(existingId);
                        return (true, false, 0);
                    }

                    return (true, false, 0);
                }
            }

            var newId = await _doNotTowRepository.Create(DoNotTow);

            // The repository's result counts as a new id only when it is above -1; anything else
            // is reported as a failure with id 0.
            if (newId > -1)
            {
                return (false, true, newId);
            }

            return (false, false, 0);

        }
        catch (AppException ex)
        {
            // AppException messages appear in this screen's notification area, and the call
            // returns a failed tuple instead of rethrowing.
            NotificationHandler.ShowNotification("Unable to Create Do Not Tow", ex.Message, NotificationType.Error, "DoNotTowDetailNotificationArea");
            return (false, false, 0);
        }
    }

    private async Task DeleteDoNotTow()
    {
        try
        {
            var result = await _doNotTowRepository.Delete(DoNotTow.DntId);

            if (result)
            {
                NotificationHandler.ShowNotification("DNT Deleted", "Do-not-tow successfully deleted", NotificationType.Success, null, 5000);

                // The delete event carries no Id, unlike the one sent by NotifySuccess.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.Delete,
                    Entity = Entity.DoNotTow
                });

                // The screen closes only after a successful delete; on failure it stays open so
                // the user can retry.
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete DNT", "See log for details.", NotificationType.Success, "DoNotTowDetailNotificationArea", -1);
            }

        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete DNT", ex.Message, NotificationType.Success, "DoNotTowDetailNotificationArea", -1);
        }

    }

    /// <summary>
    /// Called by the id constructor and by the duplicate path in CreateDoNotTow. It replaces
    /// DoNotTow, retitles the screen with the id, and selects the account's location.
    /// </summary>
    private async Task GetDoNotTow(int id)
    {
        try
        {
            DoNotTow = await _doNotTowRepository.Get(id);

            ScreenTitle = $"Editing Do Not Tow ({DoNotTow.DntId})";

            SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == DoNotTow.Account.LocationId);
        }
        catch (AppException ex)
        {
            // On failure DoNotTow keeps whatever value it had before, which is null when called
            // from the id constructor.
            NotificationHandler.ShowNotification("Unable to load Do Not Tow", ex.Message, NotificationType.Error);
        }
    }

    private void Initialize()
    {
        // A new collection is built from AppState.Locations, so changes to this list do not alter
        // AppState.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
        VehicleModelProvider = new VehicleModelProvider();
    }

    private void InitializeNewDoNotTow()
    {
        DoNotTow = new DoNotTowModel();

        if (_account != null)
        {
            DoNotTow.Account = _account;

            // The account box shows the account's PropertyName.
            AccountNameTextBox = _account.PropertyName;

            SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == _account.LocationId);
        }
        else
        {
            SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.Token.User.LocationId);
        }

        // StartDate is set last, and to the date only, with no time of day.
        DoNotTow.StartDate = DateTime.Today;
    }

    /// <summary>
    /// Both create and update publish ActionType.Add. The ClientEvent names the account's location
    /// and account id.
    /// </summary>
    private async Task NotifySuccess(int id)
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
        {
            Action = ActionType.Add,
            Entity = Entity.DoNotTow,
            Id = id
        });

        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent()
        {
            Entity = Entity.DoNotTow,
            Action = ActionType.Save,
            Locations = new() { DoNotTow.Account.LocationId },
            EntityId = DoNotTow.Account.AccountId
        });

        await TryCloseAsync();

        // The success message is built after the close from the record still held, so it can show
        // make, model and plate.
        NotificationHandler.ShowNotification("Successful", $"Do-Not-Tow was added for {DoNotTow.VehicleMake} {DoNotTow.VehicleModel} {DoNotTow.License}",
            NotificationType.Success, null, 5000);
    }

    private async Task SaveByPropertyManagement(PropertyManagementNameModel propertyManagement)
    {
        // The repository returns the number of accounts the record was added to. The dialog
        // reports that number, for example "added to 3 account(s)", or a not-added message when it
        // is 0 or less.
        var ct = await _doNotTowRepository.AddByPropertyManagement(DoNotTow, propertyManagement.ManagementId);

        if (ct > 0)
        {
            await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel($"Do-Not-Tow added to {ct} account(s)", "OK", null), null, SetOwnerToThis());
        }
        else
        {
            await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel($"Do-Not-Tow was not added to any accounts.", "OK", null), null, SetOwnerToThis());
        }

        // The screen closes whatever the count, with no events published.
        await TryCloseAsync();
    }

    /// <summary>
    /// Returns an ExpandoObject used as the dialog settings, whose Owner is set to this screen's
    /// view as a Window. Owner is null when the view is not a Window.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic settings = new System.Dynamic.ExpandoObject();
        settings.Owner = GetView() as Window;

        return settings;
    }

    private async Task<bool> UpdateDoNotTow()
    {
        try
        {
            // The repository's bool result is passed straight back to Save; only an AppException
            // is caught here.
            var result = await _doNotTowRepository.Update(DoNotTow);

            return result;
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Update Do Not Tow", ex.Message, NotificationType.Error, "DoNotTowDetailNotificationArea");

            return false;
        }
    }

    private bool Validate()
    {
        // The validator gets true in single-account mode and false in property-management mode.
        var validator = new DoNotTowValidator(!AddByPropertyManagementChecked);
        var results = validator.Validate(DoNotTow);

        if (results.IsValid == false)
        {
            // The errors dialog is not awaited, so Validate returns false right away while the
            // dialog is still open.
            _windowManager.ShowDialogAsync(new ValidationErrorsViewModel(results, false), null, SetOwnerToThis());

            return false;
        }

        return true;
    }
}
