/*
 * Backs a dispatcher window that lists a caller's visitor vehicles, registers and unregisters them
 * for the current period, and shows the property's call limits for that caller. LoadVehicles is
 * the central refresh. It reloads the phone by number, fetches today's registered calls and
 * removes those vehicles from the phone's vehicle list. It then rebuilds the limit texts and
 * button states and checks whether the resident is restricted. The _phone field is the shared
 * state that every load replaces, and _allowRegistration keeps overlapping registrations from
 * running. AppEvent messages trigger a reload after visitor-call or resident updates and close the
 * window on a follow-up list reset.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Phone;
using Notification.Wpf;
using System.Net.Http;

namespace Dispatch.ViewModels.VisitorCalls;

/// <summary>
/// Caliburn screen that also receives AppEvent messages on the UI thread through HandleAsync, once
/// the constructor has subscribed it.
/// </summary>
public class VisitorVehiclesViewModel : Screen, IHandle<AppEvent>
{
    #region Private Fields

    /// <summary>
    /// Each instance builds its own repositories from the injected client factory instead of
    /// receiving them.
    /// </summary>
    private readonly AccountRepository _accountRepository;
    private readonly int _callsInPeriod;
    private readonly DoNotTowRepository _doNotTowRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly ResidentRepository _residentRepository;
    private readonly RestrictedResidentRepository _restrictedResidentRepository;
    private readonly VisitorCallRepository _visitorCallRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Cleared while a registration request and its reload run, so a second RegisterVehicle call
    /// made in that time returns at once; the finally block resets it.
    /// </summary>
    private bool _allowRegistration = true;
    /// <summary>
    /// Set by GetAccountInfo: -1 when calls are unlimited, otherwise MaximumCallsInPeriod, or 0
    /// when that is null.
    /// </summary>
    private int _maximumCallsInPeriod;
    /// <summary>
    /// Current caller's phone record with its resident, address and property. LoadPhone and
    /// NewResident replace it, and the registration, limit and event methods read it.
    /// </summary>
    private PhoneModel _phone;
    private string _callAmountText;
    private string _callTimeText;
    private int _extraDaysHeight;
    private string _extraDaysText;
    private bool _isPastAllowedTime;
    private int _maxNights = 1;
    private string _maxVehiclesPerDayText;
    private bool _maxVehiclesTextVisible;
    private SolidColorBrush _maxVehiclesTextColor;
    private bool _newVehicleButtonEnabled = true;
    private BindableCollection<CallModel> _registeredVehicles;
    private VehicleModel _selectedVehicle;
    private string _unitCallsCountText;
    private bool _unitCallsCountTextVisible;
    private Brush _unitCallsTextColor;
    /// <summary>
    /// Bound to the view. It is an empty PhoneModel until registered calls load, then the same
    /// instance as _phone with the registered vehicles removed.
    /// </summary>
    private PhoneModel _visitorPhone;

    #endregion

    #region Constructors

    /// <summary>
    /// Subscribes to events before the first load. LoadVehicles is started but not awaited, so the
    /// constructor returns before the data arrives.
    /// </summary>
    public VisitorVehiclesViewModel(PhoneModel phone, IWindowManager windowManager, IEventAggregator eventAggregator,
        IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Subscribing on the UI thread lets HandleAsync update bound properties directly.
        _eventAggregator.SubscribeOnUIThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _accountRepository = new AccountRepository(_mapper, httpClientFactory);
        _residentRepository = new ResidentRepository(httpClientFactory);
        _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
        _restrictedResidentRepository = new RestrictedResidentRepository(httpClientFactory);
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        _phone = phone;
        LoadVehicles();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Like the setters below, this one ignores a value equal to the current one, so the view is
    /// notified only on real changes.
    /// </summary>
    public string CallAmountText
    {
        get => _callAmountText;
        set
        {
            if (string.Equals(_callAmountText, value, StringComparison.Ordinal))
            {
                return;
            }

            _callAmountText = value;
            NotifyOfPropertyChange(nameof(CallAmountText));
        }
    }

    public string CallTimeText
    {
        get => _callTimeText;
        set
        {
            if (string.Equals(_callTimeText, value, StringComparison.Ordinal))
            {
                return;
            }

            _callTimeText = value;
            NotifyOfPropertyChange(nameof(CallTimeText));
        }
    }

    public int ExtraDaysHeight
    {
        get => _extraDaysHeight;
        set
        {
            if (_extraDaysHeight == value)
            {
                return;
            }

            _extraDaysHeight = value;
            NotifyOfPropertyChange(nameof(ExtraDaysHeight));
        }
    }

    public string ExtraDaysText
    {
        get => _extraDaysText;
        set
        {
            if (string.Equals(_extraDaysText, value, StringComparison.Ordinal))
            {
                return;
            }

            _extraDaysText = value;
            NotifyOfPropertyChange(nameof(ExtraDaysText));
        }
    }

    public bool IsPastAllowedTime
    {
        get => _isPastAllowedTime;
        set
        {
            if (_isPastAllowedTime == value)
            {
                return;
            }

            _isPastAllowedTime = value;
            NotifyOfPropertyChange(nameof(IsPastAllowedTime));
        }
    }

    public int MaxNights
    {
        get => _maxNights;
        set
        {
            if (_maxNights == value)
            {
                return;
            }

            _maxNights = value;
            NotifyOfPropertyChange(nameof(MaxNights));
        }
    }

    public string MaxVehiclesPerDayText
    {
        get => _maxVehiclesPerDayText;
        set
        {
            if (string.Equals(_maxVehiclesPerDayText, value, StringComparison.Ordinal))
            {
                return;
            }

            _maxVehiclesPerDayText = value;
            NotifyOfPropertyChange(nameof(MaxVehiclesPerDayText));
        }
    }

    /// <summary>
    /// Only GetUnitMaxCalls sets this colour, through the private setter.
    /// </summary>
    public SolidColorBrush MaxVehiclesTextColor
    {
        get => _maxVehiclesTextColor;
        private set
        {
            if (Equals(_maxVehiclesTextColor, value))
            {
                return;
            }

            _maxVehiclesTextColor = value;
            NotifyOfPropertyChange(nameof(MaxVehiclesTextColor));
        }
    }

    public bool MaxVehiclesTextVisible
    {
        get => _maxVehiclesTextVisible;
        set
        {
            if (_maxVehiclesTextVisible == value)
            {
                return;
            }

            _maxVehiclesTextVisible = value;
            NotifyOfPropertyChange(nameof(MaxVehiclesTextVisible));
        }
    }

    public bool NewVehicleButtonEnabled
    {
        get => _newVehicleButtonEnabled;
        set
        {
            if (_newVehicleButtonEnabled == value)
            {
                return;
            }

            _newVehicleButtonEnabled = value;
            NotifyOfPropertyChange(nameof(NewVehicleButtonEnabled));
        }
    }

    /// <summary>
    /// Has no backing field, so the SelectedVehicle setter raises its change notification.
    /// </summary>
    public bool RegisterButtonEnabled => SelectedVehicle != null;

    public BindableCollection<CallModel> RegisteredVehicles
    {
        get => _registeredVehicles;
        set
        {
            if (Equals(_registeredVehicles, value))
            {
                return;
            }

            _registeredVehicles = value;
            NotifyOfPropertyChange(nameof(RegisteredVehicles));
        }
    }

    public VehicleModel SelectedVehicle
    {
        get => _selectedVehicle;
        set
        {
            if (Equals(_selectedVehicle, value))
            {
                return;
            }

            _selectedVehicle = value;
            // Raised before SelectedVehicle's own notification so the register button's enabled
            // state follows the selection.
            NotifyOfPropertyChange(nameof(RegisterButtonEnabled));
            NotifyOfPropertyChange(nameof(SelectedVehicle));
        }
    }

    public string UnitCallsCountText
    {
        get => _unitCallsCountText;
        set
        {
            if (string.Equals(_unitCallsCountText, value, StringComparison.Ordinal))
            {
                return;
            }

            _unitCallsCountText = value;
            NotifyOfPropertyChange(nameof(UnitCallsCountText));
        }
    }

    public bool UnitCallsCountTextVisible
    {
        get => _unitCallsCountTextVisible;
        set
        {
            if (_unitCallsCountTextVisible == value)
            {
                return;
            }

            _unitCallsCountTextVisible = value;
            NotifyOfPropertyChange(nameof(UnitCallsCountTextVisible));
        }
    }

    public Brush UnitCallsTextColor
    {
        get => _unitCallsTextColor;
        set
        {
            if (Equals(_unitCallsTextColor, value))
            {
                return;
            }

            _unitCallsTextColor = value;
            NotifyOfPropertyChange(nameof(UnitCallsTextColor));
        }
    }

    public PhoneModel VisitorPhone
    {
        get => _visitorPhone;
        set
        {
            if (Equals(_visitorPhone, value))
            {
                return;
            }

            _visitorPhone = value;
            NotifyOfPropertyChange(nameof(VisitorPhone));
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Does nothing until a phone with a resident has been loaded into VisitorPhone.
    /// </summary>
    public async Task AddExtraDays()
    {
        if (VisitorPhone?.Resident == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new ExtraDaysViewModel(VisitorPhone.Resident, _eventAggregator, _httpClientFactory));
    }

    /// <summary>
    /// Closes first, then publishes two Reset events. Any other open instance of this view model
    /// that gets the FollowUpCallsList reset also closes itself through HandleAsync.
    /// </summary>
    public async Task CloseWindow()
    {
        await TryCloseAsync();
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Reset, Entity = Entity.VisitorPhone });
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Reset, Entity = Entity.FollowUpCallsList });
    }

    public async Task DeleteResident()
    {
        // Returns unless the confirmation dialog, owned by this window, is accepted.
        if (!await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel
            ("Delete this resident? \n\nWARNING: this will also delete all" +
             " calls, phone numbers, and vehicles related to this resident.",
                "Delete", "Cancel", string.Empty), null, SetOwnerToThis()))
            return;

        try
        {
            var result = await _residentRepository.Delete(VisitorPhone.ResidentId);

            if(result)
            {
                NotificationHandler.ShowNotification("Success", "Resident successfully deleted.", Notification.Wpf.NotificationType.Success, null, 3000);
                // Subscribers, including this instance through HandleAsync, get a Resident Updated
                // event before the window closes.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = ActionType.Updated,
                    Entity = Entity.Resident
                });
                await TryCloseAsync();
            }
            else
            {
                // Reached when the repository reports false rather than throwing.
                NotificationHandler.ShowNotification("Error.", "Unable to Delete Resident.", Notification.Wpf.NotificationType.Error);
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Resident.", ex.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }

    public async Task EditResident()
    {
        if (VisitorPhone == null)
        {
            return;
        }

        // Opens the resident editor for the loaded resident. Any save made there comes back as an
        // event that HandleAsync may turn into a reload.
        await _windowManager.ShowDialogAsync(new ResidentDetailViewModel(
            VisitorPhone.ResidentId,
            _windowManager,
            _eventAggregator,
            _mapper,
            _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Reloads only for Updated actions on VisitorCall or Resident, and closes on a
    /// FollowUpCallsList Reset. Every other entity and action pair, such as a Resident Reset, is
    /// ignored.
    /// </summary>
    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        if (message.Entity is Entity.VisitorCall or Entity.Resident)
        {
            if (message.Action == ActionType.Updated)
            {
                await LoadVehicles();
                return;
            }
        }

        if(message.Entity == Entity.FollowUpCallsList && message.Action == ActionType.Reset)
        {
            await TryCloseAsync();
        }
    }

    /// <summary>
    /// Replaces the address's resident in a fixed order: confirm, ask for the new name, delete the
    /// old resident, then create a new one with the same phone number. Cancelling either dialog
    /// leaves everything unchanged.
    /// </summary>
    public async Task NewResident()
    {
        NewResidentNameViewModel newResidentViewModel;

        var confirm = new ConfirmationDialogViewModel
            ("Enter new resident for this address (this will delete all vehicles and previous calls for this address)?", "Yes", "Cancel", string.Empty);

        if (await _windowManager.ShowDialogAsync(confirm, null, SetOwnerToThis()) != true)
            return;

        newResidentViewModel = new NewResidentNameViewModel();

        if (await _windowManager.ShowDialogAsync(newResidentViewModel) != true)
        {
            return;
        }

        try
        {
            // The delete runs first, but the new resident's address, location and unit still come
            // from the in-memory _phone.Resident, which stays loaded after the server delete.
            var deleted = await _residentRepository.Delete(_phone.ResidentId);

            if (deleted)
            {
                var resident = new ResidentModel
                {
                    AddressId = _phone.Resident.AddressId,
                    LocationId = _phone.Resident.LocationId,
                    Name = newResidentViewModel.Name,
                    Unit = _phone.Resident.Unit
                };


                var create = new ResidentCreateModel
                {
                    Resident = resident,
                    PhoneNumber = _phone.PhoneNumber
                };

                // A result of -1 or lower leaves _phone unchanged and returns without a message.
                var residentId = await _residentRepository.Create(create);

                //update the phone model with resident id

                if (residentId > -1)
                {
                    // Only ResidentId and PhoneNumber are filled here. The LoadVehicles call below
                    // starts with LoadPhone, which refetches the full record by PhoneNumber.
                    _phone = new PhoneModel
                    {
                        ResidentId = residentId,
                        PhoneNumber = create.PhoneNumber
                    };

                    await LoadVehicles();
                }

                return;

            }
            
            // Reached only when the delete returns false. A thrown AppException is reported by the
            // catch below.
            NotificationHandler.ShowNotification("Unable to delete resident", "See log for details.", Notification.Wpf.NotificationType.Error, "VisitorVehiclesNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to delete resident", ex.Message, Notification.Wpf.NotificationType.Error, "VisitorVehiclesNotificationArea");
        }

    }

    /// <summary>
    /// Calls GetRemainingDays without a vehicle, so the editor gets the unit-level remaining count.
    /// </summary>
    public async Task NewVehicle()
    {
        await _windowManager.ShowDialogAsync(new VehicleDetailViewModel(_phone, GetRemainingDays(), _windowManager,
            _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// The checks run in order: re-entry guard, do-not-tow prompt, already-registered check,
    /// per-unit limit, number of nights, then the server call.
    /// </summary>
    public async Task RegisterVehicle(VehicleModel vehicle)
    {
        if (vehicle == null || !_allowRegistration)
        {
            return;
        }

        // Searches by property id and plate, then keeps only an exact license match from the
        // results.
        var doNotTowList = await _doNotTowRepository.Search(_phone.Resident.Address.PropertyId, vehicle.Plate, AppState.CurrentUser.UserId);
        var doNotTowModel = doNotTowList.FirstOrDefault(d => d.License == vehicle.Plate);

        if(doNotTowModel != null)
        {
            // Only DNT and UFN statuses prompt. UFN shows as "UFN", and DNT shows the end date, so
            // an end date of 5 March reads "through 03/05". Cancelling stops the registration, and
            // accepting continues with the normal checks.
            if(doNotTowModel.Status == "DNT" || doNotTowModel.Status == "UFN")
            {
                string range = doNotTowModel.Status == "UFN" ? "UFN" : $"through {doNotTowModel.EndDate.Value:MM/dd}";
            
                var confirm = new ConfirmationDialogViewModel($"Vehicle is on a Do Not Tow {range} and does not need to be called in for visitor.", "Register", "Cancel", string.Empty);
            
                if (await _windowManager.ShowDialogAsync(confirm, null, SetOwnerToThis()) != true)
                    return;
            }
        }

        // A vehicle already in today's registered list is skipped silently. This check comes after
        // the do-not-tow prompt.
        if (RegisteredVehicles.Select(r => r.VehicleId).Contains(vehicle.Id))
        {
            return;
        }

        // Applies only to per-unit properties and relies on HasReachedLimit from the last loaded
        // phone.
        if(_phone.Resident.Address.Property.IsPerUnit && _phone.HasReachedLimit)
        {
            var confirm = new ConfirmationDialogViewModel("Unit has reached limit for this period. No more vehicles may be registered.", "OK", string.Empty, "");
            await _windowManager.ShowDialogAsync(confirm, null, SetOwnerToThis());
            return;
        }

        // Defaults to one night. With multi-day registration, a property maximum of 5 and a
        // vehicle with 3 calls this period leave 2 remaining days, so the selector opens with a
        // limit of 2.
        int numberOfNights = 1;

        if (_phone.Resident.Address.Property.AllowMultipleDayRegistration)
        {
            var remainingDays = GetRemainingDays(vehicle);

            if (remainingDays > 1)
            {
                numberOfNights = await GetNumberOfNights(remainingDays);
            }
        }

        try
        {
            // The flag covers only the server call and the reload below. The dialogs above run
            // before it is cleared.
            _allowRegistration = false;

            await RegisterVehicle(new VisitorRegistrationModel
            {
                NumberOfDays = numberOfNights, PhoneNumber = _phone.PhoneNumber, VehicleId = vehicle.Id,
                RegistrationDateTime = AppState.TestingVehicleRegistrationDateTime ?? DateTime.Now
            });
        }
        catch (AppException)
        {
            NotificationHandler.ShowNotification("Unable to Register Vehicle", "See log for details.",
            NotificationType.Error, "VisitorVehiclesNotificationArea");
        }
        finally
        {
            _allowRegistration = true;
        }
    }

    public async Task ShowAllPhones()
    {
        await _windowManager.ShowDialogAsync(
            new PhoneListViewModel(VisitorPhone, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Accepts a row from either grid: an unregistered VehicleModel or a registered CallModel,
    /// whose Vehicle is used.
    /// </summary>
    public async Task ShowVehicleDetail(object row)
    {
        var vehicle = row switch
        {
            VehicleModel detailVehicle => detailVehicle,
            CallModel call => call.Vehicle,
            _ => null
        };

        // The property pattern also rejects null, so unknown row types and ineligible vehicles
        // open nothing.
        if (vehicle is not {IsEligible: true})
        {
            return;
        }

        await _windowManager.ShowDialogAsync(
            new VehicleDetailViewModel(vehicle, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task Unregister(CallModel call)
    {
        if (call == null)
        {
            return;
        }

        // On success, sends the client event, reloads the phone and then runs LoadVehicles, which
        // reloads the phone again before rebuilding the lists.
        if (await _visitorCallRepository.Unregister(call.Id))
        {
            await SendClientEvent();
            await LoadPhone();
            await LoadVehicles();

            return;
        }

        NotificationHandler.ShowNotification("Unable to Unregister Vehicle", "See log for details.",
            NotificationType.Error, "VisitorVehiclesNotificationArea");
    }

    public async Task ViewCallsInPeriod()
    {
        await _windowManager.ShowDialogAsync(new RegisteredInPeriodViewModel(_phone.ResidentId, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Counts the property's calls for the period. When the count reaches maxCalls, for example 10
    /// of 10, it shows a blocking message and returns true, and the caller closes the window.
    /// </summary>
    private async Task<bool> AccountAtMaxCalls(int accountId, int maxCalls)
    {
        var calls = await _visitorCallRepository.GetCallsInPeriodCount(accountId);

        if (calls < maxCalls)
        {
            return false;
        }

        dynamic confirm = new ConfirmationDialogViewModel(
            $"Property at maximum of {calls} calls per day. No more" + " calls may be taken for this property today.", "OK", string.Empty);

        await _windowManager.ShowDialogAsync(confirm, null, SetOwnerToThis());

        return true;
    }

    /// <summary>
    /// Runs only when the property sets MaxConsecutiveDays above 0. With a maximum of 3 and 3
    /// consecutive calls, it writes a red message, disables the new vehicle button and returns
    /// true.
    /// </summary>
    private async Task<bool> CheckConsecutiveCalls(PhoneModel phone)
    {
        if (phone.Resident.Address.Property.MaxConsecutiveDays > 0)
        {
            var calls = await _visitorCallRepository.GetConsecutiveCalls(phone.ResidentId);

            if (calls >= phone.Resident.Address.Property.MaxConsecutiveDays)
            {
                UnitCallsCountText = $"Unit has reached maximum consecutive calls ({phone.Resident.Address.Property.MaxConsecutiveDays}).";
                UnitCallsTextColor = new SolidColorBrush(Colors.Red);
                UnitCallsCountTextVisible = true;
                NewVehicleButtonEnabled = false;

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads the property from the already loaded phone rather than fetching it. A missing property
    /// shows a notification and leaves every text unchanged.
    /// </summary>
    private async Task GetAccountInfo(int accountId)
    {
        var account = _phone.Resident.Address.Property;

        if (account == null)
        {
            NotificationHandler.ShowNotification("Unable to Load Account", "See log for details.",
                NotificationType.Error);

            return;
        }

        if (account.MaxVisitorVehiclesPerDay > 0)
        {
            // TryCloseAsync is awaited, but the method then goes on to fill the texts below.
            if (await AccountAtMaxCalls(account.AccountId, account.MaxVisitorVehiclesPerDay))
            {
                await TryCloseAsync();
            }
        }

        // Three exclusive branches set _maximumCallsInPeriod and CallAmountText: unlimited
        // (consecutive-day or truly unlimited), a fixed calendar period, or otherwise a rolling
        // period of RollingPeriodDays days.
        if (account.UnlimitedCalls)
        {
            if (account.ConsecutiveDays)
            {
                _maximumCallsInPeriod = account.MaximumCallsInPeriod ?? 0;

                CallAmountText = account.IsPerUnit
                    ? $"Unit may call a maximum of {account.MaximumCallsInPeriod}{(account.ConsecutiveDays ? " consecutive" : string.Empty)} days."
                    : $"Each vehicle may be called in a maximum of {account.MaximumCallsInPeriod} consecutive days.";
            }
            else
            {
                CallAmountText = "Visitors may call an unlimited number of times.";
                _maximumCallsInPeriod = -1;
            }
        }
        else if (account.FixedPeriod)
        {
            _maximumCallsInPeriod = account.MaximumCallsInPeriod ?? 0;

            CallAmountText = account.IsPerUnit
                ? $"Unit may call {account.MaximumCallsInPeriod}{(account.ConsecutiveDays ? " consecutive" : string.Empty)} times per "
                : $"Each vehicle may be called in {account.MaximumCallsInPeriod}{(account.ConsecutiveDays ? " consecutive" : "")} times per ";
            // The period wording comes from the PeriodLength extension and is appended to a
            // sentence that ends in "per ".
            CallAmountText += ((PeriodLength)account.PeriodLength).ToPeriodString();
        }
        else
        {
            _maximumCallsInPeriod = account.MaximumCallsInPeriod ?? 0;

            CallAmountText = account.IsPerUnit
                ? $"Unit may call {account.MaximumCallsInPeriod}{(account.ConsecutiveDays ? " consecutive" : "")} times in a {account.RollingPeriodDays} day period."
                : $"Each vehicle may be called in {account.MaximumCallsInPeriod}{(account.ConsecutiveDays ? " consecutive" : "")} times in a {account.RollingPeriodDays} day period.";
        }

        // The end time uses the h:mm tt format, so 22:30 reads "May call until 10:30 PM.".
        CallTimeText = !account.CanCallAnytime
            ? $"May call until {account.VisitorEndTime.Value:h:mm tt}."
            : "May call anytime.";
    }

    /// <summary>
    /// Returns the number the user picked in the selector, or 0 when the dialog is not confirmed.
    /// </summary>
    private async Task<int> GetNumberOfNights(int maxNights)
    {
        var selectNights = new MultiNightSelectorViewModel(maxNights);
        
        var result = await _windowManager.ShowDialogAsync(selectNights);

        if (result == true)
        {
            return selectNights.NumberOfNights;
        }

        return 0;
    }

    /// <summary>
    /// Turns an AppException into a notification and a null result. LoadVehicles then keeps the
    /// empty VisitorPhone and leaves RegisteredVehicles as it was.
    /// </summary>
    private async Task<List<CallModel>> GetRegisteredVehicles(int residentId)
    {
        try
        {
            return await _visitorCallRepository.GetRegisteredToday(residentId);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Vehicles", ex.Message, NotificationType.Error);
            return null;
        }
    }

    /// <summary>
    /// Returns 1 when multi-day registration is off. Otherwise it subtracts calls already made from
    /// the property maximum: the unit's calls for per-unit properties or when no vehicle is given,
    /// else the vehicle's. No lower bound is applied, so 5 calls against a maximum of 4 gives -1.
    /// </summary>
    private int GetRemainingDays(VehicleModel vehicle = null)
    {
        if (_phone.Resident.Address.Property.AllowMultipleDayRegistration)
        {
            if (_phone.Resident.Address.Property.IsPerUnit || vehicle == null)
            {
                return _phone.Resident.Address.Property.MaximumCallsInPeriod.GetValueOrDefault() - _phone.CallsInPeriod;
            }

            return _phone.Resident.Address.Property.MaximumCallsInPeriod.GetValueOrDefault() - vehicle.CallsInPeriod;
        }

        return 1;
    }

    /// <summary>
    /// The consecutive-call check runs first. When it blocks, its red message stays and the count
    /// text below is not written.
    /// </summary>
    private async Task<bool> GetUnitCalls(PhoneModel phone)
    {
        if (await CheckConsecutiveCalls(phone))
        {
            return true;
        }

        UnitCallsCountText = $"Unit has called {phone.CallsInPeriod} times this period.";
        // Red when the period limit is reached, green otherwise. The new vehicle button follows
        // the same flag.
        UnitCallsTextColor = phone.HasReachedLimit
            ? new SolidColorBrush(Colors.Red)
            : new SolidColorBrush(Colors.Green);
        UnitCallsCountTextVisible = true;
        NewVehicleButtonEnabled = !phone.HasReachedLimit;

        return false;
    }

    /// <summary>
    /// Used for per-unit properties with a nightly per-unit cap. Because it runs after
    /// GetAccountInfo, it overwrites CallAmountText with the period wording.
    /// </summary>
    private async Task<bool> GetUnitMaxCalls(PhoneModel phone)
    {
        if (await CheckConsecutiveCalls(phone))
        {
            return true;
        }

        var period = ((PeriodLength)phone.Resident.Address.Property.PeriodLength).ToPeriodString();
        UnitCallsCountText = $"Unit may call in {phone.Resident.Address.Property.MaxVisitorCallsPerNightPerUnit} visitors per day.";
        UnitCallsTextColor = phone.HasReachedNightlyLimit
            ? new SolidColorBrush(Colors.Red)
            : new SolidColorBrush(Colors.Green);
        UnitCallsCountTextVisible = true;

        CallAmountText = $"Unit may call in {phone.Resident.Address.Property.MaximumCallsInPeriod} times per {period}.";
        MaxVehiclesPerDayText = $"Unit has called {phone.CallsInPeriod} times this {period}.";
        MaxVehiclesTextColor = phone.HasReachedLimit
            ? new SolidColorBrush(Colors.Red)
            : new SolidColorBrush(Colors.Green);
        MaxVehiclesTextVisible = true;

        // New vehicles stay enabled only while both the nightly cap and the period limit are
        // unreached.
        NewVehicleButtonEnabled = !phone.HasReachedNightlyLimit && !phone.HasReachedLimit;

        return false;
    }

    /// <summary>
    /// Refetches by the current phone number. On an AppException, the previous _phone is kept and a
    /// notification is shown.
    /// </summary>
    private async Task LoadPhone()
    {
        try
        {
            _phone = await _visitorCallRepository.GetByPhone(_phone.PhoneNumber);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Phone", ex.Message, NotificationType.Error);
        }
    }

    /// <summary>
    /// Rebuilds the screen state in order: phone, registered calls, account texts, allowed time,
    /// per-unit limits, extra days, then the restriction check. A null phone stops it before
    /// anything is shown.
    /// </summary>
    private async Task LoadVehicles()
    {
        await LoadPhone();

        if (_phone == null)
        {
            return;
        }

        List<CallModel> registered;

        try
        {
            registered = await GetRegisteredVehicles(_phone.ResidentId);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Vehicles", ex.Message,
                NotificationType.Error);
            return;
        }

        // Reset to an empty model first, so a failed load of registered calls leaves no vehicles
        // from an earlier load.
        VisitorPhone = new PhoneModel();

        if (registered != null)
        {
            // RemoveRegistered edits _phone's vehicle list in place, so VisitorPhone and _phone
            // are the same instance afterwards.
            VisitorPhone = RemoveRegistered(_phone, registered);
            RegisteredVehicles = new BindableCollection<CallModel>(registered);
        }

        await GetAccountInfo(_phone.Resident.Address.PropertyId);

        // IsPastAllowedTime is recomputed only when calls are time-limited and an end time exists.
        // Otherwise it keeps its earlier value.
        if (!_phone.Resident.Address.Property.CanCallAnytime)
        {
            if (_phone.Resident.Address.Property.VisitorEndTime.HasValue)
            {
                IsPastAllowedTime = DateTime.Now.IsAfter(
                    _phone.Resident.Address.Property.VisitorEndTime.Value);
            }
        }

        if (_phone.Resident.Address.Property.IsPerUnit)
        {
            // A nightly per-unit cap takes precedence. Limited per-unit properties without one use
            // the period count, and unlimited ones skip both.
            if (_phone.Resident.Address.Property.MaxVisitorCallsPerNightPerUnit > 0)
            {
                GetUnitMaxCalls(_phone);
            }
            else if (!_phone.Resident.Address.Property.UnlimitedCalls)
            {
                if (await GetUnitCalls(_phone))
                {
                    // When the consecutive-call limit blocks, the method returns here, so the
                    // extra-days text and the restriction check are skipped.
                    return;
                }
            }
        }

        var extraDays = _phone.Resident?.ExtraDays ?? 0;

        if (extraDays > 0)
        {
            // The total adds the extra days to the property maximum. A maximum of 3 with 2 extra
            // days reads "2 extra days this period (total of 5)".
            var newMax = (_phone.Resident.Address.Property?.MaximumCallsInPeriod ?? 0) + extraDays;

            ExtraDaysText = _phone.Resident.Address.Property.IsPerUnit
                ? $"Address has {extraDays} extra {(extraDays == 1 ? "day" : "days")} this period (total of {newMax})."
                : $"Vehicles may be called in an extra {extraDays} {(extraDays == 1 ? "time" : "times")} this period (total of {newMax}).";
            // A height of 17 shows the extra-days row, and 0 collapses it.
            ExtraDaysHeight = 17;
        }
        else
        {
            ExtraDaysText = string.Empty;
            ExtraDaysHeight = 0;
        }

        // A restricted resident gets a blocking message, and the window then closes through
        // CloseWindow.
        if (await ResidentIsRestricted(_phone.ResidentId))
        {
            await NotifyRestricted();
        }
    }

    private async Task NotifyRestricted()
    {
        // Uses no owner settings, unlike the other dialogs. CloseWindow runs after the message is
        // dismissed.
        await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel
            ("This address is restricted by management" + " and may not call in visitors.", "OK", string.Empty));
        await CloseWindow();
    }

    /// <summary>
    /// Stamps the current user on the registration before sending it.
    /// </summary>
    private async Task RegisterVehicle(VisitorRegistrationModel visitor)
    {
        visitor.EnteredBy = AppState.CurrentUser.UserId;

        try
        {
            var success = await _visitorCallRepository.Register(visitor);

            if (success)
            {
                // The Resident Updated event also reaches this instance through HandleAsync, in
                // addition to the explicit LoadVehicles call below.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.Resident, Action = ActionType.Updated
                });
                await SendClientEvent();
                await LoadVehicles();

                return;
            }

            NotificationHandler.ShowNotification("Unable to Register Vehicle", "See log for details.",
                NotificationType.Error, "VisitorVehiclesNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Register Vehicle", ex.Message,
                NotificationType.Error, "VisitorVehiclesNotificationArea");
        }
    }

    /// <summary>
    /// Treats a failed lookup as not restricted after showing a notification.
    /// </summary>
    private async Task<bool> ResidentIsRestricted(int residentId)
    {
        try
        {
            return await _restrictedResidentRepository.GetRestrictionStatus(residentId);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Restriction Status.", ex.Message,
                NotificationType.Error);

            return false;
        }
    }

    /// <summary>
    /// Sends a ClientEvent for the resident's property with the resident's single location.
    /// </summary>
    private async Task SendClientEvent()
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
        {
            Entity = Entity.Resident,
            Action = ActionType.VehiclesSaved,
            EntityId = _phone.Resident.Address.PropertyId,
            Locations = new List<int>
            {
                _phone.Resident.LocationId
            }
        });
    }

    /// <summary>
    /// Builds dialog settings as an ExpandoObject whose Owner is this screen's view, or null when
    /// the view is not a Window.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        settings.Owner = GetView() as Window;
        return settings;
    }

    /// <summary>
    /// Removes, from the phone's own vehicle list, each vehicle that has a call, and returns the
    /// same instance. Calls with no matching vehicle, and repeated calls for one vehicle, change
    /// nothing.
    /// </summary>
    private static PhoneModel RemoveRegistered(PhoneModel phone, List<CallModel> calls)
    {
        foreach (var call in calls)
        {
            var model = phone.Resident.Vehicles.FirstOrDefault(v => v.Id == call.VehicleId);

            if (model != null)
            {
                phone.Resident.Vehicles.Remove(model);
            }
        }

        return phone;
    }
    #endregion
}
